/*
 * Parses the file named by the shared static path line by line on every call, with no caching, so
 * path must be set first. Reading returns the trimmed text after the first '=' of the first
 * matching key in a matching section. Writing loads all lines, changes or adds one, and writes
 * them all back.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Converter
{
    // Managed reading and writing of an .ini file, as Windows' profile functions do it:
    // section and key names match in any case, and what is missing reads as "".
    public static class clsIni
    {
        public static string path;

        /// <summary>
        /// Lines without '=', or starting with it, are skipped, and keys before any header never
        /// match. Example: "SqlAddress = server1 " under [sqlconverter] yields "server1".
        /// </summary>
        public static string IniReadValue(string Section, string Key)
        {
            if (!File.Exists(path))
                return "";

            bool inSection = false;
            foreach (string line in File.ReadAllLines(path))
            {
                string trimmed = line.Trim();
                int equal = trimmed.IndexOf('=');
                // Every header resets inSection, so a section that appears twice is searched
                // again.
                if (trimmed.StartsWith("["))
                    inSection = string.Equals(trimmed.Trim('[', ']').Trim(), Section, StringComparison.OrdinalIgnoreCase);
                else if (inSection && equal > 0 && string.Equals(trimmed.Substring(0, equal).Trim(), Key, StringComparison.OrdinalIgnoreCase))
                    return trimmed.Substring(equal + 1).Trim();
            }
            return "";
        }

        public static void IniWriteValue(string Section, string Key, string Value)
        {
            List<string> lines = File.Exists(path) ? new List<string>(File.ReadAllLines(path)) : new List<string>();
            string newLine = Key + "=" + Value;

            // insertAt is the line after the last non-blank line of the section, -1 until it is found.
            int insertAt = -1;
            // Only the first matching section is edited, because the break stops at the next
            // header.
            for (int i = 0; i < lines.Count; i++)
            {
                string trimmed = lines[i].Trim();
                int equal = trimmed.IndexOf('=');
                if (trimmed.StartsWith("["))
                {
                    if (insertAt >= 0)
                        break;
                    if (string.Equals(trimmed.Trim('[', ']').Trim(), Section, StringComparison.OrdinalIgnoreCase))
                        insertAt = i + 1;
                }
                else if (insertAt >= 0 && equal > 0 && string.Equals(trimmed.Substring(0, equal).Trim(), Key, StringComparison.OrdinalIgnoreCase))
                {
                    // The whole line is replaced, so the old spacing around '=' is not kept.
                    lines[i] = newLine;
                    File.WriteAllLines(path, lines.ToArray());
                    return;
                }
                else if (insertAt >= 0 && trimmed != "")
                    insertAt = i + 1;
            }

            // Example: for "[s]", "a=1", "", "[t]", writing b leaves insertAt at 2, so b lands
            // before the blank line. A missing section is appended at the end.
            if (insertAt >= 0)
                lines.Insert(insertAt, newLine);
            else
            {
                lines.Add("[" + Section + "]");
                lines.Add(newLine);
            }
            File.WriteAllLines(path, lines.ToArray());
        }
    }
}
