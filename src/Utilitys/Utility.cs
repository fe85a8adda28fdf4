/*
 * Shared helpers for paths relative to the working directory, message boxes titled with the server
 * name, ending the process, and starting the security program with a session key.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;

namespace Launcher_Client.Utilitys
{
    internal static class Utility
    {
        public static string LocalPath
        {
            // The trailing separator lets callers join a folder or file name by plain
            // concatenation.
            get { return Environment.CurrentDirectory + Path.DirectorySeparatorChar; }
        }

        public static void Information(string Message)
        {
            MessageBox.Show(Message, Properties.Settings.Default.ServerName, MessageBoxButton.OK, MessageBoxImage.Information);
        }

        public static void Error(string Format, params object[] Arguments)
        {
            MessageBox.Show(string.Format(Format, Arguments), Properties.Settings.Default.ServerName, MessageBoxButton.OK, MessageBoxImage.Error);
        }

        public static void Shutdown()
        {
            // Exit code 0 ends the whole process at once, even when called from a worker thread.
            Environment.Exit(0);
        }

        public static void DeleteFile(string FilePath)
        {
            if (File.Exists(FilePath))
            {
                File.Delete(FilePath);
            }
        }

        public static void StartSecurity(string SessionKey)
        {
            Process.Start(string.Format("{0}{1}", LocalPath, Properties.Settings.Default.SecurityExe), SessionKey);
        }
    }
}
