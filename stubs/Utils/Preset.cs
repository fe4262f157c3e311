// Stand-in for the framework's output preset: one MP3 setting of the presets file.
namespace DVDVideoSoft.Utils
{
    public class Preset
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string Category { get; set; }
        /// <summary>Audio bitrate in kbit/s.</summary>
        public int Bitrate { get; set; } = 192;
        public int SampleRate { get; set; } = 44100;
        public int Channels { get; set; } = 2;
    }
}
