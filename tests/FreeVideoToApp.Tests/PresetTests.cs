/*
 * Checks the category and preset choosers and the preset editor; Chosen reads the Preset behind
 * the selected preset item. One test picks the second category and its second preset, and expects
 * both again at the next start. The other cancels an edit and expects no Presets.xml in the
 * profile and the chosen name unchanged. It then accepts an edit and expects the chosen preset,
 * the saved file and the next start's list to show it.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DVDVideoSoft.Controls;
using DVDVideoSoft.PresetEditor;
using DVDVideoSoft.Utils;
using Xunit;

namespace FreeVideoToApp.Tests
{
    public class PresetTests
    {
        public PresetTests()
        {
            Ui.NewProfile();
        }

        private static Preset Chosen(Main main)
        {
            return (Preset)((CustomListItem<CustomListItemRow>)Ui.Get<DoubleCombo>(main, "cbxFormat").SelectedItem).Object;
        }

        [Fact]
        public void ACategoryShowsItsPresetsAndTheChoiceIsKeptForTheNextStart()
        {
            Main main = Ui.Show();
            Ui.Get<ComboBox>(main, "cbxOutputFormat").SelectedIndex = 1;
            DoubleCombo presets = Ui.Get<DoubleCombo>(main, "cbxFormat");
            // The second category lists just its two mono presets, in this order.
            Assert.Equal(new[] { "MP3 Mono 96 kbps", "MP3 Mono 64 kbps" }, presets.Items.Cast<CustomListItem<CustomListItemRow>>().Select(item => item.Row.Line1));
            presets.SelectedIndex = 1;
            main.Close();

            Main next = Ui.Show();
            Assert.Equal(1, Ui.Get<ComboBox>(next, "cbxOutputFormat").SelectedIndex);
            Assert.Equal("MP3 Mono 64 kbps", Chosen(next).Name);
            next.Close();
        }

        [Fact]
        public void AnEditedPresetIsSavedAndChosenWhileCancelChangesNothing()
        {
            Main main = Ui.Show();
            Ui.Get<DoubleCombo>(main, "cbxFormat").SelectedIndex = 1;
            string saved = Path.Combine(Ui.Get<string>(main, "appPersonalProfileDir"), "Presets.xml");
            Ui.WhenShown<PresetEditorForm>(editor =>
            {
                editor.NameBox.Text = "Cancelled";
                ((Button)editor.CancelButton).PerformClick();
            });
            Ui.Call(main, "btnSetting_Click", main, EventArgs.Empty);
            // Cancel saves nothing: the profile still has no Presets.xml.
            Assert.False(File.Exists(saved));
            // Index 1 of the first category, still unchanged.
            Assert.Equal("MP3 192 kbps", Chosen(main).Name);

            Ui.WhenShown<PresetEditorForm>(editor =>
            {
                editor.NameBox.Text = "Edited";
                editor.BitrateBox.SelectedItem = 160;
                ((Button)editor.AcceptButton).PerformClick();
            });
            Ui.Call(main, "btnSetting_Click", main, EventArgs.Empty);
            Assert.Equal("Edited", Chosen(main).Name);
            Assert.Equal(160, Chosen(main).Bitrate);
            // Save writes the collection with XmlSerializer, so the new name appears as a Name
            // element.
            Assert.Contains("<Name>Edited</Name>", File.ReadAllText(saved));
            main.Close();

            Main next = Ui.Show();
            Assert.Contains(Ui.Get<DoubleCombo>(next, "cbxFormat").Items.Cast<CustomListItem<CustomListItemRow>>(), item => item.Row.Line1 == "Edited");
            next.Close();
        }
    }
}
