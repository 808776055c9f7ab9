// Stand-in for the GeneralUI library: writes one key of an INI file.
using System.IO;
using System.Text;
using IniParser;
using IniParser.Model;

namespace GeneralUI.cls
{
    public class WriteFileAtlas
    {
        /// <summary>
        /// Writes key=value into [section] of file, keeping the file's other keys; creates the
        /// file when it does not exist.
        /// </summary>
        public static void saveDimeIni<T>(string key, string section, ref T value, string file)
        {
            FileIniDataParser parser = new FileIniDataParser();
            IniData data = File.Exists(file) ? parser.ReadFile(file) : new IniData();
            data.Sections.AddSection(section);
            data.Sections[section][key] = value.ToString();
            parser.WriteFile(file, data, new UTF8Encoding(false));
        }
    }
}
