using System.Runtime.InteropServices;
using System.Text;

namespace RenraTix.Util.Sys
{
    /// <summary>
    /// One INI file, read and written through kernel32's profile calls.
    /// </summary>
    public class IniFile
    {
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string defVal, StringBuilder retVal, int size, string filePath);

        [DllImport("kernel32")]
        private static extern int WritePrivateProfileString(string section, string key, string val, string filePath);

        private readonly string path;

        public IniFile(string path)
        {
            this.path = path;
        }

        /// <summary>
        /// A missing file, section or key gives def. Values are cut to 255 characters.
        /// </summary>
        public string GetString(string section, string key, string def)
        {
            StringBuilder temp = new StringBuilder(256);
            GetPrivateProfileString(section, key, def, temp, 256, path);
            return temp.ToString();
        }

        public void WriteString(string section, string key, string value)
        {
            WritePrivateProfileString(section, key, value, path);
        }
    }
}
