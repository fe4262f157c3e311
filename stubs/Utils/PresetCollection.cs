// Stand-in for the framework's preset collection: the user's copy in the profile folder, else the
// shipped defaults, kept as XML.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace DVDVideoSoft.Utils
{
    public class PresetCollection
    {
        private static readonly XmlSerializer serializer = new XmlSerializer(typeof(PresetCollection));

        public string DefaultCategory { get; set; }
        public List<Preset> Presets { get; set; } = new List<Preset>();
        /// <summary>Where Save writes; the user's copy.</summary>
        [XmlIgnore]
        public string FileName { get; set; }

        /// <summary>The categories in the order their first preset appears.</summary>
        [XmlIgnore]
        public IList<string> Categories
        {
            get { return Presets.Select(p => p.Category).Distinct().ToList(); }
        }

        public static PresetCollection Load(string fileName, Stream defaults)
        {
            using (Stream stream = File.Exists(fileName) ? File.OpenRead(fileName) : defaults)
            {
                PresetCollection presets = (PresetCollection)serializer.Deserialize(stream);
                presets.FileName = fileName;
                return presets;
            }
        }

        public void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FileName));
            using (Stream stream = File.Create(FileName))
                serializer.Serialize(stream, this);
        }

        /// <summary>A deep copy, so that an editor can change it and be cancelled.</summary>
        public PresetCollection Clone()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                serializer.Serialize(stream, this);
                stream.Position = 0;
                PresetCollection copy = (PresetCollection)serializer.Deserialize(stream);
                copy.FileName = FileName;
                return copy;
            }
        }
    }
}
