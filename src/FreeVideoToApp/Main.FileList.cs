/*
 * Manages the main window's file list: adding files picked in a dialog or read line by line from a
 * text file, deleting the selected entries, clearing the list and writing its paths to a text
 * file. Every addition goes through AddItemToList, and a failing file is noted in a shared message
 * shown after the loop instead of stopping the batch. Adding and deleting end by sending an
 * ItemsChanged action through appExtender. UpdateSelectedIndex keeps selectedIndex in step with
 * the selection, and other handlers stop preview playback, pick an audio track and mark the
 * directory box as edited.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.IO;
using System.Windows.Forms;
using DVDVideoSoft.AppFxApi;
using DVDVideoSoft.Utils;
using DVDVideoSoft.AppFx;
using DVDVideoSoft.Controls;
using DVDVideoSoft.DialogForms;
using System.Runtime.CompilerServices;
namespace FreeVideoToApp {
	public sealed partial class Main : DvsMain {

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		private void AddFileList(object sender, System.EventArgs e) {
			this.OpenFileDialog1.Multiselect = true;
			this.OpenFileDialog1.RestoreDirectory = true;
			StringBuilder sb=new StringBuilder();
			if (this.OpenFileDialog1.ShowDialog()==DialogResult.OK) {
				this.UseWaitCursor = true;
				this.Refresh();
				Cursor.Current = Cursors.WaitCursor;
				// The list is hidden while adding once the total passes ten, e.g. 4 picked with 8
				// already listed gives 12; it is shown again below whether or not the dialog was
				// accepted.
				if (this.OpenFileDialog1.FileNames.Length > 10
					|| this.OpenFileDialog1.FileNames.Length + this.lstFile.Items.Count > 10)
					this.lstFile.Visible = false;
				foreach(string filename in this.OpenFileDialog1.FileNames) {
					try{
						this.AddItemToList(filename);
					}catch(DVDVideoSoft.AppFxApi.FileAdditionException oErr) { //невозможно добавить файл в список
						// An AlreadyExist error gets a reason in the message; any other error type
						// leaves only the file name there and sends the details to the log.
						sb.AppendFormat("{0}: ", Path.GetFileName(filename));
						if (oErr.ErrorType == DVDVideoSoft.AppFxApi.FileAdditionException.ErrorTypeEnum.AlreadyExist) {
							sb.Append("the file is already in the list.");
						} else if(Log.IsErrorEnabled) {
							Log.Error("FileAdditionException:"+oErr.ToString());
						}
					}catch(Exception oErr) {
						sb.AppendFormat("{0}: the file cannot be added.", Path.GetFileName(filename));
						if(Log.IsErrorEnabled)Log.Error("Error while Adding a File:"+filename+"\r\n"+oErr.ToString());
					}
				}
			}
			this.lstFile.Visible = true;
			// Even after a cancelled dialog, a non-empty list ends with only its last item
			// selected, focused and scrolled into view.
			if (this.lstFile.Items.Count > 0) {
				this.lstFile.SelectedItems.Clear();
				this.lstFile.Items[this.lstFile.Items.Count-1].Selected = true;
				this.lstFile.Focus();
				this.lstFile.Items[this.lstFile.Items.Count-1].Focused = true;
				this.lstFile.EnsureVisible(this.lstFile.Items.Count-1);
				UpdateButtonsState();
			}
			Cursor.Current = Cursors.Default;
			this.UseWaitCursor = false;
			if (sb.Length > 0)
				MessageBox.Show(this, string.Format(CultureInfo.CurrentCulture, "Some files were not added:\r\n{0}", sb.ToString()), "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
			if (Log.IsTraceEnabled)
				Log.Trace("Files added to the list");
			appExtender.DoAction(DVDVideoSoft.AppFxApi.Defs.ACT.ItemsChanged, this, null, null);
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		private void UpdateSelectedIndex() {
			// Any selection other than exactly one item, including a multi-selection, leaves
			// selectedIndex at -1.
			selectedIndex = -1;
			int iCount = lstFile.Items.Count;
			if (iCount != 0 && lstFile.SelectedItems.Count == 1)
				selectedIndex = lstFile.SelectedItems[0].Index;
			UpdateSelectedItemInfo();
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		private void DeleteSelectedItems(object sender, System.EventArgs e) {
			// Each return path calls EndUpdate, including the early return when nothing is
			// selected.
			lstFile.BeginUpdate();
			int iCount = lstFile.SelectedItems.Count;
			if (iCount < 1) {
				lstFile.EndUpdate();
				return;
			}
			// The first selected position is kept so that the item moving into it can be selected
			// after removal.
			int index = lstFile.SelectedItems[0].Index;
			// SelectedItems[0] is taken on every pass because each removal shifts the collection;
			// iCount, read beforehand, removes each originally selected item once.
			for (int i = 0; i < iCount; i++) {
				if (previewPlayer.FileName == lstFile.SelectedItems[0].Text)
					PlayMenuItem_Click(menuItem2, new System.EventArgs());
				lstFile.SelectedItems[0].Remove();
			}
			if (lstFile.Focused && lstFile.FocusedItem != null) {
				lstFile.FocusedItem.Selected = true;
				lstFile.FocusedItem.EnsureVisible();
			} else if (lstFile.Items.Count != 0) {
				// Clamp for deletions at the end, e.g. 5 items with indices 3 and 4 removed leaves
				// 3 items, so index 3 becomes 2.
				if (index >= lstFile.Items.Count)
					index = lstFile.Items.Count - 1;
				lstFile.Items[index].Focused = true;
				lstFile.Items[index].Selected = true;
			}
			lstFile.Focus();
			lstFile.EndUpdate();
			UpdateButtonsState();
			UpdateSelectedIndex();
			if (Log.IsTraceEnabled)
				Log.Trace("Selected items deleted");
			appExtender.DoAction(DVDVideoSoft.AppFxApi.Defs.ACT.ItemsChanged, this, null, null);
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		private void StopPlayback(object sender, System.EventArgs e) {
			// The timer is stopped and disposed on every call; the Play image is restored only if
			// the player was open.
			Timer2.Stop();
			Timer2.Dispose();
			lstFile.Refresh(false);
			if (previewPlayer.IsOpen) {
				previewPlayer.Close();
				menuItem2.Image = Properties.Resources.Play;
			}
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		private void AudioTrackMenuItem_Click(object sender, System.EventArgs e) {
			ConversionItem item = GetSelectedConversionItem();
			if (item == null)
				return;
			// Each track's item holds its track in Tag; the "Audio track" item that opens them holds none.
			if (!((sender as ToolStripMenuItem).Tag is int trackId))
				return;
			// The cast expects the item's Info to be a ConversionInfo.
			ConversionInfo info = (ConversionInfo)item.Info;
			// Only the first entry of the selected track ids is set, to the clicked track.
			info.SelectedAudioTrackIds[0] = trackId;
			(sender as ToolStripMenuItem).Checked = true;
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		private void ClearList_Click(object sender, System.EventArgs e) {
			// Unlike adding and deleting, clearing sends no ItemsChanged action.
			lstFile.Items.Clear();
			UpdateButtonsState();
			UpdateSelectedIndex();
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		private void miFileWriteListToFile_Click(object sender, System.EventArgs e) { //Сохранить список файлов
			if (SaveFileDialog1.ShowDialog(this)!=DialogResult.OK) {
				return;
			}
			int iCount=lstFile.Items.Count;
			StringBuilder sb=new StringBuilder();
			// One path per line ending in CRLF, the format miFileReadListFromFile_Click reads
			// back.
			for (int i=0; i<iCount; i++) {
				sb.AppendFormat("{0}\r\n", lstFile.Items[i].Text);
			}
			StreamWriter sw=new StreamWriter(SaveFileDialog1.FileName);
			sw.Write(sb.ToString());
			sw.Close();
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		private void miFileReadListFromFile_Click(object sender, System.EventArgs e) { //Прочитать список из файла - txt
			if (OpenFileDialog2.ShowDialog(this)!=DialogResult.OK) {
				return;
			}
			// The current list is cleared before the file is read, so a failing read leaves it
			// empty or partial.
			ClearList_Click(sender, e);
			StringBuilder sb=new StringBuilder();
			StreamReader sr=new StreamReader(OpenFileDialog2.FileName);
			string path;
			try {
				while (true) {//считывание строки-пути к файлу
					path=sr.ReadLine();
					// Reading stops at end of file or at the first empty line, so paths after a
					// blank line are ignored.
					if (string.IsNullOrEmpty(path))break;
					// Only FileAdditionException is caught here; any other exception leaves the
					// method after the finally closes the reader.
					try{
						this.AddItemToList(path);
					}catch(DVDVideoSoft.AppFxApi.FileAdditionException oErr) { //невозможно добавить файл в список
						sb.AppendFormat("{0}: ", Path.GetFileName(path));
						if (oErr.ErrorType == DVDVideoSoft.AppFxApi.FileAdditionException.ErrorTypeEnum.AlreadyExist) {
							sb.Append("the file is already in the list.");
						} else if(Log.IsErrorEnabled) {
							Log.Error("FileAdditionException:"+oErr.ToString());
						}
					}
				}
			} finally {
				sr.Close();
			}
			UpdateButtonsState();
			if (sb.Length <= 0)
				return;
			MessageBox.Show(string.Format(CultureInfo.CurrentCulture, "Some files were not added:\r\n{0}", sb.ToString()), Application.ProductName);
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		private void TextBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			if (e.KeyCode != Keys.Tab) {
				// Any key except Tab sets the box's Tag to true.
				txtDir.Tag = true;
			}
		}
	}
}
