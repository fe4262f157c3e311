/*
 * Static helpers on the partial Main form that each take their arguments as object, cast them to a
 * concrete WinForms or base-library type, and perform one call or property access on it. A wrong
 * argument type throws InvalidCastException at the cast, and a null instance argument throws
 * NullReferenceException when its member is used. The helpers share no state, so they can be
 * called in any order. The pairs that belong together are begin/end list updates, wait/default
 * cursors, reader or writer use followed by close, and process start info set before the process
 * starts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using DVDVideoSoft;
using DVDVideoSoft.AppFx;
using DVDVideoSoft.AppFxApi;
using DVDVideoSoft.Controls;
using DVDVideoSoft.DirectShow;
using DVDVideoSoft.DialogForms;
using DVDVideoSoft.PresetEditor;
using DVDVideoSoft.AVConverter;
using DVDVideoSoft.Utils;

namespace FreeVideoToApp
{
	public sealed partial class Main : DvsMain
	{
		/// <summary>
		/// Accepts any CommonDialog, including file and folder dialogs, and blocks until the user
		/// closes it; it has no owner window, unlike ShowCommonDialogOwned.
		/// </summary>
		internal static DialogResult ShowCommonDialog(object dialog)
		{
			return ((CommonDialog)dialog).ShowDialog();
		}

		/// <summary>
		/// Only a FolderBrowserDialog passes the cast; passing a file dialog throws.
		/// </summary>
		internal static object GetSelectedPath(object dialog)
		{
			return ((FolderBrowserDialog)dialog).SelectedPath;
		}

		internal static bool FocusControl(object control)
		{
			return ((Control)control).Focus();
		}

		/// <summary>
		/// Returns the DirectoryInfo, creates any missing parent folders, and does not fail if the
		/// folder already exists.
		/// </summary>
		internal static object CreateDirectory(object path)
		{
			return Directory.CreateDirectory((string)path);
		}

		internal static int GetBuilderLength(object builder)
		{
			return ((StringBuilder)builder).Length;
		}

		/// <summary>
		/// Returns the same builder so calls can chain; for "a, b, " (length 6),
		/// Remove(GetBuilderLength - 2, 2) leaves "a, b". A range past the end throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		internal static object RemoveFromBuilder(object builder, int startIndex, int length)
		{
			return ((StringBuilder)builder).Remove(startIndex, length);
		}

		/// <summary>
		/// Any ICollection&lt;ConversionItem&gt;, such as a List, passes the cast.
		/// </summary>
		internal static int GetConversionItemCount(object items)
		{
			return ((ICollection<ConversionItem>)items).Count;
		}

		internal static void SetRestoreDirectory(object dialog, bool value)
		{
			((FileDialog)dialog).RestoreDirectory = value;
		}

		internal static void SetMultiselect(object dialog, bool value)
		{
			((OpenFileDialog)dialog).Multiselect = value;
		}

		internal static void SetUseWaitCursor(object control, bool value)
		{
			((Control)control).UseWaitCursor = value;
		}

		/// <summary>
		/// Shown through SetCurrentCursor, and put back with GetDefaultCursor once the work is
		/// done.
		/// </summary>
		internal static object GetWaitCursor()
		{
			return Cursors.WaitCursor;
		}

		internal static void SetCurrentCursor(object cursor)
		{
			Cursor.Current = (Cursor)cursor;
		}

		/// <summary>
		/// Returns a string array; without Multiselect it holds at most one path.
		/// </summary>
		internal static object GetFileNames(object dialog)
		{
			return ((FileDialog)dialog).FileNames;
		}

		internal static object GetFileName(object path)
		{
			return Path.GetFileName((string)path);
		}

		/// <summary>
		/// string.Concat treats a null part as empty, so a missing piece does not throw here.
		/// </summary>
		internal static object Concat4(object first, object second, object third, object fourth)
		{
			return string.Concat((string)first, (string)second, (string)third, (string)fourth);
		}

		/// <summary>
		/// Clearing the selection collection only deselects items; ClearItems removes them from the
		/// list.
		/// </summary>
		internal static void ClearSelectedItems(object items)
		{
			((ListView.SelectedListViewItemCollection)items).Clear();
		}

		internal static void SelectControl(object control)
		{
			((Control)control).Select();
		}

		internal static void SetItemFocused(object item, bool value)
		{
			((ListViewItem)item).Focused = value;
		}

		internal static void EnsureListItemVisible(object listView, int index)
		{
			((ListView)listView).EnsureVisible(index);
		}

		internal static object GetDefaultCursor()
		{
			return Cursors.Default;
		}

		internal static object GetFilesNotOpenedText()
		{
			return DVDVideoSoft.Resources.CommonData.FilesNotOpened;
		}

		internal static object Concat3(object first, object second, object third)
		{
			return string.Concat((string)first, (string)second, (string)third);
		}

		/// <summary>
		/// Passing an owner makes the box modal to that window.
		/// </summary>
		internal static DialogResult ShowMessage(object owner, object text, object caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return MessageBox.Show((IWin32Window)owner, (string)text, (string)caption, buttons, icon);
		}

		/// <summary>
		/// Must be matched by EndListUpdate, or the list stops repainting.
		/// </summary>
		internal static void BeginListUpdate(object listView)
		{
			((ListView)listView).BeginUpdate();
		}

		/// <summary>
		/// Removes the item from whichever ListView currently holds it.
		/// </summary>
		internal static void RemoveItem(object item)
		{
			((ListViewItem)item).Remove();
		}

		internal static bool IsControlFocused(object control)
		{
			return ((Control)control).Focused;
		}

		/// <summary>
		/// Returns null when no item has focus, so check for null before passing the result to
		/// EnsureItemVisible.
		/// </summary>
		internal static object GetFocusedItem(object listView)
		{
			return ((ListView)listView).FocusedItem;
		}

		internal static void EnsureItemVisible(object item)
		{
			((ListViewItem)item).EnsureVisible();
		}

		internal static void EndListUpdate(object listView)
		{
			((ListView)listView).EndUpdate();
		}

		/// <summary>
		/// Stopping a WinForms timer prevents further Tick events until StartTimer is called.
		/// </summary>
		internal static void StopTimer(object timer)
		{
			((System.Windows.Forms.Timer)timer).Stop();
		}

		internal static void StartTimer(object timer)
		{
			((System.Windows.Forms.Timer)timer).Start();
		}

		internal static object GetPlayText()
		{
			return DVDVideoSoft.Resources.CommonData.Play;
		}

		internal static void SetToolStripItemText(object item, object text)
		{
			((ToolStripItem)item).Text = (string)text;
		}

		internal static void SetMenuItemChecked(object item, bool value)
		{
			((ToolStripMenuItem)item).Checked = value;
		}

		internal static void ClearItems(object items)
		{
			((ListView.ListViewItemCollection)items).Clear();
		}

		/// <summary>
		/// Like ShowCommonDialog, but the dialog is owned by the given window and stays above it.
		/// </summary>
		internal static DialogResult ShowCommonDialogOwned(object dialog, object owner)
		{
			return ((CommonDialog)dialog).ShowDialog((IWin32Window)owner);
		}

		internal static object GetDialogFileName(object dialog)
		{
			return ((FileDialog)dialog).FileName;
		}

		internal static void WriteText(object writer, object text)
		{
			((TextWriter)writer).Write((string)text);
		}

		/// <summary>
		/// Closing flushes any buffered text to the underlying stream.
		/// </summary>
		internal static void CloseWriter(object writer)
		{
			((TextWriter)writer).Close();
		}

		/// <summary>
		/// Returns null at the end of the input, which is the natural loop-exit condition for
		/// callers reading line by line.
		/// </summary>
		internal static object ReadLine(object reader)
		{
			return ((TextReader)reader).ReadLine();
		}

		internal static void CloseReader(object reader)
		{
			((TextReader)reader).Close();
		}

		internal static object GetWarningText()
		{
			return DVDVideoSoft.Resources.CommonData.Warning;
		}

		/// <summary>
		/// No owner window is given, unlike ShowMessage.
		/// </summary>
		internal static DialogResult ShowMessageBox(object text, object caption)
		{
			return MessageBox.Show((string)text, (string)caption);
		}

		internal static Keys GetKeyCode(object args)
		{
			return ((KeyEventArgs)args).KeyCode;
		}

		/// <summary>
		/// "C:\a.avi" and "\a.avi" count as rooted, while "clips\a.avi" does not.
		/// </summary>
		internal static bool IsPathRooted(object path)
		{
			return Path.IsPathRooted((string)path);
		}

		internal static object GetControlTag(object control)
		{
			return ((Control)control).Tag;
		}

		internal static bool DirectoryExists(object path)
		{
			return Directory.Exists((string)path);
		}

		internal static object GetDragData(object args)
		{
			return ((DragEventArgs)args).Data;
		}

		/// <summary>
		/// Returns null when the dragged data is not available in the requested format.
		/// </summary>
		internal static object GetDataByFormat(object data, object format)
		{
			return ((IDataObject)data).GetData((string)format);
		}

		/// <summary>
		/// Lowercases using the current culture's rules.
		/// </summary>
		internal static object ToLower(object text)
		{
			return ((string)text).ToLower();
		}

		/// <summary>
		/// The comparison is ordinal and case-sensitive, so callers lowercase first: "CLIP.AVI"
		/// becomes "clip.avi", which contains ".avi".
		/// </summary>
		internal static bool StringContains(object text, object value)
		{
			return ((string)text).Contains((string)value);
		}

		/// <summary>
		/// The effect set here decides the cursor the user sees; None shows that a drop is refused.
		/// </summary>
		internal static void SetDragEffect(object args, DragDropEffects effect)
		{
			((DragEventArgs)args).Effect = effect;
		}

		internal static object GetSelectedIndexPlaceholderGuard()
		{
			return null;
		}

		/// <summary>
		/// The position counts within the selection, not the whole list: with rows 3 and 7
		/// selected, position 1 gives 7.
		/// </summary>
		internal static int GetSelectedIndex(object indices, int position)
		{
			return ((ListView.SelectedIndexCollection)indices)[position];
		}

		/// <summary>
		/// Clone returns a new item that no list holds yet, which is what SetItemAt can place.
		/// </summary>
		internal static object CloneItem(object item)
		{
			return ((ListViewItem)item).Clone();
		}

		/// <summary>
		/// Replaces the item at the given index with the supplied ListViewItem.
		/// </summary>
		internal static void SetItemAt(object items, int index, object item)
		{
			((ListView.ListViewItemCollection)items)[index] = (ListViewItem)item;
		}

		internal static object GetCapabilityPluginName(object editor)
		{
			return ((IPresetEditor)editor).Capability_PN;
		}

		internal static object GetAppExtenderPluginName(object editor)
		{
			return ((IPresetEditor)editor).AppExtender_PN;
		}

		internal static void InitPresetEditor(object editor, object presets)
		{
			((IPresetEditor)editor).Init((PresetCollection)presets);
		}

		internal static object GetPresetCollection(object editor)
		{
			return ((IPresetEditor)editor).GetPresetCollection();
		}

		/// <summary>
		/// The interval is in milliseconds.
		/// </summary>
		internal static int GetTimerInterval(object timer)
		{
			return ((System.Windows.Forms.Timer)timer).Interval;
		}

		internal static void CloseForm(object form)
		{
			((Form)form).Close();
		}

		/// <summary>
		/// Compares string values ordinally; two nulls count as equal.
		/// </summary>
		internal static bool StringsDiffer(object first, object second)
		{
			return (string)first != (string)second;
		}

		/// <summary>
		/// Shows the form modally over the owner and returns the DialogResult it was closed with.
		/// </summary>
		internal static DialogResult ShowFormDialog(object form, object owner)
		{
			return ((Form)form).ShowDialog((IWin32Window)owner);
		}

		internal static void SetToolStripItemEnabled(object item, bool value)
		{
			((ToolStripItem)item).Enabled = value;
		}

		internal static bool IsToolStripItemEnabled(object item)
		{
			return ((ToolStripItem)item).Enabled;
		}

		internal static object GetDropDownItems(object item)
		{
			return ((ToolStripDropDownItem)item).DropDownItems;
		}

		internal static void ClearToolStripItems(object items)
		{
			((ToolStripItemCollection)items).Clear();
		}

		/// <summary>
		/// Returns the newly created item, so the caller can attach data to it with
		/// SetToolStripItemTag.
		/// </summary>
		internal static object AddToolStripItem(object items, object text, object image, object onClick)
		{
			return ((ToolStripItemCollection)items).Add((string)text, (Image)image, (EventHandler)onClick);
		}

		internal static void SetToolStripItemTag(object item, object tag)
		{
			((ToolStripItem)item).Tag = tag;
		}

		internal static int GetIntListCount(object list)
		{
			return ((List<int>)list).Count;
		}

		internal static object GetToolStripItemAt(object items, int index)
		{
			return ((ToolStripItemCollection)items)[index];
		}

		/// <summary>
		/// FileName and Arguments must be set on this StartInfo before StartProcess, because the
		/// values are read when the process starts.
		/// </summary>
		internal static object GetStartInfo(object process)
		{
			return ((Process)process).StartInfo;
		}

		internal static void SetStartFileName(object startInfo, object fileName)
		{
			((ProcessStartInfo)startInfo).FileName = (string)fileName;
		}

		internal static object GetStartFileName(object startInfo)
		{
			return ((ProcessStartInfo)startInfo).FileName;
		}

		internal static object GetCurrentThread()
		{
			// Used with GetCurrentCulture and GetCultureName to obtain a name such as "en-US" for
			// the current thread's culture.
			return Thread.CurrentThread;
		}

		internal static object GetCurrentCulture(object thread)
		{
			return ((Thread)thread).CurrentCulture;
		}

		internal static object GetCultureName(object culture)
		{
			return ((CultureInfo)culture).Name;
		}

		internal static void SetStartArguments(object startInfo, object arguments)
		{
			((ProcessStartInfo)startInfo).Arguments = (string)arguments;
		}

		/// <summary>
		/// Returns false when no new process was started, for example when an existing one was
		/// reused.
		/// </summary>
		internal static bool StartProcess(object process)
		{
			return ((Process)process).Start();
		}

		/// <summary>
		/// The returned Process may be null when the launch does not create a new process.
		/// </summary>
		internal static object StartProcessByName(object fileName)
		{
			return Process.Start((string)fileName);
		}

		/// <summary>
		/// Selects the list item at the given index and returns an int.
		/// </summary>
		internal static int AddSelectedIndex(object indices, int index)
		{
			return ((ListView.SelectedIndexCollection)indices).Add(index);
		}

		internal static object GetStopText()
		{
			return DVDVideoSoft.Resources.CommonData.Stop;
		}

		/// <summary>
		/// Layout stays suspended until ResumeLayout is called on the same control.
		/// </summary>
		internal static void SuspendControlLayout(object control)
		{
			((Control)control).SuspendLayout();
		}

		internal static void AddToolStripItems(object items, object range)
		{
			((ToolStripItemCollection)items).AddRange((ToolStripItem[])range);
		}

		internal static void SetControlName(object control, object name)
		{
			((Control)control).Name = (string)name;
		}

		/// <summary>
		/// Applies localized property values stored under the given name, such as "name.Text", to
		/// the component.
		/// </summary>
		internal static void ApplyResources(object resources, object component, object name)
		{
			((ComponentResourceManager)resources).ApplyResources(component, (string)name);
		}

		/// <summary>
		/// Opening takes a CancelEventHandler, so the handler can set Cancel to keep the menu
		/// closed.
		/// </summary>
		internal static void AddOpeningHandler(object dropDown, object handler)
		{
			((ToolStripDropDown)dropDown).Opening += (CancelEventHandler)handler;
		}

		internal static void SetToolStripItemName(object item, object name)
		{
			((ToolStripItem)item).Name = (string)name;
		}

		internal static void AddToolStripItemClickHandler(object item, object handler)
		{
			((ToolStripItem)item).Click += (EventHandler)handler;
		}

		internal static void SetDefaultExt(object dialog, object extension)
		{
			((FileDialog)dialog).DefaultExt = (string)extension;
		}

		internal static void AddTickHandler(object timer, object handler)
		{
			((System.Windows.Forms.Timer)timer).Tick += (EventHandler)handler;
		}

		internal static void SetToolTip(object toolTip, object control, object caption)
		{
			((ToolTip)toolTip).SetToolTip((Control)control, (string)caption);
		}

		internal static void SetUseVisualStyleBackColor(object button, bool value)
		{
			((ButtonBase)button).UseVisualStyleBackColor = value;
		}

		internal static void AddControlClickHandler(object control, object handler)
		{
			((Control)control).Click += (EventHandler)handler;
		}

		internal static Color GetControlDarkDarkColor()
		{
			return SystemColors.ControlDarkDark;
		}

		internal static void SetBackColor(object control, Color color)
		{
			((Control)control).BackColor = color;
		}

		internal static void SetComboDrawMode(object comboBox, DrawMode mode)
		{
			((ComboBox)comboBox).DrawMode = mode;
		}

		internal static void SetComboDropDownStyle(object comboBox, ComboBoxStyle style)
		{
			((ComboBox)comboBox).DropDownStyle = style;
		}

		internal static void SetFormattingEnabled(object listControl, bool value)
		{
			((ListControl)listControl).FormattingEnabled = value;
		}

		internal static void SetMinimumSize(object control, Size size)
		{
			((Control)control).MinimumSize = size;
		}

		/// <summary>
		/// SelectionChangeCommitted fires only when the user changes the selection, not when code
		/// sets it.
		/// </summary>
		internal static void AddSelectionChangeCommittedHandler(object comboBox, object handler)
		{
			((ComboBox)comboBox).SelectionChangeCommitted += (EventHandler)handler;
		}

		internal static Color GetTransparentColor()
		{
			return Color.Transparent;
		}

		/// <summary>
		/// Drag events reach the control only while AllowDrop is true.
		/// </summary>
		internal static void SetAllowDrop(object control, bool value)
		{
			((Control)control).AllowDrop = value;
		}

		internal static void AddColumns(object columns, object range)
		{
			((ListView.ColumnHeaderCollection)columns).AddRange((ColumnHeader[])range);
		}

		/// <summary>
		/// The menu opens on right-click anywhere on the control.
		/// </summary>
		internal static void SetContextMenuStrip(object control, object menu)
		{
			((Control)control).ContextMenuStrip = (ContextMenuStrip)menu;
		}

		internal static void SetFullRowSelect(object listView, bool value)
		{
			((ListView)listView).FullRowSelect = value;
		}

		internal static void SetHeaderStyle(object listView, ColumnHeaderStyle style)
		{
			((ListView)listView).HeaderStyle = style;
		}

		internal static void SetHideSelection(object listView, bool value)
		{
			((ListView)listView).HideSelection = value;
		}

		/// <summary>
		/// Sets ListView.UseCompatibleStateImageBehavior to the given value.
		/// </summary>
		internal static void SetUseCompatibleStateImageBehavior(object listView, bool value)
		{
			((ListView)listView).UseCompatibleStateImageBehavior = value;
		}

		internal static void SetListView(object listView, View view)
		{
			((ListView)listView).View = view;
		}

		/// <summary>
		/// SelectedIndexChanged can fire for each item whose selection changes during one user
		/// action.
		/// </summary>
		internal static void AddSelectedIndexChangedHandler(object listView, object handler)
		{
			((ListView)listView).SelectedIndexChanged += (EventHandler)handler;
		}
	}
}
