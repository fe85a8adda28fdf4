/*
 * Window that shows the patch notes page from the patch server, titled with the configured server
 * name.
 */
using Launcher_Client.Utilitys;
using System;
using System.Windows;

namespace Launcher_Client
{
    public partial class PatchNotes : Window
    {
        public PatchNotes()
        {
            InitializeComponent();
            this.Title = string.Format("{0} Patch Notes", Launcher_Client.Properties.Settings.Default.ServerName);
        }

        private void Window_Initialized(object Sender, EventArgs Arguments)
        {
            // Resolved against the PatchServer base address.
            Browser.Source = Web.Address("PatchNotes.html");
        }
    }
}
