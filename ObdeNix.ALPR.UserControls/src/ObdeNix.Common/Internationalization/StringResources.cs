using ObdeNix.Common.Base;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ObdeNix.Common.Internationalization
{
    /// <summary>
    /// The program's string tables: one "key=text" file per language in a folder beside the
    /// executable (en.txt, ja.txt, vi.txt, zh.txt, pt.txt). English is read first and the chosen
    /// language over it, so a key missing from a language falls back to English, and a key missing
    /// from both comes back unchanged. Extra tables (LoadMoreLang) are named "name.code.txt".
    /// In a table, lines starting with '#' are comments and "\n" in a text is a line break.
    /// </summary>
    public static class StringResources
    {
        private const string DefaultFolder = "Internationalization";
        private static readonly object _lock = new object();
        private static Dictionary<string, string> _strings;
        private static string _folder = DefaultFolder;
        private static readonly List<string> _moreLangs = new List<string>();

        public static LANGUAGE_ENUM CurLang { get; private set; } = LANGUAGE_ENUM.ENGLISH;

        /// <summary>
        /// Loads the tables of lang from folder (relative to the executable's folder unless
        /// rooted). Extra tables loaded before are loaded again in the new language.
        /// </summary>
        public static void SetLanguage(LANGUAGE_ENUM lang, string folder)
        {
            lock (_lock)
            {
                CurLang = lang == LANGUAGE_ENUM.NONE ? LANGUAGE_ENUM.ENGLISH : lang;
                _folder = folder;
                var strings = new Dictionary<string, string>();
                LoadTable(strings, null);
                foreach (string name in _moreLangs)
                    LoadTable(strings, name);
                _strings = strings;
            }
        }

        /// <summary>
        /// Adds the table "name" of the current language to the loaded strings.
        /// </summary>
        public static void LoadMoreLang(string name, string folder)
        {
            lock (_lock)
            {
                var strings = new Dictionary<string, string>(GetStrings());
                _folder = folder;
                if (!_moreLangs.Contains(name)) _moreLangs.Add(name);
                LoadTable(strings, name);
                _strings = strings;
            }
        }

        /// <summary>
        /// The text of key in the current language; the key itself when no table has it.
        /// </summary>
        public static string Find(this string key)
        {
            if (key == null) return null;
            string text;
            return GetStrings().TryGetValue(key, out text) ? text : key;
        }

        /// <summary>
        /// Find(key) filled in with string.Format.
        /// </summary>
        public static string Find(string key, params object[] args)
        {
            return string.Format(Find(key), args);
        }

        private static Dictionary<string, string> GetStrings()
        {
            var strings = _strings;
            if (strings != null) return strings;
            lock (_lock)
            {
                if (_strings == null)
                {
                    strings = new Dictionary<string, string>();
                    LoadTable(strings, null);
                    _strings = strings;
                }
                return _strings;
            }
        }

        private static void LoadTable(Dictionary<string, string> strings, string name)
        {
            string prefix = name == null ? "" : name + ".";
            ReadFile(strings, prefix + GetCode(LANGUAGE_ENUM.ENGLISH) + ".txt");
            if (CurLang != LANGUAGE_ENUM.ENGLISH)
                ReadFile(strings, prefix + GetCode(CurLang) + ".txt");
        }

        private static void ReadFile(Dictionary<string, string> strings, string fileName)
        {
            string folder = Path.IsPathRooted(_folder) ? _folder : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, _folder);
            string path = Path.Combine(folder, fileName);
            if (!File.Exists(path)) return;

            foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
            {
                if (line.Length == 0 || line[0] == '#') continue;
                int index = line.IndexOf('=');
                if (index <= 0) continue;
                strings[line.Substring(0, index).Trim()] = line.Substring(index + 1).Replace("\\n", "\n");
            }
        }

        private static string GetCode(LANGUAGE_ENUM lang)
        {
            switch (lang)
            {
                case LANGUAGE_ENUM.JAPANESE: return "ja";
                case LANGUAGE_ENUM.VIETNAMESE: return "vi";
                case LANGUAGE_ENUM.CHINESE: return "zh";
                case LANGUAGE_ENUM.PORTUGUESE: return "pt";
                default: return "en";
            }
        }
    }
}
