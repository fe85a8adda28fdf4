/*
 * Tests the version file round trip, and checks that StartSecurity passes its argument to the
 * security program.
 */
using Launcher_Client.Properties;
using Launcher_Client.Utilitys;
using System.IO;
using System.Threading;
using Xunit;

namespace Launcher_Client.Tests
{
    public class UtilityTests
    {
        [Fact]
        public void VersionIsZeroBeforeAnyPatchThenWhatWasWritten()
        {
            FileSystem VersionSystem = new FileSystem();
            // Deleting after construction means the folder exists but the file does not, so the
            // zero case is tested.
            File.Delete(Utility.LocalPath + Settings.Default.LauncherFolder + Settings.Default.VersionFile);
            Assert.Equal(0, VersionSystem.ReadVersion());
            VersionSystem.WriteVersion(2);
            Assert.Equal(2, new FileSystem().ReadVersion());
        }

        [Fact]
        public void StartSecurityHandsTheSessionKeyToTheSecurityProgram()
        {
            File.Delete(Utility.LocalPath + "Key.txt");
            Utility.StartSecurity("5e55104c3b");
            // The program runs as a separate process, so the test waits up to about 10 seconds for
            // it to write Key.txt.
            for (int Try = 0; Try < 100 && !File.Exists(Utility.LocalPath + "Key.txt"); Try++)
            {
                Thread.Sleep(100);
            }
            Assert.Equal("5e55104c3b", File.ReadAllText(Utility.LocalPath + "Key.txt"));
        }
    }
}
