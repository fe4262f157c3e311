/*
 * Checks the output-folder box when typing in it and leaving it. An absolute folder is created and
 * stored in the provider and the registry. A relative entry is put back to the previous text. A
 * new main window then shows the stored folder.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DVDVideoSoft.AppFx;
using DVDVideoSoft.AppFxApi;
using Microsoft.Win32;
using Xunit;

namespace FreeVideoToApp.Tests
{
    public class OutputFolderTests
    {
        public OutputFolderTests()
        {
            Ui.NewProfile();
        }

        private static void Type(Main main, string text)
        {
            TextBox box = Ui.Get<TextBox>(main, "txtDir");
            box.Text = text;
            // KeyDown comes before Leave, the order in which typing and then leaving raise them.
            Ui.Call(main, "TextBox_KeyDown", box, new KeyEventArgs(Keys.A));
            Ui.Call(main, "tbxOutputFolder_Leave", box, EventArgs.Empty);
        }

        [Fact]
        public void LeavingTheBoxStoresAnAbsoluteFolderAndPutsBackARelativeOne()
        {
            Main main = Ui.Show();
            TextBox box = Ui.Get<TextBox>(main, "txtDir");
            string before = box.Text;
            Type(main, "relative/folder");
            // The relative path is refused: the box and the stored setting both keep the earlier
            // folder.
            Assert.Equal(before, box.Text);
            Assert.Equal(before, main.GetProvider().GetString(Defs.PN.LastOutputFolder));

            Type(main, Path.Combine(Ui.Media, "out-" + Guid.NewGuid().ToString("N")));
            string stored = box.Text;
            Assert.True(Directory.Exists(stored));
            Assert.Equal(stored, main.GetProvider().GetString(Defs.PN.LastOutputFolder));
            Assert.Equal(stored, Ui.Get<RegistryKey>(main, "registry").GetValue(Defs.PN.LastOutputFolder.ToString()));
            main.Close();

            Main next = Ui.Show();
            Assert.Equal(stored, Ui.Get<TextBox>(next, "txtDir").Text);
            next.Close();
        }
    }
}
