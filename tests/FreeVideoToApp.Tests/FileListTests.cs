/*
 * Checks the main window's file list: which added paths are accepted, how moving, removing and
 * clearing change the rows, and saving and reloading a list file. Rows gives each row's text, or
 * "mismatch" when the ConversionItem in the row's Tag names another file. So each comparison also
 * checks that every row keeps its own item.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DVDVideoSoft.AppFxApi;
using Xunit;

namespace FreeVideoToApp.Tests
{
    public class FileListTests : IDisposable
    {
        private readonly Main main;
        private readonly ListView list;

        public FileListTests()
        {
            Ui.NewProfile();
            main = Ui.Show();
            list = Ui.Get<ListView>(main, "lstFile");
        }

        public void Dispose()
        {
            main.Close();
        }

        private string[] Rows()
        {
            return list.Items.Cast<ListViewItem>().Select(row => ((ConversionItem)row.Tag).FileName == row.Text ? row.Text : "mismatch").ToArray();
        }

        [Fact]
        public void DropAddsMediaAndRefusesDuplicatesAndNonMedia()
        {
            string a = Ui.Video("drop-a.mp4"), b = Ui.Video("drop-b.mkv");
            string text = Path.Combine(Ui.Media, "notes.txt");
            File.WriteAllText(text, "not a video");
            Ui.Drop(main, a, b, text);

            Assert.Equal(new[] { a, b }, Rows());
            Assert.True(Ui.Get<Button>(main, "btnConvert").Enabled);
            string fake = Path.Combine(Ui.Media, "fake.avi");
            File.WriteAllText(fake, "not a video");
            string bare = Path.Combine(Ui.Media, "drop-bare");
            File.Copy(a, bare, true);
            string c = Ui.Video("drop-c.mp4");
            // This second batch holds a duplicate of a, a non-video with a video extension, a
            // video copy with no extension, the media folder and one new video. Only c is expected
            // to be added.
            Ui.Drop(main, a, fake, bare, Ui.Media, c);
            Assert.Equal(new[] { a, b, c }, Rows());
        }

        [Fact]
        public void MoveRemoveAndClearKeepEachRowsItem()
        {
            string a = Ui.Video("move-a.mp4"), b = Ui.Video("move-b.mp4"), c = Ui.Video("move-c.mp4");
            Ui.Drop(main, a, b, c);

            list.Items[2].Selected = true;
            Ui.Call(main, "btnMoveUp_Click", main, EventArgs.Empty);
            Assert.Equal(new[] { a, c, b }, Rows());
            // Starting from a, b, c with c selected, the first move gives a, c, b and the second
            // c, a, b. The third move, on the top row, changes nothing.
            Ui.Call(main, "btnMoveUp_Click", main, EventArgs.Empty);
            Ui.Call(main, "btnMoveUp_Click", main, EventArgs.Empty);
            Assert.Equal(new[] { c, a, b }, Rows());
            // The selection stayed on c, so moving down gives a, c, b again.
            Ui.Call(main, "btnMoveDown_Click", main, EventArgs.Empty);
            Assert.Equal(new[] { a, c, b }, Rows());
            // b, the bottom row, joins the selection, and moving down then leaves the order as it
            // was.
            list.Items[2].Selected = true;
            Ui.Call(main, "btnMoveDown_Click", main, EventArgs.Empty);
            Assert.Equal(new[] { a, c, b }, Rows());

            // Clearing first makes rows 1 and 2, c and b, the only ones deleted.
            list.SelectedItems.Clear();
            list.Items[1].Selected = true;
            list.Items[2].Selected = true;
            Ui.Call(main, "DeleteSelectedItems", main, EventArgs.Empty);
            Assert.Equal(new[] { a }, Rows());
            Ui.Call(main, "ClearList_Click", main, EventArgs.Empty);
            Assert.Empty(list.Items);
            Assert.False(Ui.Get<Button>(main, "btnRemove").Enabled);
        }

        [Fact]
        public void SavedListLoadsBackUpToTheFirstEmptyLine()
        {
            string a = Ui.Video("list-a.mp4"), b = Ui.Video("list-b.mp4");
            Ui.Drop(main, a, b);
            string saved = Path.Combine(Ui.Media, "list.txt");
            Ui.AnswerFileDialog(saved);
            Ui.Call(main, "miFileWriteListToFile_Click", main, EventArgs.Empty);
            Assert.Equal(new[] { a, b }, File.ReadAllLines(saved));

            string c = Ui.Video("list-c.mp4");
            // The file now holds b, a, an empty line, then c. Loading stops at the empty line and
            // replaces the earlier rows with b, a.
            File.WriteAllText(saved, b + "\r\n" + a + "\r\n\r\n" + c + "\r\n");
            Ui.AnswerFileDialog(saved);
            Ui.Call(main, "miFileReadListFromFile_Click", main, EventArgs.Empty);
            Assert.Equal(new[] { b, a }, Rows());
            Assert.True(Ui.Get<Button>(main, "btnConvert").Enabled);
        }
    }
}
