// Stand-in for the framework's converter: each item's audio track through ffmpeg to an MP3 file
// of the output folder, on a BackgroundWorker.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using DVDVideoSoft.AppFxApi;
using DVDVideoSoft.Utils;

namespace DVDVideoSoft.AVConverter
{
    public class AudioConverter
    {
        private IList<ConversionItem> items;
        private Preset preset;
        private string outputFolder;
        private Process ffmpeg;

        public AudioConverter()
        {
            Worker.WorkerSupportsCancellation = true;
            Worker.DoWork += Worker_DoWork;
        }

        public BackgroundWorker Worker { get; } = new BackgroundWorker();

        /// <summary>One entry per item of the last run, null where it succeeded.</summary>
        public List<BasicErrorInfo> ErrorInfos { get; } = new List<BasicErrorInfo>();

        /// <summary>Raised on the worker's thread with the index of each finished item.</summary>
        public event EventHandler<EventArgs<int>> OneItemCompleted;

        public Capability GetCapability()
        {
            return new Capability();
        }

        public void Convert(IList<ConversionItem> items, Preset preset, string outputFolder)
        {
            this.items = items;
            this.preset = preset;
            this.outputFolder = outputFolder;
            ErrorInfos.Clear();
            Worker.RunWorkerAsync();
        }

        public void Cancel()
        {
            Worker.CancelAsync();
            lock (this)
            {
                if (ffmpeg != null && !ffmpeg.HasExited)
                    ffmpeg.Kill();
            }
        }

        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            Directory.CreateDirectory(outputFolder);
            for (int i = 0; i < items.Count && !Worker.CancellationPending; i++)
            {
                ErrorInfos.Add(ConvertItem(items[i]));
                if (Worker.CancellationPending)
                    break;
                OneItemCompleted?.Invoke(this, new EventArgs<int>(i));
            }
            e.Cancel = Worker.CancellationPending;
        }

        private BasicErrorInfo ConvertItem(ConversionItem item)
        {
            string output = Path.Combine(outputFolder, Path.GetFileNameWithoutExtension(item.FileName) + ".mp3");
            int track = ((ConversionInfo)item.Info).SelectedAudioTrackIds[0];
            string arguments = string.Format("-nostdin -v error -y -i \"{0}\" -map 0:a:{1} -vn -c:a libmp3lame -b:a {2}k -ar {3} -ac {4} \"{5}\"",
                item.FileName, track, preset.Bitrate, preset.SampleRate, preset.Channels, output);
            lock (this)
                ffmpeg = Functions.Start("ffmpeg", arguments);
            ffmpeg.StandardOutput.ReadToEnd();
            ffmpeg.WaitForExit();
            int exitCode = ffmpeg.ExitCode;
            lock (this)
            {
                ffmpeg.Dispose();
                ffmpeg = null;
            }
            if (exitCode == 0)
                return null;
            Log.Error("ffmpeg " + arguments + " exited with " + exitCode);
            return new BasicErrorInfo(item.FileName + ": ffmpeg exited with " + exitCode);
        }
    }
}
