/*
 * Downloads one file from Address to SavePath in the background and shows its progress on an
 * optional WPF progress bar and label. Callers set the properties first and then call
 * StartDownload, which hooks up both WebClient events and starts the stopwatch that the speed
 * figure needs. The event handlers post their UI updates through each control's dispatcher. A
 * successful download sets IsFinished. Any failure deletes the file, shows the error and shuts the
 * application down.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Windows.Controls;

namespace Launcher_Client.Utilitys
{
    internal class Download
    {
        /// <summary>
        /// Only the completion handler sets this to true, after a download without error, so it
        /// stays false on every failure path.
        /// </summary>
        public bool IsFinished;

        private Stopwatch DownloadTimer;

        public string FileName
        {
            get;
            set;
        }

        public string SavePath
        {
            get;
            set;
        }

        public Uri Address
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

        public void StartDownload()
        {
            try
            {
                WebClient DownloadClient = new WebClient();
                DownloadClient.DownloadFileCompleted += new AsyncCompletedEventHandler(this.DownloadClient_DownloadFileCompleted);
                DownloadClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(this.DownloadClient_DownloadProgressChanged);
                // The timer is created before DownloadFileAsync starts, so it already exists when
                // the first progress event reads it.
                this.DownloadTimer = new Stopwatch();
                this.DownloadTimer.Start();
                // Returns at once and the file arrives through the handlers, so the catch below
                // sees only errors raised while starting.
                DownloadClient.DownloadFileAsync(this.Address, this.SavePath);
            }
            catch (Exception Error)
            {
                Utility.DeleteFile(this.SavePath);
                Utility.Error(Error.Message);
                Utility.Shutdown();
            }
        }

        private void DownloadClient_DownloadProgressChanged(object Sender, DownloadProgressChangedEventArgs Arguments)
        {
            long Completed = Arguments.BytesReceived;
            long FileSize = Arguments.TotalBytesToReceive;
            int ProgressPercentage = Arguments.ProgressPercentage;
            // Average speed since the start is bytes received divided by elapsed seconds. For
            // example, 2,097,152 bytes after 4 s gives 524,288, shown as "512 KB".
            string KBSpeed = Download.ConvertSize(Convert.ToInt64(Completed / this.DownloadTimer.Elapsed.TotalSeconds));
            if (this.Progress != null)
            {
                this.Progress.Dispatcher.BeginInvoke(new Action(() => {
                    this.Progress.Value = ProgressPercentage;
                }));
            }
            if (this.Information != null)
            {
                this.Information.Dispatcher.BeginInvoke(new Action(() => {
                    this.Information.Content = string.Format("Downloading {0}: {1}% [{2}/{3}] :: {4}/s", this.FileName, ProgressPercentage, Download.ConvertSize(Completed), Download.ConvertSize(FileSize), KBSpeed);
                }));
            }
        }

        private void DownloadClient_DownloadFileCompleted(object Sender, AsyncCompletedEventArgs Arguments)
        {
            // A failed transfer ends here rather than in StartDownload's catch, so the same
            // delete, report and shutdown steps are repeated.
            if (Arguments.Error != null)
            {
                Utility.DeleteFile(this.SavePath);
                Utility.Error(Arguments.Error.Message);
                Utility.Shutdown();
                return;
            }
            if (this.Progress != null)
            {
                this.Progress.Dispatcher.BeginInvoke(new Action(() => this.Progress.Value = 100));
            }
            if (this.Information != null)
            {
                this.Information.Dispatcher.BeginInvoke(new Action(() => this.Information.Content = string.Format("Downloaded {0} Successfully", this.FileName)));
            }
            this.IsFinished = true;
        }

        /// <summary>
        /// Picks the unit index as the floor of the base-1024 logarithm. For example, 1536 gives
        /// index 1 and 1536/1024 = 1.5, so the result is "1.5 KB". Zero returns "0 B" early because
        /// the logarithm of zero is negative infinity. The sign of Amount is put back on the
        /// rounded magnitude.
        /// </summary>
        private static string ConvertSize(long Amount)
        {
            string[] Suffexes = new string[] { "B", "KB", "MB", "GB", "TB", "PB", "EB" };
            long Bytes = Math.Abs(Amount);
            if (Bytes == 0)
            {
                return string.Format("{0} {1}", 0, Suffexes[0]);
            }
            int Location = Convert.ToInt32(Math.Floor(Math.Log(Bytes, 1024)));
            double Result = Math.Round(Bytes / (Math.Pow(1024, Location)), 1);
            return string.Format("{0} {1}", Convert.ToString(Math.Sign(Amount) * Result), Suffexes[Location]);
        }
    }
}
