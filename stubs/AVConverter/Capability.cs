// Stand-in for the converter's capability: the MP3 settings that ffmpeg's encoder takes.
namespace DVDVideoSoft.AVConverter
{
    public class Capability
    {
        public int[] Bitrates = { 64, 96, 128, 160, 192, 224, 256, 320 };
        public int[] SampleRates = { 22050, 32000, 44100, 48000 };
        public int[] Channels = { 1, 2 };
    }
}
