using System;
using System.Collections.Generic;
using System.IO;

namespace DorteRen.INIreader
{
    // Reads and writes the keys of a plain INI file ([section] lines, then key=value lines).
    public class IniReader
    {
        private readonly string FileName;

        public IniReader(string file)
        {
            FileName = file;
        }

        public string ReadString(string section, string key, string defVal)
        {
            List<string> lines = ReadLines();
            int index = FindKey(lines, section, key);
            if (index < 0)
                return defVal;
            return lines[index].Substring(lines[index].IndexOf('=') + 1).Trim();
        }

        public bool ReadBoolean(string section, string key, bool defVal)
        {
            bool value;
            return bool.TryParse(ReadString(section, key, ""), out value) ? value : defVal;
        }

        public void Write(string section, string key, string value)
        {
            List<string> lines = ReadLines();
            int index = FindKey(lines, section, key);
            if (index >= 0)
                lines[index] = key + "=" + value;
            else
            {
                int start = FindSection(lines, section);
                if (start < 0)
                {
                    lines.Add("[" + section + "]");
                    start = lines.Count - 1;
                }
                int end = start + 1;
                while (end < lines.Count && !lines[end].Trim().StartsWith("["))
                    end++;
                lines.Insert(end, key + "=" + value);
            }
            File.WriteAllLines(FileName, lines);
        }

        public void Write(string section, string key, bool value)
        {
            Write(section, key, value.ToString());
        }

        public void Write(string section, string key, int value)
        {
            Write(section, key, value.ToString());
        }

        private List<string> ReadLines()
        {
            return File.Exists(FileName) ? new List<string>(File.ReadAllLines(FileName)) : new List<string>();
        }

        private static int FindSection(List<string> lines, string section)
        {
            return lines.FindIndex(line => string.Equals(line.Trim(), "[" + section + "]", StringComparison.OrdinalIgnoreCase));
        }

        private static int FindKey(List<string> lines, string section, string key)
        {
            int start = FindSection(lines, section);
            if (start < 0)
                return -1;
            for (int i = start + 1; i < lines.Count && !lines[i].Trim().StartsWith("["); i++)
            {
                int equals = lines[i].IndexOf('=');
                if (equals > 0 && string.Equals(lines[i].Substring(0, equals).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            return -1;
        }
    }
}
