/*
 * Reads one INI value by scanning the file line by line on every call, tracking the current
 * section.
 */
using System;
using System.IO;

namespace ELTENIA
{
    public static class Ini
    {
        /// <summary>
        /// 读取 INI 文件中 section 下 key 的值; 文件、节或键不存在时返回 def
        /// </summary>
        public static string INIGetStringValue(string path, string section, string key, string def)
        {
            if (!File.Exists(path))
            {
                return def;
            }
            string curr = null;
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                // A bracketed line switches the current section; lines before any section have
                // curr null and never match.
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    curr = line.Substring(1, line.Length - 2).Trim();
                    continue;
                }
                int i = line.IndexOf('=');
                // i > 0 skips lines without '=' and lines that start with '='. Section and key
                // compare case-insensitively, and the first match wins. Example: under "[User]",
                // the line "LiveUserName = x" returns "x".
                if (i > 0 && string.Equals(curr, section, StringComparison.OrdinalIgnoreCase)
                    && string.Equals(line.Substring(0, i).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    return line.Substring(i + 1).Trim();
                }
            }
            return def;
        }
    }
}
