/*
 * Declares the INI-backed settings through ConfigurationPattern attributes: each property maps to
 * a key in a section, with a default value. Theme settings are stored as strings, while the hot
 * key and auto update settings are typed.
 */
using ConfigurationPattern;
using ConfigurationPattern.Patterns.Ini;

namespace YouBook
{
    [ConfigurationPattern.ConfigurationPattern(ConfigurationPattern.TPattern.INI, "Setting")]
    public class IniCfg : ConfigurationPattern.Configuration
    {
        private const string FileName = "YouBook.ini";

        [Key("Theme", "0")]
        [Section("Themes")]
        public string Theme { get; set; }

        [Key("Fontfamily", "微软雅黑")]
        [Section("Themes")]
        public string Fontfamily { get; set; }

        [Key("Fontsize", "18")]
        [Section("Themes")]
        public string Fontsize { get; set; }

        [Key("Lineheight", "180")]
        [Section("Themes")]
        public string Lineheight { get; set; }

        /// <summary>
        /// The key name Enable is reused in AutoUpdate, kept apart by the section.
        /// </summary>
        [Key("Enable", false)]
        [Section("HotKey")]
        public bool EnableKeys { get; set; }

        [Key("Key", 65)]
        [Section("HotKey")]
        public int Key { get; set; }

        [Key("Modifier", 0)]
        [Section("HotKey")]
        public int Modifier { get; set; }

        [Key("Enable", false)]
        [Section("AutoUpdate")]
        public bool AutoUpdate { get; set; }

        /// <summary>
        /// Stored under the key Interval, not the property name.
        /// </summary>
        [Key("Interval", 120)]
        [Section("AutoUpdate")]
        public int Times { get; set; }
    }
}
