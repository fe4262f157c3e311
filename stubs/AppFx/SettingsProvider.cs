// Stand-in for the framework's settings provider: name=value lines in a file of the profile folder.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DVDVideoSoft.AppFxApi;

namespace DVDVideoSoft.AppFx
{
    public class SettingsProvider
    {
        private readonly string fileName;
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public SettingsProvider(string fileName)
        {
            this.fileName = fileName;
            if (!File.Exists(fileName))
                return;
            foreach (string line in File.ReadAllLines(fileName))
            {
                int separator = line.IndexOf('=');
                if (separator > 0)
                    values[line.Substring(0, separator)] = line.Substring(separator + 1);
            }
        }

        public int Get(Defs.PN name, int defaultValue)
        {
            return int.TryParse(GetString(name), out int value) ? value : defaultValue;
        }

        /// <summary>Null where the setting was never stored.</summary>
        public string GetString(Defs.PN name)
        {
            return values.TryGetValue(name.ToString(), out string value) ? value : null;
        }

        public void Set(Defs.PN name, object value)
        {
            values[name.ToString()] = value.ToString();
            File.WriteAllLines(fileName, values.Select(pair => pair.Key + "=" + pair.Value));
        }
    }
}
