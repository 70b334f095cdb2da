/*
 * STAND-IN for the settings library HConfiguration: an INI file with sections, read and written
 * through the ini-parser-netstandard package. Section and key names are matched ignoring case.
 * A missing key throws, as the callers expect for older files.
 */
using System;
using System.IO;
using IniParser;
using IniParser.Model;
using IniParser.Model.Configuration;
using IniParser.Parser;

namespace HConfiguration
{
    public class CfgFile
    {
        public string fileName;
        readonly IniData data;
        readonly FileIniDataParser parser;

        public CfgFile(string path)
        {
            fileName = path;
            IniParserConfiguration cfg = new IniParserConfiguration { CaseInsensitive = true, AllowDuplicateKeys = true, OverrideDuplicateKeys = true, SkipInvalidLines = true };
            parser = new FileIniDataParser(new IniDataParser(cfg));
            data = File.Exists(path) ? parser.ReadFile(path) : new IniData();
        }

        public string getValue_String(string section, string key)
        {
            if (!data.Sections.ContainsSection(section) || !data[section].ContainsKey(key))
                throw new ArgumentException("No key " + key + " in section " + section + " of " + fileName);
            return data[section][key];
        }

        public bool getValue_Bool(string section, string key) { return Convert.ToBoolean(getValue_String(section, key)); }
        public int getValue_INT32(string section, string key) { return Convert.ToInt32(getValue_String(section, key)); }
        public double getValue_Double(string section, string key) { return Convert.ToDouble(getValue_String(section, key)); }
        public ulong getValue_UINT64(string section, string key) { return Convert.ToUInt64(getValue_String(section, key)); }

        public void setValue(string section, string key, string value)
        {
            if (!data.Sections.ContainsSection(section)) data.Sections.AddSection(section);
            data[section][key] = value;
        }

        public void Save()
        {
            string dir = Path.GetDirectoryName(fileName);
            if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
            parser.WriteFile(fileName, data, new System.Text.UTF8Encoding(false));
        }
    }
}
