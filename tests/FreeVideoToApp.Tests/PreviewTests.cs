using System;
using System.Windows.Forms;
using DVDVideoSoft.AppFxApi;
using DVDVideoSoft.DirectShow;
using Xunit;

namespace FreeVideoToApp.Tests
{
    public class PreviewTests
    {
        public PreviewTests()
        {
            Ui.NewProfile();
        }

        [Fact]
        public void PlayOpensTheSelectedFileAndRemovingItClosesThePlayer()
        {
            Main main = Ui.Show();
            string video = Ui.Video("preview.mp4");
            Ui.Drop(main, video);
            ListView list = Ui.Get<ListView>(main, "lstFile");
            list.Items[0].Selected = true;
            Ui.Call(main, "lstFile_MouseUp", list, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            ConversionInfo info = (ConversionInfo)((ConversionItem)list.Items[0].Tag).Info;
            info.SelectedAudioTrackIds[0] = 1;
            ToolStripMenuItem trackItem = Ui.Get<ToolStripMenuItem>(main, "menuItem11");
            Ui.Call(main, "AudioTrackMenuItem_Click", trackItem, EventArgs.Empty);
            Assert.Equal(0, info.SelectedAudioTrackIds[0]);
            Assert.True(trackItem.Checked);

            Ui.Call(main, "PlayMenuItem_Click", main, EventArgs.Empty);
            PreviewPlayer player = Ui.Get<PreviewPlayer>(main, "utiJibh7Nr");
            Assert.Equal(video, player.FileName);
            Assert.True(Ui.Get<Timer>(main, "Timer2").Enabled);
            Ui.Call(main, "DeleteSelectedItems", main, EventArgs.Empty);
            Assert.False(player.IsOpen);
            Assert.Empty(list.Items);

            Ui.Call(main, "btnTool4_Click", main, EventArgs.Empty);
            Assert.True(main.IsDisposed);
        }
    }
}
