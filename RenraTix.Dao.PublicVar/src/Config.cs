/*
 * Reads and writes INI settings through two static IniFile instances, a user one and a default
 * one, built once from paths under the current directory. Lookups try the user file first and fall
 * back to the default file, and both paths name the same file.
 */
using System;
using System.Text;
using RenraTix.Util.Sys;

namespace RenraTix.Dao.PublicVar
{
    public class Config
    {
        /// <summary>
        /// 用户配置文件路径
        /// </summary>
        static string _UserConfigPath = ".\\config.ini";
        /// <summary>
        /// 默认项目的配置文件路径
        /// </summary>
        static string _DefaultConfigPath = ".\\config.ini";
        /// <summary>
        /// 设置文件信息
        /// </summary>
        static RenraTix.Util.Sys.IniFile _Userini = new RenraTix.Util.Sys.IniFile(Environment.CurrentDirectory + _UserConfigPath);
        /// <summary>
        /// 设置文件信息
        /// </summary>
        static RenraTix.Util.Sys.IniFile _Defaultini = new RenraTix.Util.Sys.IniFile(Environment.CurrentDirectory + _DefaultConfigPath);

        /// <summary>
        /// 获取配置文件
        /// </summary>
        public static string ConfigValue(string section ,string key)
        {
            // A missing key returns the "def" placeholder, so a stored value of exactly "def" also
            // counts as missing and triggers the default lookup; the default file likewise returns
            // "def" when the key is absent.
            if (_Userini.GetString(section, key,"def").Equals("def"))
            {
                return _Defaultini.GetString(section, key, "def");
            }
            else
            {
                return _Userini.GetString(section, key, "def");
            }
        }

        /// <summary>
        /// 获取默认配置文件
        /// </summary>
        public static string DefConfigValue(string section, string key)
        {
            return _Defaultini.GetString(section, key, "def");
        }

        /// <summary>
        /// 写用户配置文件
        /// </summary>
        public static void UserConfigWriteStr(string section, string key, string strVal)
        {
             _Userini.WriteString(section, key, strVal);
        }

        /// <summary>
        /// 写默认配置文件
        /// </summary>
        public static void DefConfigWriteStr(string section, string key, string strVal)
        {
            _Defaultini.WriteString(section, key, strVal);
        }
    }

    public static class AppSettings
    {
        /// <summary>
        /// Read once from the default file when the type initializes; later writes to the file
        /// don't update this field.
        /// </summary>
        public static string ImageStoreURL = Config.DefConfigValue("Url", "ImageStoreURL");
    }
}
