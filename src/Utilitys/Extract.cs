/*
 * Unpacks the archive at FilePath into Utility.LocalPath and reports per-file progress to an
 * optional WPF progress bar and label, posting each update through the control's dispatcher.
 * StartExtract blocks until every entry is written. On success it deletes the archive and sets
 * IsFinished. On any failure, including an entry that resolves outside the target folder, it
 * deletes the archive, shows the error and shuts down.
 */
using SharpCompress.Archives;
using SharpCompress.Common;
using System;
using System.IO;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Launcher_Client.Utilitys
{
    internal class Extract
    {
        public bool IsFinished;

        public string FileName
        {
            get;
            set;
        }

        public string FilePath
        {
            get;
            set;
        }

        public ProgressBar Progress
        {
            get;
            set;
        }

        public Label Information
        {
            get;
            set;
        }

        public void StartExtract()
        {
            try
            {
                // The archive is opened once and enumerated twice, first to count file entries and
                // then to write them.
                using (IArchive Archive = ArchiveFactory.Open(this.FilePath))
                {
                    var Progression = new ExtractProgression
                    {
                        Completed = 0,
                        Total = 0
                    };
                    // Total counts only file entries, so directory entries do not add to the
                    // denominator.
                    foreach (IArchiveEntry ArchiveFile in Archive.Entries)
                    {
                        if (!ArchiveFile.IsDirectory)
                        {
                            Progression.Total = Progression.Total + 1;
                        }
                    }
                    foreach (IArchiveEntry CurrentEntry in Archive.Entries)
                    {
                        // The percentage is computed before the current entry is written, so it
                        // reflects entries already passed. For example, 3 of 12 gives 0.25, shown
                        // as 25%.
                        double Division = (double)Progression.Completed / Progression.Total;
                        int ProgressPercentage = (int)(Division * 100);
                        if (!CurrentEntry.IsDirectory)
                        {
                            if (this.Progress != null)
                            {
                                this.Progress.Dispatcher.BeginInvoke(new Action(() => this.Progress.Value = ProgressPercentage));
                            }
                            if (this.Information != null)
                            {
                                this.Information.Dispatcher.BeginInvoke(new Action(() => this.Information.Content = string.Format("Extracting {0}: {1}% [{2}/{3}] :: File: {4}", this.FileName, ProgressPercentage, Progression.Completed, Progression.Total, Path.GetFileName(CurrentEntry.Key))));
                            }
                            // Each entry key is checked against the target folder before it is
                            // written. A key that lands outside the folder throws, which aborts
                            // the whole extraction through the catch block.
                            if (!Extract.IsInsideFolder(Utility.LocalPath, CurrentEntry.Key))
                            {
                                throw new InvalidDataException(string.Format("Archive entry {0} points outside the target folder", CurrentEntry.Key));
                            }
                            // ExtractFullPath recreates the entry's folder structure under
                            // LocalPath, and Overwrite replaces existing files.
                            CurrentEntry.WriteToDirectory(Utility.LocalPath, new ExtractionOptions { ExtractFullPath = true, Overwrite = true });
                        }
                        Progression.Completed = Progression.Completed + 1;
                    }
                }
                if (this.Progress != null)
                {
                    this.Progress.Dispatcher.BeginInvoke(new Action(() => this.Progress.Value = 100));
                }
                if (this.Information != null)
                {
                    this.Information.Dispatcher.BeginInvoke(new Action(() => this.Information.Content = string.Format("Extracted {0} Successfully", this.FileName)));
                }
                // The archive is deleted only after the loop has written every file entry.
                Utility.DeleteFile(this.FilePath);
                this.IsFinished = true;
            }
            catch (Exception ex)
            {
                Utility.DeleteFile(this.FilePath);
                Utility.Error(ex.Message);
                Utility.Shutdown();
            }
        }

        /// <summary>
        /// Resolves EntryPath against BaseFolder with GetFullPath, which collapses ".." segments,
        /// then checks that the result still begins with the base. The added trailing separator
        /// keeps C:\App2 from matching C:\App. For example, base C:\App\ with entry ../x.dll
        /// resolves to C:\x.dll and returns false. An empty base falls back to the current
        /// directory.
        /// </summary>
        private static bool IsInsideFolder(string BaseFolder, string EntryPath)
        {
            string Root = Path.GetFullPath(string.IsNullOrEmpty(BaseFolder) ? "." : BaseFolder);
            if (!Root.EndsWith(Path.DirectorySeparatorChar.ToString()) && !Root.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
            {
                Root = Root + Path.DirectorySeparatorChar;
            }
            string Target = Path.GetFullPath(Path.Combine(Root, EntryPath));
            return Target.StartsWith(Root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Keeps both counters in one object, which both loops and the queued label updates share.
        /// </summary>
        private sealed class ExtractProgression
        {
            public int Completed;

            public int Total;
        }
    }
}
