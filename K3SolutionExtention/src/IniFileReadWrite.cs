/*
 * Reads one value by rereading the whole file on each call; section and key match
 * case-insensitively after trimming.
 */
using System;
using System.IO;

/// <summary>
/// INI 文件读取：与 GetPrivateProfileString 相同，文件、节或键不存在时返回空串
/// </summary>
public class IniFileReadWrite
{
    private string m_Path;

    public IniFileReadWrite(string path)
    {
        m_Path = path;
    }

    public string ReadInivalue(string section, string key)
    {
        if (!File.Exists(m_Path))
            return "";
        bool inSection = false;
        foreach (string raw in File.ReadAllLines(m_Path))
        {
            string line = raw.Trim();
            // Each header line switches the current section, so a repeated section is searched
            // again, and the first matching key wins.
            if (line.StartsWith("["))
                inSection = line.TrimStart('[').TrimEnd(']').Trim().Equals(section, StringComparison.OrdinalIgnoreCase);
            else if (inSection && !line.StartsWith(";"))
            {
                // equals > 0 skips lines without '=' and lines with an empty key.
                int equals = line.IndexOf('=');
                if (equals > 0 && line.Substring(0, equals).Trim().Equals(key, StringComparison.OrdinalIgnoreCase))
                    return line.Substring(equals + 1).Trim();
            }
        }
        return "";
    }
}
