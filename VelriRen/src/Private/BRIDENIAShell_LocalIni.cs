/*
 * The shell's INI file is read whole on each call and rewritten whole on each write, with no
 * caching. ReadSection filters one section's Name=Value lines, ReadValue takes the first match,
 * and WriteValue replaces or adds a line. The file used depends on whether
 * BRIDENIAShell_LocalIni_Predef has set a path, so that call must come before the others. Section
 * and key names match ignoring case.
 */
namespace VelriRen.Private
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// The shell's local INI: the file named on the command line (then it is predefined), else
    /// BRIDENIAShell/BRIDENIAShell.ini in the user's application data.
    /// </summary>
    public static class BRIDENIAShell_LocalIni
    {
        private static string s_Predef;

        public static void BRIDENIAShell_LocalIni_Predef(string path)
        {
            s_Predef = path;
        }

        public static bool BRIDENIAShell_LocalIni_IsPredef()
        {
            return !string.IsNullOrEmpty(s_Predef);
        }

        public static string BRIDENIAShell_LocalIni_Get()
        {
            if (BRIDENIAShell_LocalIni_IsPredef())
                return s_Predef;
            return Path.Combine(AppDataFolder, "BRIDENIAShell.ini");
        }

        public static string AppDataFolder
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "BRIDENIAShell"); }
        }

        private static string[] ReadLines()
        {
            string file = BRIDENIAShell_LocalIni_Get();
            return File.Exists(file) ? File.ReadAllLines(file) : new string[0];
        }

        private static bool IsSection(string line, out string name)
        {
            line = line.Trim();
            // A line counts as a section when, once trimmed, it is bracketed and at least two
            // characters long: "[ DB ]" gives "DB", while "[]" gives an empty name and still
            // counts.
            name = line.Length > 1 && line[0] == '[' && line[line.Length - 1] == ']' ? line.Substring(1, line.Length - 2).Trim() : null;
            return name != null;
        }

        /// <summary>The Name=Value lines of a section, in file order.</summary>
        public static List<KeyValuePair<string, string>> ReadSection(string section)
        {
            var values = new List<KeyValuePair<string, string>>();
            bool inSection = false;
            foreach (string line in ReadLines())
            {
                string name;
                if (IsSection(line, out name))
                {
                    inSection = string.Equals(name, section, StringComparison.OrdinalIgnoreCase);
                    continue;
                }
                int eq = line.IndexOf('=');
                // Lines before the first header are skipped. eq > 0 drops lines with no name, and
                // lines starting with ';' after leading spaces are comments. Duplicate names are
                // all kept, in order.
                if (inSection && eq > 0 && !line.TrimStart().StartsWith(";"))
                    values.Add(new KeyValuePair<string, string>(line.Substring(0, eq).Trim(), line.Substring(eq + 1).Trim()));
            }
            return values;
        }

        public static string ReadValue(string section, string key, string defaultValue)
        {
            foreach (var pair in ReadSection(section))
                if (string.Equals(pair.Key, key, StringComparison.OrdinalIgnoreCase))
                    return pair.Value;
            return defaultValue;
        }

        /// <summary>Sets Name=Value in a section, replacing the name's line or adding it.</summary>
        public static void WriteValue(string section, string key, string value)
        {
            var lines = new List<string>(ReadLines());
            // sectionStart is the matching header, insertAt is the next header after it, and found
            // is the key's line between them; once insertAt is set, no later line is matched.
            int sectionStart = -1, insertAt = -1, found = -1;
            for (int i = 0; i < lines.Count; i++)
            {
                string name;
                if (IsSection(lines[i], out name))
                {
                    if (sectionStart >= 0 && insertAt < 0) insertAt = i;
                    if (string.Equals(name, section, StringComparison.OrdinalIgnoreCase)) sectionStart = i;
                    continue;
                }
                int eq = lines[i].IndexOf('=');
                if (sectionStart >= 0 && insertAt < 0 && eq > 0 &&
                    string.Equals(lines[i].Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    found = i;
            }
            string entry = key + "=" + value;
            // Example: for "[A]", "x=1", "[B]" and key z in A, sectionStart is 0 and insertAt is
            // 2, so "z=…" lands before "[B]". If A is the last section, insertAt stays -1 and the
            // entry is appended at the end.
            if (found >= 0)
                lines[found] = entry;
            else if (sectionStart < 0)
                lines.AddRange(new[] { "[" + section + "]", entry });
            else
                lines.Insert(insertAt < 0 ? lines.Count : insertAt, entry);
            string file = BRIDENIAShell_LocalIni_Get();
            // GetFullPath comes first, so a bare file name given on the command line still yields
            // a folder to create.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
            File.WriteAllLines(file, lines.ToArray());
        }
    }
}
