// Stand-in for the game's launcher updater, a separate program that is not in this source.
// Started with "1" from the game folder, it waits for the launcher to exit, moves the new
// launcher that a patch dropped at LauncherFolder + UpdateFile over the launcher's exe and
// starts it again. The names are those of the launcher's default settings.
using System.Diagnostics;
using System.IO;

namespace Update
{
    internal class Program
    {
        private const string LauncherExe = "Launcher_Client.exe";
        private const string UpdateFile = "Launcher/Launcher_Client.exe";

        private static void Main(string[] Args)
        {
            if (Args.Length == 0 || Args[0] != "1")
            {
                return;
            }
            foreach (Process Launcher in Process.GetProcessesByName(Path.GetFileNameWithoutExtension(LauncherExe)))
            {
                Launcher.WaitForExit();
            }
            File.Delete(LauncherExe);
            File.Move(UpdateFile, LauncherExe);
            Process.Start(LauncherExe);
        }
    }
}
