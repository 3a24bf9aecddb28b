// Stand-in for the ConfigurationPattern library, written only from this project's calls
// (src/IniCfg.cs, src/Utils.cs). Not the original code.

using System;

namespace ConfigurationPattern
{
    /// <summary>The file format a Configuration is stored in.</summary>
    public enum TPattern
    {
        INI
    }

    /// <summary>
    /// Marks a Configuration class with its file format and a name; the name is the INI section of
    /// [Key] properties that carry no [Section].
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
    public sealed class ConfigurationPatternAttribute : Attribute
    {
        public ConfigurationPatternAttribute(TPattern pattern, string name)
        {
            Pattern = pattern;
            Name = name;
        }

        public TPattern Pattern { get; private set; }

        public string Name { get; private set; }
    }
}

namespace ConfigurationPattern.Patterns.Ini
{
    /// <summary>Stores the property under this key, with this value when the file has none.</summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public sealed class KeyAttribute : Attribute
    {
        public KeyAttribute(string name, object defaultValue)
        {
            Name = name;
            DefaultValue = defaultValue;
        }

        public string Name { get; private set; }

        public object DefaultValue { get; private set; }
    }

    /// <summary>The INI section the [Key] property is stored in.</summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public sealed class SectionAttribute : Attribute
    {
        public SectionAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
