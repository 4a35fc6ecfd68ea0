/*
 * Writes a key into config.ini in the current folder and expects both readers to return it, and
 * ConfigValue to return "def" for a key that isn't there.
 */
using System.IO;
using RenraTix.Dao.PublicVar;
using Xunit;

namespace BackEnd.Tests
{
    public class ConfigTests
    {
        [Fact]
        public void WrittenValueIsReadBackFromConfigIniInTheCurrentFolder()
        {
            Config.UserConfigWriteStr("ConfigTests", "Station", "S-17");

            Assert.Equal("S-17", Config.ConfigValue("ConfigTests", "Station"));
            Assert.Equal("S-17", Config.DefConfigValue("ConfigTests", "Station"));
            // The raw file is read as well, so the value must be stored as key=value text.
            Assert.Contains("Station=S-17", File.ReadAllText("config.ini"));
            Assert.Equal("def", Config.ConfigValue("ConfigTests", "Missing"));
        }
    }
}
