using System;
using System.Windows.Forms;
using System.Text;
using System.IO;
using System.Runtime.CompilerServices;
using DVDVideoSoft;
using DVDVideoSoft.AppFxApi;
using DVDVideoSoft.AV;
using DVDVideoSoft.AppFx;
using DVDVideoSoft.Utils;
using DVDVideoSoft.DialogForms;
using DVDVideoSoft.Controls;
using DVDVideoSoft.PresetEditor;
using System.Drawing.Drawing2D;


namespace FreeVideoToApp
{
    public sealed partial class Main : DvsMain
	{
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tbxOutputFolder_Leave(object sender, EventArgs e)
        {
            string oldValue = GetProvider().GetString(Defs.PN.LastOutputFolder);
            try
            {
                // The result is discarded. This call only serves to throw ArgumentException when
                // the typed path contains characters the framework rejects, so the bad text can be
                // reverted before any further path work.
                Path.IsPathRooted(M4lJrU5bDU.Text);
            }
            catch (ArgumentException ex)
            {
                if (Log.IsErrorEnabled)
                    Log.Error(string.Concat("[unreadable]", ex.Message, "[unreadable]"));
                M4lJrU5bDU.Text = oldValue;
                M4lJrU5bDU.Tag = false;
                return;
            }
            // An empty or relative path is not accepted. The last stored folder is put back, and
            // clearing Tag stops the save step below.
            if (M4lJrU5bDU.Text == "" || !Path.IsPathRooted(M4lJrU5bDU.Text))
            {
                M4lJrU5bDU.Text = oldValue;
                M4lJrU5bDU.Tag = false;
            }
            // Tag works as a "needs saving" flag. A null or false Tag means nothing to store, so
            // leaving the box does nothing more.
            if (M4lJrU5bDU.Tag == null || !(bool)M4lJrU5bDU.Tag)
                return;
            if (!M4lJrU5bDU.Text.EndsWith("[unreadable]"))
                M4lJrU5bDU.Text = string.Concat(M4lJrU5bDU.Text, "[unreadable]");
            // On success Tag is cleared so the next Leave does not repeat the work. The folder is
            // then written both to the registry and to the provider, and the two must stay in
            // step.
            if (FileUtils.CreateDirectoryWithAlternate(M4lJrU5bDU.Text, appPersonalProfileDir))
            {
                M4lJrU5bDU.Tag = false;
                registry.SetValueSafe(Defs.PN.LastOutputFolder.ToString(), M4lJrU5bDU.Text);
                GetProvider().Set(Defs.PN.LastOutputFolder, M4lJrU5bDU.Text);
                return;
            }
            // The folder could not be created. The profile folder is stored instead, only if it
            // exists, and focus goes back to the box so the user can correct it.
            if (Directory.Exists(appPersonalProfileDir))
            {
                GetProvider().Set(Defs.PN.LastOutputFolder, appPersonalProfileDir);
                M4lJrU5bDU.Text = appPersonalProfileDir;
            }
            M4lJrU5bDU.Focus();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void cbxCategories_Tag_SelectedIndexChanged(object sender, EventArgs e)
        {
            Xhe2T4hoL((sender as ComboBox).SelectedIndex);
            GetProvider().Set(
                Defs.PN.LastCategoryIndex, (sender as ComboBox).SelectedIndex);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void WaitCheckTimer_Tick(object sender, EventArgs e)
        {
            if (Log.IsTraceEnabled)
                Log.Trace(System.Reflection.MethodBase.GetCurrentMethod().Name);
            igZJ0T9Qku.DoAction(Defs.ACT.CheckButtonsState, null, null, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void cbxPresets_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void skinListViewInputFiles_DragDrop(object sender, DragEventArgs e)
        {
            // Only files whose lower-cased extension is in the filter are queued. A file with no
            // extension gives an empty extension.
            string[] filepaths = e.Data.GetData(DataFormats.FileDrop) as string[];
            foreach (string filepath in filepaths)
            {
                if (QSYJWOqilu.Filter.Contains(Path.GetExtension(filepath).ToLower()))
                    AddItemToList(filepath);
            }
            if (NiMJs13imt.Items.Count > 0)
                NiMJs13imt.EnsureVisible(NiMJs13imt.Items.Count - 1);
            Shg6iNYyFYH1C3DoUc(njEJeZKRmc);
            ag();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void skinListViewFiles_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void btnMoveUp_Click(object sender, EventArgs e)
        {
            NiMJs13imt.BeginUpdate();
            // Indices arrive in ascending order, so checking the first one is enough. If the top
            // item is selected, the whole move is cancelled so the block keeps its shape.
            if (NiMJs13imt.SelectedIndices.Count != 0 && NiMJs13imt.SelectedIndices[0] < 1)
            {
                NiMJs13imt.EndUpdate();
                NiMJs13imt.Focus();
                return;
            }
            foreach (int index in NiMJs13imt.SelectedIndices)
            {
                // Clones are used because a ListViewItem cannot sit in two slots at once.
                // Assigning the same instance elsewhere in the list would fail.
                ListViewItem selItem = NiMJs13imt.Items[index].Clone() as ListViewItem;
                NiMJs13imt.Items[index] = NiMJs13imt.Items[index - 1].Clone() as ListViewItem;
                NiMJs13imt.Items[index - 1] = selItem;
                NiMJs13imt.Focus();
                NiMJs13imt.Items[index].Selected = false;
                NiMJs13imt.Items[index - 1].Focused = true;
                NiMJs13imt.Items[index - 1].Selected = true;
                NiMJs13imt.Items[index - 1].EnsureVisible();
            }
            NiMJs13imt.EndUpdate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void btnMoveDown_Click(object sender, EventArgs e)
        {
            NiMJs13imt.BeginUpdate();
            int selectedCount = NiMJs13imt.SelectedIndices.Count;
            // Only the last selected index can be in the bottom row. In that case nothing moves.
            if (selectedCount != 0 && NiMJs13imt.SelectedIndices[selectedCount - 1] > NiMJs13imt.Items.Count - 2)
            {
                NiMJs13imt.EndUpdate();
                NiMJs13imt.Focus();
                return;
            }
            // This walks from the bottom up so that moving one item down never swaps it with
            // another selected item that has not moved yet.
            for (int i = selectedCount - 1; i >= 0; i--)
            {
                int index = NiMJs13imt.SelectedIndices[i];
                ListViewItem selItem = NiMJs13imt.Items[index].Clone() as ListViewItem;
                NiMJs13imt.Items[index] = NiMJs13imt.Items[index + 1].Clone() as ListViewItem;
                NiMJs13imt.Items[index + 1] = selItem;
                NiMJs13imt.Focus();
                NiMJs13imt.Items[index].Selected = false;
                NiMJs13imt.Items[index + 1].Focused = true;
                NiMJs13imt.Items[index + 1].Selected = true;
                NiMJs13imt.Items[index + 1].EnsureVisible();
            }
            NiMJs13imt.EndUpdate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnSetting_Click(object sender, EventArgs e)
        {
            IPresetEditor presetEditor = e0x4GtnfS();
            if (presetEditor == null)
                return;
            int categoryIndex = msw3B9EGp4.SelectedIndex;
            int presetIndex = dxd3ojyF4p.SelectedIndex;
            p.Set(bs(presetEditor), mmmQuQGGk().GetCapability());
            // The extender is registered only once, and never when it is a DummyExtender.
            if (!(igZJ0T9Qku is DummyExtender) && !p.ContainsKey(xuL6PR3WuOyXbAkiRcy(presetEditor)))
                p.Set(xuL6PR3WuOyXbAkiRcy(presetEditor), igZJ0T9Qku);
            m2an0N36tiSSrTo23Lr(presetEditor, YQrJYRsDHa);
            DVDVideoSoft.Utils.Preset presetedsel = (dxd3ojyF4p.SelectedItem != null)
                    ? (dxd3ojyF4p.SelectedItem as DVDVideoSoft.Utils.CustomListItem<DVDVideoSoft.Utils.CustomListItemRow>).Object as DVDVideoSoft.Utils.Preset
                    : new DVDVideoSoft.Utils.Preset();
            DVDVideoSoft.Utils.Preset presetselFinal;

            if (presetEditor.ShowModal(this, p, presetedsel, out presetselFinal))
            {
                YQrJYRsDHa = (DVDVideoSoft.Utils.PresetCollection)tdX8hP3EhYrmHGVqi8O(presetEditor);
                YQrJYRsDHa.Save();
                // This runs with the old category index before the list is rebuilt from the saved
                // collection.
                Xhe2T4hoL(msw3B9EGp4.SelectedIndex);
                msw3B9EGp4.Items.Clear();
                foreach (string category_Name in YQrJYRsDHa.Categories)
                {
                    msw3B9EGp4.Items.Add(category_Name);
                }
                // The stored index may point past a category that the editor removed. Index 0 is
                // the fallback.
                if (categoryIndex >= msw3B9EGp4.Items.Count)
                    categoryIndex = 0;
                YhaAGYDvI();
                msw3B9EGp4.SelectedIndex = categoryIndex;
                // Index 0 goes to the else branch on purpose, which gives the same result. An
                // empty list gets -1, which means no selection.
                if (presetIndex < dxd3ojyF4p.Items.Count && presetIndex > 0)
                    dxd3ojyF4p.SelectedIndex = presetIndex;
                else
                    dxd3ojyF4p.SelectedIndex = (dxd3ojyF4p.Items.Count > 0 ? 0 : -1);
                dxd3ojyF4p.Refresh();
                msw3B9EGp4.Refresh();
            }
            // This is applied whenever the editor returns a preset, even when ShowModal returned
            // false.
            if (presetselFinal != null)
                ai(presetselFinal);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void timeoutTimer_Tick(object sender, EventArgs e)
        {
            // This adds up the elapsed milliseconds tick by tick. With an Interval of 500, the
            // total reaches 1500 after three ticks, and bt runs once the total passes q.
            TX2JToxZwB += (sender as System.Windows.Forms.Timer).Interval;
            if (TX2JToxZwB > q)
                bt(this);
        }
	}
}
