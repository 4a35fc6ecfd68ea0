/*
 * Reads, adds and updates appSettings entries in the config file of the executable at a static
 * path, reopening that file on every call. Adding and updating first check the key with a linear
 * scan, so adding never overwrites and updating never creates; each saves only when it changes
 * something.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Configuration;

namespace SettingsForm
{
    public class UseConfiguration
    {
        /// <summary>
        /// This is public and shared, so assigning another executable path redirects every later
        /// call to that program's config file.
        /// </summary>
        public static string fileName = Application.ExecutablePath;
        public static bool IsKeyExist(string key)
        {
            bool result = false;
            Configuration config = ConfigurationManager.OpenExeConfiguration(fileName);
            foreach (var k in config.AppSettings.Settings.AllKeys)
            {
                // string.Equals compares ordinally, so "Port" and "port" count as different keys.
                if (k.Equals(key))
                {
                    result = true;
                    break;
                }
            }
            return result;
        }
        public static bool addSetting(string key, string value)
        {
            if (IsKeyExist(key))
                return false;
            Configuration config = ConfigurationManager.OpenExeConfiguration(fileName);
            config.AppSettings.Settings.Add(key, value);
            config.Save();
            return true;
        }
        public static string getSetting(string key)
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(fileName);
            // The key must exist: for an absent key the indexer yields null, so reading Value
            // throws NullReferenceException.
            string result = config.AppSettings.Settings[key].Value;
            return result;
        }
        public static bool updateSeeting(string key, string newValue)
        {
            if (IsKeyExist(key))
            {
                // The config is opened again after the check, so the key's existence is tested
                // against one loaded copy and written to another.
                Configuration config = ConfigurationManager.OpenExeConfiguration(fileName);
                config.AppSettings.Settings[key].Value = newValue;
                config.Save();
                return true;
            }
            return false;
        }
    }
}
