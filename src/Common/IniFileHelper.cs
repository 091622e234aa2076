/*
 * Reads one INI value by scanning every line once, with a flag for whether the current line lies
 * inside the requested section.
 */
using System;
using System.IO;

namespace HyLis.Common
{
    /// <summary>
    /// INI 文件读取
    /// </summary>
    public static class IniFileHelper
    {
        /// <summary>
        /// 读取 [section] 下 key=value 的值；节或键不存在时返回空字符串。节名和键名不区分大小写。
        /// </summary>
        public static string ReadIniStr(string section, string key, string filePath)
        {
            bool inSection = false;
            foreach (string rawLine in File.ReadAllLines(filePath))
            {
                string line = rawLine.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    // Every header resets the flag, so lines before the first header and lines
                    // under other sections never match.
                    inSection = string.Equals(line.Substring(1, line.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase);
                    continue;
                }
                int equalIndex = line.IndexOf('=');
                if (inSection && equalIndex > 0 && string.Equals(line.Substring(0, equalIndex).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    // Only the first '=' splits the line, so " Url = a=b " yields "a=b"; the first
                    // matching line wins.
                    return line.Substring(equalIndex + 1).Trim();
                }
            }
            return "";
        }
    }
}
