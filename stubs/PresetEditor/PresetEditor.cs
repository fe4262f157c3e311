// Stand-in for the framework's preset editor plug-in: one dialog that edits a preset in a copy of the collection.
using System.Drawing;
using System.Windows.Forms;
using DVDVideoSoft.AppFxApi;
using DVDVideoSoft.AVConverter;
using DVDVideoSoft.Utils;

namespace DVDVideoSoft.PresetEditor
{
    /// <summary>
    /// Declares the editor contract and a fixed-layout dialog that implements it. Init keeps the
    /// given collection and a clone. ShowModal fills the boxes from the preset and from the
    /// capability's value lists. On OK it writes the boxes into the clone's preset at the same
    /// index, or appends a new preset in the default category. GetPresetCollection answers the
    /// clone, so the collection passed to Init is not changed.
    /// </summary>
    public interface IPresetEditor
    {
        string Capability_PN { get; }
        string AppExtender_PN { get; }
        void Init(PresetCollection presets);
        PresetCollection GetPresetCollection();
        bool ShowModal(IWin32Window owner, PropertyBag properties, Preset preset, out Preset result);
    }

    public class PresetEditorForm : Form, IPresetEditor
    {
        private PresetCollection original;
        private PresetCollection copy;

        public PresetEditorForm()
        {
            Text = "Edit preset";
            ClientSize = new Size(360, 220);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;

            NameBox = new TextBox();
            DescriptionBox = new TextBox();
            BitrateBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            SampleRateBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            ChannelsBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            AddRow(0, "Name:", NameBox);
            AddRow(1, "Description:", DescriptionBox);
            AddRow(2, "Bitrate (kbit/s):", BitrateBox);
            AddRow(3, "Sample rate (Hz):", SampleRateBox);
            AddRow(4, "Channels:", ChannelsBox);

            Button okButton = new Button { Text = "OK", Bounds = new Rectangle(180, 184, 80, 26), DialogResult = DialogResult.OK };
            Button cancelButton = new Button { Text = "Cancel", Bounds = new Rectangle(270, 184, 80, 26), DialogResult = DialogResult.Cancel };
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        public TextBox NameBox { get; }
        public TextBox DescriptionBox { get; }
        public ComboBox BitrateBox { get; }
        public ComboBox SampleRateBox { get; }
        public ComboBox ChannelsBox { get; }

        public string Capability_PN
        {
            get { return "PresetEditor.Capability"; }
        }

        public string AppExtender_PN
        {
            get { return "PresetEditor.AppExtender"; }
        }

        /// <summary>Keeps the collection and a working copy that the dialog edits.</summary>
        public void Init(PresetCollection presets)
        {
            original = presets;
            copy = presets.Clone();
        }

        public PresetCollection GetPresetCollection()
        {
            return copy;
        }

        public bool ShowModal(IWin32Window owner, PropertyBag properties, Preset preset, out Preset result)
        {
            Capability capability = properties[Capability_PN] as Capability ?? new Capability();
            int index = original.Presets.IndexOf(preset);
            Preset target = index >= 0 ? copy.Presets[index] : null;

            NameBox.Text = preset.Name;
            DescriptionBox.Text = preset.Description;
            Fill(BitrateBox, capability.Bitrates, preset.Bitrate);
            Fill(SampleRateBox, capability.SampleRates, preset.SampleRate);
            Fill(ChannelsBox, capability.Channels, preset.Channels);

            if (ShowDialog(owner) != DialogResult.OK)
            {
                result = null;
                return false;
            }

            if (target == null)
            {
                target = new Preset { Category = copy.DefaultCategory };
                copy.Presets.Add(target);
            }
            target.Name = NameBox.Text;
            target.Description = DescriptionBox.Text;
            target.Bitrate = (int)BitrateBox.SelectedItem;
            target.SampleRate = (int)SampleRateBox.SelectedItem;
            target.Channels = (int)ChannelsBox.SelectedItem;
            result = target;
            return true;
        }

        private void AddRow(int row, string caption, Control box)
        {
            int y = 12 + row * 32;
            Controls.Add(new Label { Text = caption, Bounds = new Rectangle(10, y + 3, 110, 20) });
            box.Bounds = new Rectangle(125, y, 225, 24);
            Controls.Add(box);
        }

        /// <summary>Lists the values, with the current one added when missing, and selects the current one.</summary>
        private static void Fill(ComboBox box, int[] values, int current)
        {
            box.Items.Clear();
            foreach (int value in values)
                box.Items.Add(value);
            if (!box.Items.Contains(current))
                box.Items.Add(current);
            box.SelectedItem = current;
        }
    }
}
