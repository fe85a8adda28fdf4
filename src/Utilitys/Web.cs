/*
 * Downloads text files from the configured patch server and turns them into the patch list and the
 * vote flag. Every download goes through Read. On any failure Read shows an error box and exits
 * the process, so callers never get a failed download.
 */
using Launcher_Client.Utilitys.Types;
using System;
using System.Collections.Generic;
using System.Net;

namespace Launcher_Client.Utilitys
{
    internal static class Web
    {
        public static Dictionary<int, Patch> LoadPatches()
        {
            Dictionary<int, Patch> Patches = new Dictionary<int, Patch>();
            // Each nonempty line is 'version filename'. For example, '2 Patch2.zip' becomes
            // version 2 with its save path in the launcher folder.
            foreach (string Line in Web.Read("Patches.txt").Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] Fields = Line.Split(' ');
                Patch NewPatch = new Patch() { Version = int.Parse(Fields[0]), FileName = Fields[1] };
                NewPatch.Address = Web.Address(NewPatch.FileName);
                NewPatch.SavePath = string.Format("{0}{1}{2}", Utility.LocalPath, Properties.Settings.Default.LauncherFolder, NewPatch.FileName);
                // Add throws on a repeated version number.
                Patches.Add(NewPatch.Version, NewPatch);
            }
            return Patches;
        }

        public static bool LoadVote()
        {
            return bool.Parse(Web.Read("Vote.txt").Trim());
        }

        public static Uri Address(string FileName)
        {
            // Standard relative resolution keeps the base's last path segment only when that
            // segment ends in '/'.
            return new Uri(new Uri(Properties.Settings.Default.PatchServer), FileName);
        }

        private static string Read(string FileName)
        {
            try
            {
                using (WebClient ReadClient = new WebClient())
                {
                    return ReadClient.DownloadString(Web.Address(FileName));
                }
            }
            catch (Exception Error)
            {
                Utility.Error(Error.Message);
                Utility.Shutdown();
                return string.Empty;
            }
        }
    }
}
