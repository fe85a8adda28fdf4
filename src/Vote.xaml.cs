/*
 * Shows a voting page in an embedded browser and polls the browser's address on a timer. When the
 * address matches one of two known pages, the window records the vote and closes itself. Closing
 * the window any other way ends the whole process.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Controls;

namespace Launcher_Client
{
    public partial class Vote : Window
    {
        bool HasVoted;
        /// <summary>
        /// This is the Windows Forms timer, which raises Tick on the UI thread, so the handler can
        /// read Browser and call Close directly.
        /// </summary>
        Timer VoteTimer = null;

        public Vote()
        {
            InitializeComponent();
            this.Title = string.Format("Vote For {0}", Launcher_Client.Properties.Settings.Default.ServerName);
        }

        private void Window_Initialized(object Sender, EventArgs Arguments)
        {
            Browser.Source = new Uri("http://topofgames.com/index.php?do=votes&id=75601");

            VoteTimer = new Timer();
            VoteTimer.Tick += new EventHandler(VoteTimer_Tick);
            VoteTimer.Start();
        }

        private void VoteTimer_Tick(object Sender, EventArgs Arguments)
        {
            if (URLCheck())
            {
                HasVoted = true;
                // The timer is stopped before Close so that later ticks cannot close the window
                // again.
                VoteTimer.Stop();
                this.Close();
            }
        }

        private bool URLCheck()
        {
            // Uri equality compares the whole address, so any extra path or query makes these
            // checks fail.
            if (Browser.Source == new Uri("http://topofgames.com"))
            {
                return true; // Has Voted
            }

            if (Browser.Source == new Uri("http://topofgames.com/index.php"))
            {
                return true;  // Has Voted
            }

            return false; // Hasn't Voted
        }

        private void Window_Closing(object Sender, CancelEventArgs Arguments)
        {
            // HasVoted is set only by a successful tick, so any earlier close exits with code 0.
            if (HasVoted == false)
                Environment.Exit(0);
        }
    }
}
