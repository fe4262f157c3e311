using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DVDVideoSoft.AppFx;
using DVDVideoSoft.AppFxApi;
using DVDVideoSoft.Controls;
using DVDVideoSoft.DialogForms;
using DVDVideoSoft.DirectShow;
using DVDVideoSoft.PresetEditor;
using DVDVideoSoft.Resources;
using DVDVideoSoft.Utils;

namespace FreeVideoToApp
{
    public sealed partial class Main : DvsMain
    {
        private IAppExtender appExtender = new DummyExtender();
        // The items of the run under way; the converter reports finished items by their index here.
        private List<ConversionItem> convertingItems;
        private bool extenderCompleted = true;
        private int timeoutElapsed;
        private int timeoutLimit;
        // Category-name translations: null where Main's resources hold none.
        private readonly ResourceManager categoryTranslations = new ComponentResourceManager(typeof(Main));
        private readonly PropertyBag presetEditorProperties = new PropertyBag();
        private PresetCollection presetCollection;
        private int selectedIndex = -1;
        private bool themeInactive;
        private readonly PreviewPlayer previewPlayer = new PreviewPlayer();
        private bool showOfferScreen;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Main()
        {
            InitializeComponent();
            // The base constructor runs before this one, so appPersonalProfileDir already holds
            // the profile folder here.
            presetCollection = PresetCollection.Load(Path.Combine(appPersonalProfileDir, "Presets.xml"), typeof(Main).Assembly.GetManifestResourceStream("FreeVideoToApp.Presets.xml"));
            // Both handlers are added once per window; adding them again elsewhere would run each
            // one twice per event.
            GetConverter().OneItemCompleted += m_AVConv_OneItemCompleted;
            GetConverter().Worker.RunWorkerCompleted += m_worker_RunWorkerCompleted;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Main_Load(object sender, EventArgs e)
        {
            InitGUI();
            ReloadCategories();
            // Only a missing value (null) is replaced by the My Music folder; a stored empty
            // string is kept as it is.
            if (GetProvider().GetString(Defs.PN.LastOutputFolder) == null)
                GetProvider().Set(Defs.PN.LastOutputFolder, Environment.GetFolderPath(Environment.SpecialFolder.MyMusic));
            txtDir.Text = GetProvider().GetString(Defs.PN.LastOutputFolder);
            // The list is still empty at load, so Convert, Remove and Save start disabled.
            UpdateButtonsState();
            UpdateTitle();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Main_Shown(object sender, EventArgs e)
        {
            // splash stays null unless SetSplash was called; Shown is raised only the first time
            // the window appears, so this runs once.
            if (splash != null)
                splash.Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Main_Closed(object sender, EventArgs e)
        {
            // Stored as an index into cbxFormat's current items; -1 when nothing is selected.
            GetProvider().Set(Defs.PN.LastPresetIndex, cbxFormat.SelectedIndex);
            StopPlayback(sender, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddItemToList(string fileName)
        {
            foreach (ListViewItem row in lstFile.Items)
            {
                // Plain string equality: the same file written with other letter case or another
                // path form counts as a new row.
                if (row.Text == fileName)
                    throw new FileAdditionException(FileAdditionException.ErrorTypeEnum.AlreadyExist, fileName);
            }
            ConversionItem item = new ConversionItem(fileName);
            // A file with no audio track is refused, because the audio-track menu and the
            // conversion read SelectedAudioTrackIds[0].
            if (((ConversionInfo)item.Info).AudioTracks.Count == 0)
                throw new FileAdditionException(FileAdditionException.ErrorTypeEnum.NotMedia, fileName);
            // Every row must carry its ConversionItem in Tag, since GetConversionItems and
            // GetSelectedConversionItem cast Tag back.
            lstFile.Items.Add(new ListViewItem(fileName) { Tag = item });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<ConversionItem> GetConversionItems()
        {
            List<ConversionItem> items = new List<ConversionItem>();
            foreach (ListViewItem row in lstFile.Items)
                items.Add((ConversionItem)row.Tag);
            return items;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private ConversionItem GetSelectedConversionItem()
        {
            // selectedIndex must be -1 or a current row index; after rows are removed it has to be
            // refreshed before this runs.
            return selectedIndex == -1 ? null : (ConversionItem)lstFile.Items[selectedIndex].Tag;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateSelectedItemInfo()
        {
            ConversionItem item = GetSelectedConversionItem();
            lblName.Text = item == null ? "" : Path.GetFileName(item.FileName);
        }

        /// <summary>
        /// After the list changes: the controls that need files are enabled only while it has some.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateButtonsState()
        {
            btnConvert.Enabled = btnRemove.Enabled = btnSave.Enabled = lstFile.Items.Count > 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InvokeLater(MethodInvoker method)
        {
            // Queues the call on the UI thread and returns at once; the window handle must already
            // exist.
            BeginInvoke(method);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void NotifyItemsChanged()
        {
            appExtender.DoAction(Defs.ACT.ItemsChanged, this, null, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private IPresetEditor CreatePresetEditor()
        {
            return new PresetEditorForm();
        }

        /// <summary>
        /// Selects the preset's category, then the preset itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SelectPreset(Preset preset)
        {
            // The category goes first so that cbxFormat holds that category's presets before the
            // loop searches them.
            cbxOutputFormat.SelectedIndex = GetCategoryIndex(preset.Category);
            foreach (CustomListItem<CustomListItemRow> item in cbxFormat.Items)
            {
                if (item.Object == preset)
                    cbxFormat.SelectedItem = item;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnConvert_Click(object sender, EventArgs e)
        {
            // A copy of the rows at start: the indices the converter reports count within this
            // list, not within lstFile as it later changes.
            convertingItems = GetConversionItems();
            // Needs a selected format; with none, SelectedItem is null and this line throws.
            Preset preset = (cbxFormat.SelectedItem as CustomListItem<CustomListItemRow>).Object as Preset;
            // One progress step per item, e.g. 3 files give a maximum of 3.
            GetProgressDialog().Maximum = convertingItems.Count;
            GetProgressDialog().AddProcessString(new ProcessingString(ProcessingString.StringKind.InProgress));
            GetProgressDialog().Show();
            ChangeProgressState(UIProgressState.Normal);
            GetConverter().Convert(convertingItems, preset, txtDir.Text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnCancel_Click(object sender, EventArgs e)
        {
            GetConverter().Cancel();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnChange_Click(object sender, EventArgs e)
        {
            if (FolderBrowserDialog1.ShowDialog(this) != DialogResult.OK)
                return;
            txtDir.Text = FolderBrowserDialog1.SelectedPath;
            txtDir.Tag = true;
            // A folder picked in the dialog then goes through the same handling as one typed into
            // the box.
            tbxOutputFolder_Leave(sender, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void contextMenu1_Opening(object sender, CancelEventArgs e)
        {
            UpdateSelectedIndex();
            menuItem2.Text = previewPlayer.IsOpen ? CommonData.Stop : CommonData.Play;
            menuItem2.Enabled = previewPlayer.IsOpen || selectedIndex != -1;
            menuItem11.Enabled = selectedIndex != -1;
            // One item per audio track of the selected file, the one to convert checked.
            object tracks = GetDropDownItems(menuItem11);
            // Cleared first so the tracks of a previously selected file do not pile up.
            ClearToolStripItems(tracks);
            ConversionItem selected = GetSelectedConversionItem();
            ConversionInfo info = selected == null ? null : (ConversionInfo)selected.Info;
            for (int i = 0; info != null && i < info.AudioTracks.Count; i++)
            {
                // The label counts from 1 and the tag from 0: "Track 2" carries tag 1.
                ToolStripMenuItem track = (ToolStripMenuItem)AddToolStripItem(tracks, "Track " + (i + 1), null, new EventHandler(AudioTrackMenuItem_Click));
                SetToolStripItemTag(track, i);
                // Only the first selected track id is shown as checked.
                track.Checked = info.SelectedAudioTrackIds[0] == i;
            }
            // These follow lstFile.SelectedItems, not selectedIndex.
            menuItem3.Enabled = menuItem6.Enabled = menuItem7.Enabled = lstFile.SelectedItems.Count > 0;
            menuItem8.Enabled = previewPlayer.IsOpen;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void lstFile_MouseUp(object sender, MouseEventArgs e)
        {
            UpdateSelectedIndex();
        }

        /// <summary>
        /// Stops the preview when one is open, else opens the selected file in the preview player.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PlayMenuItem_Click(object sender, EventArgs e)
        {
            // The same command stops an open preview and starts a closed one.
            if (previewPlayer.IsOpen)
            {
                StopPlayback(sender, e);
                return;
            }
            ConversionItem item = GetSelectedConversionItem();
            if (item == null)
                return;
            previewPlayer.Open(item.FileName);
            Timer2.Start();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnTool1_Click(object sender, EventArgs e)
        {
            // Works by code even though the designer turns MaximizeBox off for this fixed dialog.
            WindowState = WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnTool2_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnTool4_Click(object sender, EventArgs e)
        {
            // Closing raises Closed, so Main_Closed stores the preset index and stops playback.
            Close();
        }
    }
}
