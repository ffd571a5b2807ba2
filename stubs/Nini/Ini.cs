// Stand-in for the Nini INI library (not served): an INI document read from a file, its sections
// and their keys. The parsing is ini-parser-netstandard's.
using System.Collections.Generic;
using System.Linq;
using IniParser;
using IniParser.Model;

namespace Nini.Ini
{
    public class IniDocument
    {
        private readonly IniSectionCollection _sections = new IniSectionCollection();

        /// <summary>
        /// Reads the file; a file that can't be read or parsed throws.
        /// </summary>
        public IniDocument(string filePath)
        {
            IniData data = new FileIniDataParser().ReadFile(filePath);
            foreach (SectionData section in data.Sections)
                _sections.Add(new IniSection(section.SectionName, section.Keys.Select(key => new KeyValuePair<string, string>(key.KeyName, key.Value))));
        }

        public IniSectionCollection Sections
        {
            get { return _sections; }
        }
    }

    public class IniSectionCollection
    {
        private readonly List<IniSection> _sections = new List<IniSection>();

        public int Count
        {
            get { return _sections.Count; }
        }

        public IniSection this[int index]
        {
            get { return _sections[index]; }
        }

        internal void Add(IniSection section)
        {
            _sections.Add(section);
        }
    }

    public class IniSection
    {
        private readonly List<KeyValuePair<string, string>> _keys;

        internal IniSection(string name, IEnumerable<KeyValuePair<string, string>> keys)
        {
            Name = name;
            _keys = keys.ToList();
        }

        public string Name { get; private set; }

        public string[] GetKeys()
        {
            return _keys.Select(key => key.Key).ToArray();
        }

        /// <summary>
        /// The key's value as written, or null when the section has no such key.
        /// </summary>
        public string GetValue(string key)
        {
            return _keys.Where(pair => pair.Key == key).Select(pair => pair.Value).FirstOrDefault();
        }
    }
}
