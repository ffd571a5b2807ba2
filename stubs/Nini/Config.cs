// Stand-in for the Nini INI library (not served): the configuration view of an INI document,
// a config a section.
using System.Collections.Generic;
using Nini.Ini;

namespace Nini.Config
{
    public class IniConfigSource
    {
        private readonly ConfigCollection _configs = new ConfigCollection();

        public IniConfigSource(IniDocument document)
        {
            for (int i = 0; i < document.Sections.Count; i++)
                _configs.Add(new IniConfig(document.Sections[i]));
        }

        public ConfigCollection Configs
        {
            get { return _configs; }
        }
    }

    public class ConfigCollection
    {
        private readonly List<IConfig> _configs = new List<IConfig>();

        public int Count
        {
            get { return _configs.Count; }
        }

        public IConfig this[int index]
        {
            get { return _configs[index]; }
        }

        internal void Add(IConfig config)
        {
            _configs.Add(config);
        }
    }

    /// <summary>
    /// This stub declares only four members, whereas the Nini interface also has setters and
    /// further typed getters such as GetBoolean, so code that needs them will not compile against
    /// it.
    /// </summary>
    public interface IConfig
    {
        string Name { get; }
        string[] GetKeys();
        string GetString(string key);
        int GetInt(string key, int defaultValue);
    }

    class IniConfig : IConfig
    {
        private readonly IniSection _section;

        public IniConfig(IniSection section)
        {
            _section = section;
        }

        public string Name
        {
            get { return _section.Name; }
        }

        public string[] GetKeys()
        {
            return _section.GetKeys();
        }

        public string GetString(string key)
        {
            return _section.GetValue(key);
        }

        /// <summary>
        /// The default when the key is absent; a value that is not a number throws.
        /// </summary>
        public int GetInt(string key, int defaultValue)
        {
            string value = _section.GetValue(key);
            return value == null ? defaultValue : int.Parse(value);
        }
    }
}
