/*
 * Checks preview playback. With the listed video selected, Play opens it in the preview player and
 * enables Timer2. Deleting the row closes the player and empties the list, and btnTool4_Click
 * disposes the main window.
 */
using System;
using System.Windows.Forms;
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
            // A left single-click MouseUp follows the selection, as a user's click would, before
            // Play is used.
            Ui.Call(main, "lstFile_MouseUp", list, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));

            Ui.Call(main, "PlayMenuItem_Click", main, EventArgs.Empty);
            PreviewPlayer player = Ui.Get<PreviewPlayer>(main, "previewPlayer");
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
