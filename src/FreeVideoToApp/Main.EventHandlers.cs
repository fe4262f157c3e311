/*
 * Event handlers for the main form of a partial class. They check and store the output folder,
 * move rows in the input file list up and down, queue dropped files, and open a preset editor
 * whose result rebuilds the category and preset combo boxes. Two timers drive periodic work: one
 * asks the app extender to recheck button states, and the other counts elapsed time until the form
 * closes. The shared settings provider and the registry keep the last output folder and category
 * index between handlers.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.IO;
using System.Runtime.CompilerServices;
using DVDVideoSoft;
using DVDVideoSoft.AppFxApi;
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
            // The stored folder is read first so that any rejected input can be rolled back to it.
            string oldValue = GetProvider().GetString(Defs.PN.LastOutputFolder);
            try
            {
                // The result is discarded; the call is only made because it throws
                // ArgumentException for a malformed path, which restores the stored folder and
                // clears the flag.
                Path.IsPathRooted(txtDir.Text);
            }
            catch (ArgumentException ex)
            {
                if (Log.IsErrorEnabled)
                    Log.Error(string.Concat("[unreadable]", ex.Message, "[unreadable]"));
                txtDir.Text = oldValue;
                txtDir.Tag = false;
                return;
            }
            // An empty or relative path is also reverted, and clearing Tag here means the steps
            // below return early without saving anything.
            if (txtDir.Text == "" || !Path.IsPathRooted(txtDir.Text))
            {
                txtDir.Text = oldValue;
                txtDir.Tag = false;
            }
            // Tag works as a bool flag: the folder is only created and saved when it holds true,
            // and a null Tag counts as false.
            if (txtDir.Tag == null || !(bool)txtDir.Tag)
                return;
            // The fixed suffix is appended only when missing, so leaving the box twice does not
            // add it twice.
            if (!txtDir.Text.EndsWith("[unreadable]"))
                txtDir.Text = string.Concat(txtDir.Text, "[unreadable]");
            // On success the flag is cleared and the folder is written to both the registry and
            // the provider, so the two stay in step.
            if (FileUtils.CreateDirectoryWithAlternate(txtDir.Text, appPersonalProfileDir))
            {
                txtDir.Tag = false;
                registry.SetValueSafe(Defs.PN.LastOutputFolder.ToString(), txtDir.Text);
                GetProvider().Set(Defs.PN.LastOutputFolder, txtDir.Text);
                return;
            }
            // If creation failed, the personal profile folder replaces the text when it exists,
            // and focus returns to the box either way; Tag stays true, so the next Leave tries
            // again.
            if (Directory.Exists(appPersonalProfileDir))
            {
                GetProvider().Set(Defs.PN.LastOutputFolder, appPersonalProfileDir);
                txtDir.Text = appPersonalProfileDir;
            }
            txtDir.Focus();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void cbxCategories_Tag_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The presets for the new category are shown before its index is stored in the
            // provider.
            ShowPresetsForCategory((sender as ComboBox).SelectedIndex);
            GetProvider().Set(
                Defs.PN.LastCategoryIndex, (sender as ComboBox).SelectedIndex);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void WaitCheckTimer_Tick(object sender, EventArgs e)
        {
            if (Log.IsTraceEnabled)
                Log.Trace(System.Reflection.MethodBase.GetCurrentMethod().Name);
            // Each tick hands the button-state check to the app extender, with no arguments.
            appExtender.DoAction(Defs.ACT.CheckButtonsState, null, null, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void cbxPresets_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void skinListViewInputFiles_DragDrop(object sender, DragEventArgs e)
        {
            // Only files whose lower-cased extension is in the filter are queued; a file or folder
            // with no extension is not. One already in the list, or with no audio, is skipped.
            string[] filepaths = e.Data.GetData(DataFormats.FileDrop) as string[];
            foreach (string filepath in filepaths)
            {
                if (Path.HasExtension(filepath) && OpenFileDialog1.Filter.Contains(Path.GetExtension(filepath).ToLower()))
                {
                    // A FileAdditionException skips only that file, so the rest of the dropped
                    // files are still tried.
                    try
                    {
                        AddItemToList(filepath);
                    }
                    catch (FileAdditionException)
                    {
                    }
                }
            }
            // The list scrolls to its last row, where the newest additions are, and the button
            // update is deferred through InvokeLater.
            if (lstFile.Items.Count > 0)
                lstFile.EnsureVisible(lstFile.Items.Count - 1);
            InvokeLater(UpdateButtonsState);
            NotifyItemsChanged();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void skinListViewFiles_DragEnter(object sender, DragEventArgs e)
        {
            // The Copy cursor is offered only for file-drop data, and anything else is refused.
            e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void btnMoveUp_Click(object sender, EventArgs e)
        {
            lstFile.BeginUpdate();
            // SelectedIndices is ascending, so checking its first entry is enough: if the top row
            // is selected, nothing moves. EndUpdate balances the BeginUpdate above before the
            // early return.
            if (lstFile.SelectedIndices.Count != 0 && lstFile.SelectedIndices[0] < 1)
            {
                lstFile.EndUpdate();
                lstFile.Focus();
                return;
            }
            foreach (int index in lstFile.SelectedIndices)
            {
                // Each selected row swaps with the one above it through cloned items, and the
                // selection moves with it. Going in ascending order lets a selected block rise
                // together, so with rows 2 and 3 selected they end up at 1 and 2.
                ListViewItem selItem = lstFile.Items[index].Clone() as ListViewItem;
                lstFile.Items[index] = lstFile.Items[index - 1].Clone() as ListViewItem;
                lstFile.Items[index - 1] = selItem;
                lstFile.Focus();
                lstFile.Items[index].Selected = false;
                lstFile.Items[index - 1].Focused = true;
                lstFile.Items[index - 1].Selected = true;
                lstFile.Items[index - 1].EnsureVisible();
            }
            lstFile.EndUpdate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void btnMoveDown_Click(object sender, EventArgs e)
        {
            lstFile.BeginUpdate();
            int selectedCount = lstFile.SelectedIndices.Count;
            // The last selected index is the largest; with 5 rows, a selected index of 4 is
            // greater than 3, so it is already at the bottom and nothing moves.
            if (selectedCount != 0 && lstFile.SelectedIndices[selectedCount - 1] > lstFile.Items.Count - 2)
            {
                lstFile.EndUpdate();
                lstFile.Focus();
                return;
            }
            // The loop walks from the bottom so that each swap leaves room for the next. With rows
            // 2 and 3 selected out of 5, row 3 goes to 4 first and then row 2 goes to 3.
            for (int i = selectedCount - 1; i >= 0; i--)
            {
                int index = lstFile.SelectedIndices[i];
                ListViewItem selItem = lstFile.Items[index].Clone() as ListViewItem;
                lstFile.Items[index] = lstFile.Items[index + 1].Clone() as ListViewItem;
                lstFile.Items[index + 1] = selItem;
                lstFile.Focus();
                lstFile.Items[index].Selected = false;
                lstFile.Items[index + 1].Focused = true;
                lstFile.Items[index + 1].Selected = true;
                lstFile.Items[index + 1].EnsureVisible();
            }
            lstFile.EndUpdate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnSetting_Click(object sender, EventArgs e)
        {
            IPresetEditor presetEditor = CreatePresetEditor();
            if (presetEditor == null)
                return;
            // Both combo indices are saved before the editor opens because the lists are rebuilt
            // after it closes.
            int categoryIndex = cbxOutputFormat.SelectedIndex;
            int presetIndex = cbxFormat.SelectedIndex;
            // The converter capability is stored on every open, but the extender is added only
            // once and never when it is a DummyExtender.
            presetEditorProperties.Set(GetCapabilityPluginName(presetEditor), GetConverter().GetCapability());
            if (!(appExtender is DummyExtender) && !presetEditorProperties.ContainsKey(GetAppExtenderPluginName(presetEditor)))
                presetEditorProperties.Set(GetAppExtenderPluginName(presetEditor), appExtender);
            InitPresetEditor(presetEditor, presetCollection);
            // With no preset selected, the editor starts from a new blank preset.
            DVDVideoSoft.Utils.Preset selectedPreset = (cbxFormat.SelectedItem != null)
                    ? (cbxFormat.SelectedItem as DVDVideoSoft.Utils.CustomListItem<DVDVideoSoft.Utils.CustomListItemRow>).Object as DVDVideoSoft.Utils.Preset
                    : new DVDVideoSoft.Utils.Preset();
            DVDVideoSoft.Utils.Preset finalPreset;

            if (presetEditor.ShowModal(this, presetEditorProperties, selectedPreset, out finalPreset))
            {
                // Once the editor is accepted, its collection replaces the local one, is saved,
                // and refills the category combo.
                presetCollection = (DVDVideoSoft.Utils.PresetCollection)GetPresetCollection(presetEditor);
                presetCollection.Save();
                ShowPresetsForCategory(cbxOutputFormat.SelectedIndex);
                cbxOutputFormat.Items.Clear();
                foreach (string categoryName in presetCollection.Categories)
                {
                    cbxOutputFormat.Items.Add(categoryName);
                }
                // A category index that is past the rebuilt list falls back to 0.
                if (categoryIndex >= cbxOutputFormat.Items.Count)
                    categoryIndex = 0;
                ReloadCategories();
                cbxOutputFormat.SelectedIndex = categoryIndex;
                // A preset index of 0 or one outside the list falls back to the first entry, or to
                // -1 when the list is empty.
                if (presetIndex < cbxFormat.Items.Count && presetIndex > 0)
                    cbxFormat.SelectedIndex = presetIndex;
                else
                    cbxFormat.SelectedIndex = (cbxFormat.Items.Count > 0 ? 0 : -1);
                cbxFormat.Refresh();
                cbxOutputFormat.Refresh();
            }
            // A non-null resulting preset is selected even when ShowModal returned false.
            if (finalPreset != null)
                SelectPreset(finalPreset);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void timeoutTimer_Tick(object sender, EventArgs e)
        {
            // This adds up the elapsed milliseconds tick by tick. With an Interval of 500, the
            // total reaches 1500 after three ticks, and CloseForm runs once the total passes timeoutLimit.
            timeoutElapsed += (sender as System.Windows.Forms.Timer).Interval;
            if (timeoutElapsed > timeoutLimit)
                CloseForm(this);
        }
	}
}
