/*
 * Holds one update's version number, display name, source URI and save path, the values a Download
 * needs.
 */
using System;

namespace Launcher_Client.Utilitys.Types
{
    internal class Patch
    {
        public int Version
        {
            get;
            set;
        }

        public string FileName
        {
            get;
            set;
        }

        public Uri Address
        {
            get;
            set;
        }

        public string SavePath
        {
            get;
            set;
        }
    }
}
