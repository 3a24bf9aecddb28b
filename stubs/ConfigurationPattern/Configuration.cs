// Stand-in for the ConfigurationPattern library, written only from this project's calls
// (src/IniCfg.cs, src/Utils.cs). Not the original code.

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using ConfigurationPattern.Patterns.Ini;

namespace ConfigurationPattern
{
    /// <summary>
    /// Base of a settings class whose public properties marked [Key] (and [Section]) live in an INI file.
    /// Open() reads the file into them, Close() writes them back.
    /// </summary>
    public abstract class Configuration
    {
        // The file's sections in file order, each with its key=value entries in file order,
        // so that entries no property names survive a Close().
        private readonly List<KeyValuePair<string, List<KeyValuePair<string, string>>>> sections =
            new List<KeyValuePair<string, List<KeyValuePair<string, string>>>>();

        /// <summary>Path of the INI file.</summary>
        public string FileName { get; set; }

        /// <summary>
        /// Reads the file (if it exists, UTF-8) into the [Key] properties, converted to each property's type;
        /// a key the file lacks, or whose value doesn't convert, gets the [Key]'s default.
        /// A file that doesn't exist yet is written with the defaults.
        /// </summary>
        public void Open()
        {
            string path = CheckFileName();
            sections.Clear();
            if (File.Exists(path))
            {
                Parse(File.ReadAllLines(path, Encoding.UTF8));
            }
            foreach (Entry e in Entries())
            {
                string text = Find(e.Section, e.Key.Name);
                object value;
                if (text == null || !TryConvert(text, e.Property.PropertyType, out value))
                {
                    if (!TryConvert(e.Key.DefaultValue, e.Property.PropertyType, out value))
                    {
                        value = e.Property.PropertyType.IsValueType ? Activator.CreateInstance(e.Property.PropertyType) : null;
                    }
                }
                e.Property.SetValue(this, value, null);
            }
            if (!File.Exists(path))
            {
                Close();
            }
        }

        /// <summary>Writes every [Key] property to the file, under its [Section] header as key=value (UTF-8).</summary>
        public void Close()
        {
            string path = CheckFileName();
            foreach (Entry e in Entries())
            {
                object value = e.Property.GetValue(this, null);
                string text = value == null ? "" : Convert.ToString(value, CultureInfo.InvariantCulture);
                Set(e.Section, e.Key.Name, text);
            }

            // Entries that came before any [Section] header in the file go first, without a header.
            StringBuilder sb = new StringBuilder();
            foreach (var section in sections.OrderBy(s => s.Key.Length == 0 ? 0 : 1))
            {
                if (section.Key.Length == 0)
                {
                    foreach (var kv in section.Value)
                    {
                        sb.Append(kv.Key).Append('=').Append(kv.Value).AppendLine();
                    }
                    continue;
                }
                if (sb.Length > 0)
                {
                    sb.AppendLine();
                }
                sb.Append('[').Append(section.Key).Append(']').AppendLine();
                foreach (var kv in section.Value)
                {
                    sb.Append(kv.Key).Append('=').Append(kv.Value).AppendLine();
                }
            }
            string dir = Path.GetDirectoryName(Path.GetFullPath(path));
            if (!string.IsNullOrEmpty(dir))
            {
                Directory.CreateDirectory(dir);
            }
            File.WriteAllText(path, sb.ToString(), new UTF8Encoding(false));
        }

        private string CheckFileName()
        {
            if (string.IsNullOrEmpty(FileName))
            {
                throw new InvalidOperationException("Configuration.FileName is not set.");
            }
            return FileName;
        }

        private sealed class Entry
        {
            public PropertyInfo Property;
            public KeyAttribute Key;
            public string Section;
        }

        // The [Key] properties in declaration order.
        private IEnumerable<Entry> Entries()
        {
            ConfigurationPatternAttribute pattern = (ConfigurationPatternAttribute)Attribute.GetCustomAttribute(
                GetType(), typeof(ConfigurationPatternAttribute), true);
            if (pattern != null && pattern.Pattern != TPattern.INI)
            {
                throw new NotSupportedException("Only TPattern.INI is supported.");
            }
            string defaultSection = pattern != null && !string.IsNullOrEmpty(pattern.Name) ? pattern.Name : GetType().Name;

            return GetType()
                .GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0)
                .OrderBy(p => p.MetadataToken)
                .Select(p => new
                {
                    Property = p,
                    Key = (KeyAttribute)Attribute.GetCustomAttribute(p, typeof(KeyAttribute), true),
                    Section = (SectionAttribute)Attribute.GetCustomAttribute(p, typeof(SectionAttribute), true)
                })
                .Where(x => x.Key != null)
                .Select(x => new Entry
                {
                    Property = x.Property,
                    Key = x.Key,
                    Section = x.Section != null ? x.Section.Name : defaultSection
                })
                .ToList();
        }

        private static bool TryConvert(object raw, Type type, out object value)
        {
            value = null;
            if (raw == null)
            {
                return !type.IsValueType;
            }
            if (type.IsInstanceOfType(raw))
            {
                value = raw;
                return true;
            }
            try
            {
                string text = raw as string;
                value = Convert.ChangeType(text != null ? text.Trim() : raw, type, CultureInfo.InvariantCulture);
                return true;
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException
                || ex is OverflowException || ex is ArgumentException)
            {
                return false;
            }
        }

        private void Parse(string[] lines)
        {
            List<KeyValuePair<string, string>> current = null;
            foreach (string raw in lines)
            {
                string line = raw.Trim();
                if (line.Length == 0 || line[0] == ';' || line[0] == '#')
                {
                    continue;
                }
                if (line[0] == '[' && line[line.Length - 1] == ']')
                {
                    current = Section(line.Substring(1, line.Length - 2).Trim(), true);
                    continue;
                }
                int eq = line.IndexOf('=');
                if (eq <= 0)
                {
                    continue;
                }
                if (current == null)
                {
                    current = Section("", true);
                }
                string key = line.Substring(0, eq).Trim();
                string value = line.Substring(eq + 1).Trim();
                int i = current.FindIndex(kv => string.Equals(kv.Key, key, StringComparison.OrdinalIgnoreCase));
                if (i >= 0)
                {
                    current[i] = new KeyValuePair<string, string>(current[i].Key, value);
                }
                else
                {
                    current.Add(new KeyValuePair<string, string>(key, value));
                }
            }
        }

        private List<KeyValuePair<string, string>> Section(string name, bool create)
        {
            foreach (var s in sections)
            {
                if (string.Equals(s.Key, name, StringComparison.OrdinalIgnoreCase))
                {
                    return s.Value;
                }
            }
            if (!create)
            {
                return null;
            }
            var list = new List<KeyValuePair<string, string>>();
            sections.Add(new KeyValuePair<string, List<KeyValuePair<string, string>>>(name, list));
            return list;
        }

        private string Find(string section, string key)
        {
            var entries = Section(section, false);
            if (entries == null)
            {
                return null;
            }
            foreach (var kv in entries)
            {
                if (string.Equals(kv.Key, key, StringComparison.OrdinalIgnoreCase))
                {
                    return kv.Value;
                }
            }
            return null;
        }

        private void Set(string section, string key, string value)
        {
            var entries = Section(section, true);
            int i = entries.FindIndex(kv => string.Equals(kv.Key, key, StringComparison.OrdinalIgnoreCase));
            if (i >= 0)
            {
                entries[i] = new KeyValuePair<string, string>(entries[i].Key, value);
            }
            else
            {
                entries.Add(new KeyValuePair<string, string>(key, value));
            }
        }
    }
}
