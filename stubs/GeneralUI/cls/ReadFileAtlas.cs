// Stand-in for the GeneralUI library: reads one key of an INI file's [Data] section.
using System;
using System.IO;
using IniParser;
using IniParser.Model;

namespace GeneralUI.cls
{
    public class ReadFileAtlas
    {
        private static ReadFileAtlas instance;

        public static ReadFileAtlas getInstance()
        {
            if (instance == null)
            {
                instance = new ReadFileAtlas();
            }
            return instance;
        }

        /// <summary>
        /// Reads key from the [Data] section of file into value; a missing file, section or key
        /// leaves value as it was.
        /// </summary>
        public void readDimeData<T>(ref T value, string key, string file)
        {
            if (!File.Exists(file))
            {
                return;
            }
            KeyDataCollection keys = new FileIniDataParser().ReadFile(file).Sections["Data"];
            if (keys == null || !keys.ContainsKey(key))
            {
                return;
            }
            value = (T)Convert.ChangeType(keys[key], typeof(T));
        }
    }
}
