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
        private IAppExtender igZJ0T9Qku = new DummyExtender();
        // The items of the run under way; the converter reports finished items by their index here.
        private List<ConversionItem> B7jJHuB7jh;
        private bool KBKJDKmGOT = true;
        private int TX2JToxZwB;
        private int q;
        // Category-name translations: null where Main's resources hold none.
        private readonly ResourceManager n = new ComponentResourceManager(typeof(Main));
        private readonly PropertyBag p = new PropertyBag();
        private PresetCollection YQrJYRsDHa;
        private int lXaJfkK5iX = -1;
        private bool uoGJNX8j1e;
        private readonly PreviewPlayer utiJibh7Nr = new PreviewPlayer();
        private bool showOfferScreen;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Main()
        {
            InitializeComponent();
            YQrJYRsDHa = PresetCollection.Load(Path.Combine(appPersonalProfileDir, "Presets.xml"), typeof(Main).Assembly.GetManifestResourceStream("FreeVideoToApp.Presets.xml"));
            GetConverter().OneItemCompleted += m_AVConv_OneItemCompleted;
            GetConverter().Worker.RunWorkerCompleted += m_worker_RunWorkerCompleted;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Main_Load(object sender, EventArgs e)
        {
            InitGUI();
            ReloadCategories();
            if (GetProvider().GetString(Defs.PN.LastOutputFolder) == null)
                GetProvider().Set(Defs.PN.LastOutputFolder, Environment.GetFolderPath(Environment.SpecialFolder.MyMusic));
            txtDir.Text = GetProvider().GetString(Defs.PN.LastOutputFolder);
            njEJeZKRmc();
            UpdateTitle();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Main_Shown(object sender, EventArgs e)
        {
            if (splash != null)
                splash.Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Main_Closed(object sender, EventArgs e)
        {
            GetProvider().Set(Defs.PN.LastPresetIndex, cbxFormat.SelectedIndex);
            StopPlayback(sender, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddItemToList(string fileName)
        {
            foreach (ListViewItem row in lstFile.Items)
            {
                if (row.Text == fileName)
                    throw new FileAdditionException(FileAdditionException.ErrorTypeEnum.AlreadyExist, fileName);
            }
            ConversionItem item = new ConversionItem(fileName);
            if (((ConversionInfo)item.Info).AudioTracks.Count == 0)
                throw new FileAdditionException(FileAdditionException.ErrorTypeEnum.NotMedia, fileName);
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
            return lXaJfkK5iX == -1 ? null : (ConversionItem)lstFile.Items[lXaJfkK5iX].Tag;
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
        private void njEJeZKRmc()
        {
            btnConvert.Enabled = btnRemove.Enabled = btnSave.Enabled = lstFile.Items.Count > 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Shg6iNYyFYH1C3DoUc(MethodInvoker method)
        {
            BeginInvoke(method);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ag()
        {
            igZJ0T9Qku.DoAction(Defs.ACT.ItemsChanged, this, null, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private IPresetEditor e0x4GtnfS()
        {
            return new PresetEditorForm();
        }

        /// <summary>
        /// Selects the preset's category, then the preset itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ai(Preset preset)
        {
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
            B7jJHuB7jh = GetConversionItems();
            Preset preset = (cbxFormat.SelectedItem as CustomListItem<CustomListItemRow>).Object as Preset;
            GetProgressDialog().Maximum = B7jJHuB7jh.Count;
            GetProgressDialog().AddProcessString(new ProcessingString(ProcessingString.StringKind.InProgress));
            GetProgressDialog().Show();
            ChangeProgressState(UIProgressState.Normal);
            GetConverter().Convert(B7jJHuB7jh, preset, txtDir.Text);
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
            tbxOutputFolder_Leave(sender, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void contextMenu1_Opening(object sender, CancelEventArgs e)
        {
            UpdateSelectedIndex();
            menuItem2.Text = utiJibh7Nr.IsOpen ? CommonData.Stop : CommonData.Play;
            menuItem2.Enabled = utiJibh7Nr.IsOpen || lXaJfkK5iX != -1;
            menuItem11.Enabled = lXaJfkK5iX != -1;
            // One item per audio track of the selected file, the one to convert checked.
            object tracks = GetDropDownItems(menuItem11);
            ClearToolStripItems(tracks);
            ConversionItem selected = GetSelectedConversionItem();
            ConversionInfo info = selected == null ? null : (ConversionInfo)selected.Info;
            for (int i = 0; info != null && i < info.AudioTracks.Count; i++)
            {
                ToolStripMenuItem track = (ToolStripMenuItem)AddToolStripItem(tracks, "Track " + (i + 1), null, new EventHandler(AudioTrackMenuItem_Click));
                SetToolStripItemTag(track, i);
                track.Checked = info.SelectedAudioTrackIds[0] == i;
            }
            menuItem3.Enabled = menuItem6.Enabled = menuItem7.Enabled = lstFile.SelectedItems.Count > 0;
            menuItem8.Enabled = utiJibh7Nr.IsOpen;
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
            if (utiJibh7Nr.IsOpen)
            {
                StopPlayback(sender, e);
                return;
            }
            ConversionItem item = GetSelectedConversionItem();
            if (item == null)
                return;
            utiJibh7Nr.Open(item.FileName);
            Timer2.Start();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnTool1_Click(object sender, EventArgs e)
        {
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
            Close();
        }
    }
}
