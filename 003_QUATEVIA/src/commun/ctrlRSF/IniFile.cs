using System.Runtime.InteropServices;
using System.Text;

namespace commun.ctrlRSF
{
    /// <summary>
    /// Reads and writes values in ini files through the Win32 profile-string functions.
    /// </summary>
    public class IniFile
    {
        public string path;
 
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, 
            string val, string filePath);
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);
 
        public IniFile(string INIPath)
        {
            path = INIPath;
        }

        public void IniWriteValue(string Section, string Key, string Value)
        {
            WritePrivateProfileString(Section, Key, Value, this.path);
        }
 
        /// <summary>
        /// Values are read into a 255-character buffer, so longer values come back cut short; a
        /// missing key gives an empty string.
        /// </summary>
        public string IniReadValue(string Section, string Key)
        {
            StringBuilder temp = new StringBuilder(255);
            GetPrivateProfileString(Section, Key, "", temp, 255, this.path);
            return temp.ToString();
 
        }
    }
}
