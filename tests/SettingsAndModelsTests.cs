/*
 * Tests the settings helper, which reads and writes an executable's own config file, along with
 * small report and model types. The settings test first checks that the file chosen doesn't depend
 * on the current folder. It then points the helper at a dummy executable so it can add, read and
 * update one key. The other tests check fixed outputs: warehouse scan types, the code slots of the
 * sorting model and the text of an upload record.
 */
using System;
using System.Collections.Generic;
using System.IO;
using RenraTix.Models.Dto;
using RenraTix.Service;
using SettingsForm;
using Xunit;

namespace BackEnd.Tests
{
    public class SettingsAndModelsTests
    {
        [Fact]
        public void UseConfigurationAddsGetsAndUpdatesSettings()
        {
            // Started from another folder, the executable's own config file is still the one opened.
            string folder = Environment.CurrentDirectory;
            // The current folder is shared by the whole process, so finally always puts it back.
            try
            {
                Environment.CurrentDirectory = Path.GetTempPath();
                // Even from the temp folder the executable's own config is read, and that config
                // has no Station key.
                Assert.False(UseConfiguration.IsKeyExist("Station"));
            }
            finally
            {
                Environment.CurrentDirectory = folder;
            }

            // Under the test host the executable is the SDK's, so the settings go to a file of our own.
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UseConfigurationTests.exe");
            File.WriteAllText(exe, "");
            // Removing a config left by an earlier run means the add below starts with no Station
            // key.
            File.Delete(exe + ".config");
            // fileName is a static field, so every later use of UseConfiguration in this process
            // reads this file.
            UseConfiguration.fileName = exe;

            Assert.True(UseConfiguration.addSetting("Station", "S01"));
            Assert.Equal("S01", UseConfiguration.getSetting("Station"));
            Assert.True(UseConfiguration.updateSeeting("Station", "S02"));
            Assert.Equal("S02", UseConfiguration.getSetting("Station"));
            // An add of a key that exists and an update of a key that doesn't both return false.
            Assert.False(UseConfiguration.addSetting("Station", "S03"));
            Assert.False(UseConfiguration.updateSeeting("Missing", "S03"));
        }

        [Fact]
        public void ScanTypesOfTheFirstWarehouseAreTheALines()
        {
            var scanTypes = ReportService.Current.GenerateScanTypeDictionary("1");

            // Warehouse "1" must map exactly these two scan type names to their codes.
            Assert.Equal(new Dictionary<string, string> { { "Arrival", "01" }, { "Dispatch", "02" } }, scanTypes);
        }

        [Fact]
        public void SendToSortingServerModelFillsTwentyFourSlotsWithDigitCharacterCodes()
        {
            // The code "7A0" followed by 27 nines has length 30, but only 24 slots are filled.
            var model = new SendToSortingServerModel("7A0" + new string('9', 27));

            Assert.Equal(30, model.CodeLength);
            Assert.Equal(24, model.CodeList.Length);
            // Each slot holds the character's code if it is a digit and 0 if it isn't: '7' gives
            // 55, 'A' gives 0, '0' gives 48 and the 24th character '9' gives 57.
            Assert.Equal(new[] { 55, 0, 48, 57 }, new[] { model.CodeList[0], model.CodeList[1], model.CodeList[2], model.CodeList[23] });
        }

        [Fact]
        public void UploadDataRecordTextCarriesItsShipId()
        {
            Assert.Contains("7700001", new LOC_UploadDataModel { shipID = "7700001" }.ToStr());
        }
    }
}
