/*
 * Tests Web against the patch files that the shared fixture serves from the PatchServer directory.
 */
using Launcher_Client.Properties;
using Launcher_Client.Utilitys;
using System.IO;
using System.Linq;
using Xunit;

namespace Launcher_Client.Tests
{
    [Collection("Servers")]
    public class WebTests
    {
        [Fact]
        public void LoadPatchesKeysThePatchListByVersion()
        {
            var Patches = Web.LoadPatches();
            Assert.Equal(new int[] { 1, 2 }, Patches.Keys.OrderBy(Version => Version));
            Assert.Equal(2, Patches[2].Version);
            Assert.Equal("Patch2.zip", Patches[2].FileName);
            // The expected address is plain concatenation, which matches only when the PatchServer
            // setting ends in '/'.
            Assert.Equal(Settings.Default.PatchServer + "Patch2.zip", Patches[2].Address.ToString());
            Assert.Equal(Utility.LocalPath + Settings.Default.LauncherFolder + "Patch2.zip", Patches[2].SavePath);
        }

        [Fact]
        public void LoadVoteReadsTheServedFlag()
        {
            // Rewriting the served file between calls shows that each LoadVote downloads afresh.
            // Trim removes the trailing newline before parsing.
            File.WriteAllText("PatchServer/Vote.txt", "False\n");
            Assert.False(Web.LoadVote());
            File.WriteAllText("PatchServer/Vote.txt", "True\n");
            Assert.True(Web.LoadVote());
        }
    }
}
