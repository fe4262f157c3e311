// Stand-in for the framework's conversion item: a file of the list and its audio tracks, read with
// ffprobe.
using System.Collections.Generic;
using DVDVideoSoft.Utils;

namespace DVDVideoSoft.AppFxApi
{
    public class ConversionItem
    {
        public ConversionItem(string fileName)
        {
            FileName = fileName;
            Info = new ConversionInfo(fileName);
        }

        public string FileName { get; }
        public object Info { get; }
    }

    public class ConversionInfo
    {
        public ConversionInfo(string fileName)
        {
            string streams = Functions.Run("ffprobe", "-v error -select_streams a -show_entries stream=index -of csv=p=0 \"" + fileName + "\"", out int exitCode);
            if (exitCode == 0)
                AudioTracks.AddRange(streams.Split(new[] { '\n' }, System.StringSplitOptions.RemoveEmptyEntries));
        }

        /// <summary>The stream index of each audio track; empty when the file is not media.</summary>
        public List<string> AudioTracks { get; } = new List<string>();

        /// <summary>The audio track to convert, counted among the audio tracks.</summary>
        public int[] SelectedAudioTrackIds { get; } = { 0 };
    }
}
