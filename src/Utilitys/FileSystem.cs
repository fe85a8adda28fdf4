/*
 * Keeps the installed patch version as plain text in a file under the launcher folder. The
 * constructor creates that folder, so later writes have a directory.
 */
using System.IO;

namespace Launcher_Client.Utilitys
{
    internal class FileSystem
    {
        private string VersionPath = string.Format("{0}{1}{2}", Utility.LocalPath, Properties.Settings.Default.LauncherFolder, Properties.Settings.Default.VersionFile);

        public FileSystem()
        {
            Directory.CreateDirectory(string.Format("{0}{1}", Utility.LocalPath, Properties.Settings.Default.LauncherFolder));
        }

        public int ReadVersion()
        {
            if (!File.Exists(this.VersionPath))
            {
                // A missing file means no patch has been applied yet.
                return 0;
            }
            return int.Parse(File.ReadAllText(this.VersionPath));
        }

        public void WriteVersion(int Version)
        {
            File.WriteAllText(this.VersionPath, Version.ToString());
        }
    }
}
