/*
 * Drives the main window through its convert and cancel handlers and checks each finished run: the
 * MP3s through ffprobe, the converter's error list, the progress dialog's rows and mode, the
 * chosen audio track, closing after a run with the shutdown setting, and cancelling. The
 * constructor sets the output box to a new folder and records the worker's RunWorkerCompleted args
 * in completed, which Convert and the cancel test wait for.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DVDVideoSoft.AppFx;
using DVDVideoSoft.AppFxApi;
using DVDVideoSoft.DialogForms;
using DVDVideoSoft.Controls;
using DVDVideoSoft.Utils;
using Xunit;

namespace FreeVideoToApp.Tests
{
    public class ConvertTests : IDisposable
    {
        private readonly Main main;
        /// <summary>
        /// The GUID gives each test its own empty folder, so the file checks see only this run's
        /// output.
        /// </summary>
        private readonly string output = Path.Combine(Ui.Media, "mp3-" + Guid.NewGuid().ToString("N"));
        private RunWorkerCompletedEventArgs completed;

        public ConvertTests()
        {
            Ui.NewProfile();
            main = Ui.Show();
            Ui.Get<TextBox>(main, "txtDir").Text = output;
            main.GetConverter().Worker.RunWorkerCompleted += (sender, e) => completed = e;
        }

        public void Dispose()
        {
            main.Close();
        }

        private string[] Rows()
        {
            return main.GetProgressDialog().ProcessStrings.Select(row => row.Text).ToArray();
        }

        private void Convert()
        {
            Ui.Call(main, "btnConvert_Click", main, EventArgs.Empty);
            Ui.Pump(() => completed != null);
            // Fails the test when the run had not completed by the end of the wait.
            Assert.NotNull(completed);
        }

        [Fact]
        public void TwoVideosBecomeMp3FilesOfThePresetsBitrate()
        {
            Ui.Drop(main, Ui.Video("convert-a.mp4"), Ui.Video("convert-b.mkv"));
            // The third preset, which the probe below expects to give MP3 at 128000 bit/s.
            Ui.Get<DoubleCombo>(main, "cbxFormat").SelectedIndex = 2;
            Convert();

            Assert.All(main.GetConverter().ErrorInfos, Assert.Null);
            foreach (string name in new[] { "convert-a.mp3", "convert-b.mp3" })
                Assert.Equal("mp3,128000", Functions.Run("ffprobe", "-v error -select_streams a:0 -show_entries stream=codec_name,bit_rate -of csv=p=0 \"" + Path.Combine(output, name) + "\"", out _).Trim());
            Assert.Equal(new ProcessingString(ProcessingString.StringKind.Success).Text, Rows().Last());
            Assert.Equal(ProgressDisplayMode.Completed, main.GetProgressDialog().DisplayMode);
            Assert.Equal(UIProgressState.NoProgress, main.ProgressState);
        }

        [Fact]
        public void TheAudioTrackChosenInTheMenuIsConverted()
        {
            string video = Path.Combine(Ui.Media, "convert-tracks.mkv");
            // Two tracks, a 1-second sine and then a 3-second one, so the output's length shows
            // which track was used.
            Functions.Run("ffmpeg", "-nostdin -v error -y -f lavfi -i sine=duration=1 -f lavfi -i sine=duration=3 -map 0 -map 1 \"" + video + "\"", out _);
            Ui.Drop(main, video);
            Ui.Get<ListView>(main, "lstFile").Items[0].Selected = true;
            Ui.Call(main, "contextMenu1_Opening", main, new CancelEventArgs());
            ToolStripMenuItem audioTrack = Ui.Get<ToolStripMenuItem>(main, "menuItem11");
            audioTrack.PerformClick();
            audioTrack.DropDownItems[1].PerformClick();
            Convert();

            Assert.StartsWith("3.", Functions.Run("ffprobe", "-v error -show_entries format=duration -of csv=p=0 \"" + Path.Combine(output, "convert-tracks.mp3") + "\"", out _));
        }

        [Fact]
        public void AMissingInputCountsAsAnErrorAndShowsTheSpecificErrorText()
        {
            string video = Ui.Video("convert-gone.mp4");
            Ui.Drop(main, video);
            // Deleted once listed, so the file is in the list but fails at conversion.
            File.Delete(video);
            Convert();

            // Single requires exactly one error info, and NotNull requires that it carries an
            // error.
            Assert.NotNull(main.GetConverter().ErrorInfos.Single());
            Assert.EndsWith((string)main.GetTextResource(ResourceKey.InterruptedBySpecificError), Rows().Last());
        }

        [Fact]
        public void WithTheShutDownSettingTheWindowClosesAfterTheRun()
        {
            Ui.Drop(main, Ui.Video("convert-shutdown.mp4"));
            // Functions.Shutdown here only logs, so the test can see only that the window closes.
            main.GetProvider().Set(Defs.PN.ShutDown, 1);
            Convert();

            Ui.Pump(() => main.IsDisposed, 10);
            Assert.True(main.IsDisposed);
            Assert.Empty(Rows());
        }

        [Fact]
        public void CancelStopsTheRunAndHidesTheDialog()
        {
            Ui.Drop(main, Ui.Video("cancel-a.mp4", 20), Ui.Video("cancel-b.mp4", 20));
            Ui.Call(main, "btnConvert_Click", main, EventArgs.Empty);
            // Cancel follows Convert with no wait, so it lands while the run is going, and
            // cancel-b.mp3 must then never be written.
            Ui.Call(main, "btnCancel_Click", main, EventArgs.Empty);
            Ui.Pump(() => completed != null);

            Assert.True(completed.Cancelled);
            Assert.False(main.GetProgressDialog().Visible);
            Assert.False(File.Exists(Path.Combine(output, "cancel-b.mp3")));
        }
    }
}
