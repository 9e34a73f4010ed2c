using System.IO;
using Xunit;

namespace RansomGuard.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void ASavedSettingIsReadBackByAFreshSettingsObjectAndASaveWithoutEditsWritesNothing()
        {
            Properties.Settings settings = new Properties.Settings();
            settings.SafeCaseImage = "/home/me/Vault.rgsf";
            settings.Save();

            Assert.Equal("/home/me/Vault.rgsf", new Properties.Settings().SafeCaseImage);

            // The only .config file in the folder is the store's user.config.
            string configFile = Directory.GetFiles(RgSettingsStore.AppDataFolder, "*.config")[0];
            File.Delete(configFile);
            Properties.Settings unchanged = new Properties.Settings();
            Assert.True(unchanged.NetShowTrustedPr);
            // A save with no edits must not recreate the deleted file.
            unchanged.Save();

            Assert.False(File.Exists(configFile));
        }
    }
}
