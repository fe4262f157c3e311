/*
 * Finishes a conversion run on the main form and fills the category and preset pickers. As each
 * item completes, its file name goes into the progress dialog. When the worker finishes, the
 * handler counts failures, plays a finish sound, runs the extender's post-conversion actions, and
 * may shut the machine down. Otherwise it shows a final status line. Category and preset lists are
 * rebuilt from presetCollection, and earlier selections are restored from the saved settings.
 * Handlers that can run on other threads first re-invoke themselves on the UI thread.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using DVDVideoSoft.AppFx;
using DVDVideoSoft.Utils;
using DVDVideoSoft.AppFxApi;
using DVDVideoSoft.Controls;
using DVDVideoSoft.DialogForms;

namespace FreeVideoToApp
{
	public sealed partial class Main : DvsMain
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void m_AVConv_OneItemCompleted(object sender, EventArgs<int> outputId)
		{
			// When called from a worker thread, the handler re-invokes itself on the UI thread
			// with the same arguments and returns, so the dialog updates run once, on the UI
			// thread.
			if(this.InvokeRequired)
			{
				this.Invoke(new EventHandler<EventArgs<int>>(m_AVConv_OneItemCompleted), new object[] {sender, outputId});
				return;
			}
			// The trailing in-progress line is replaced by the finished item's name, looked up in
			// convertingItems by outputId.Value. A fresh in-progress line is then appended for the
			// next item.
			GetProgressDialog().RemoveLastProcessString();
			GetProgressDialog().SetProgress(1);
			GetProgressDialog().AddProcessString(new ProcessingString(convertingItems[outputId.Value].FileName, GetProgressDialog().GetColor(ProgressColorKind.Current)));
			GetProgressDialog().AddProcessString(new ProcessingString(ProcessingString.StringKind.InProgress));
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void m_worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// Despite its name, fileDone counts the non-null entries in ErrorInfos, which the
			// message below reports as failed files.
			int fileDone = 0;
			if(Log.IsTraceEnabled)
				Log.Trace("m_worker_RunWorkerCompleted:Begin");
			GetProgressDialog().RemoveLastProcessString();
			this.Text = GetAppTitleWithVersion();
			ChangeProgressState(UIProgressState.NoProgress);
			// A cancelled run only hides the dialog and suppresses the offer screen. It skips the
			// sound, the extender actions, the shutdown check and the status line.
			if(e.Cancelled)
			{
				GetProgressDialog().HideAndClear();
				showOfferScreen = false;
				return;
			}
			showOfferScreen = true;
			foreach(BasicErrorInfo f in GetConverter().ErrorInfos)
			{
				if(f != null)
				{
					fileDone++;
				}
			}
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			var finishSound = Functions.FinishSound.Success;
			// For example, two non-null error infos select the Stopped sound and log "2 file(s)
			// failed to convert." as an error. With no failures, the current time is logged
			// instead.
			if(fileDone > 0)
			{
				finishSound = Functions.FinishSound.Stopped;
				sb.AppendFormat("{0} file(s) failed to convert.{1}", fileDone.ToString(), Environment.NewLine);
				if(Log.IsErrorEnabled)
					Log.Error(sb.ToString());
			}
			else//All of the files have been converted
			{
				sb.Append(DateTime.Now);
				if(Log.IsInfoEnabled)
					Log.Info(sb.ToString());
			}
			Functions.PlayFinishSound(finishSound);
			if(Log.IsTraceEnabled)
				Log.Trace("m_worker_RunWorkerCompleted:Finish sound played");
			appExtender.DoAction(Defs.ACT.OnAllItemsComplete, null, new System.Drawing.Point(GetOutputSettings().VideoWidth, GetOutputSettings().VideoHeight), null);
			if(Log.IsTraceEnabled)
				Log.Trace("m_worker_RunWorkerCompleted:Post conversion actions");
			appExtender.DoAction(Defs.ACT.PostConvert, this, GetConversionItems(), fileDone);
			object completed = appExtender.Get(Defs.PN.Completed);
			// extenderCompleted stays true only if it was already true and the extender returns a
			// boolean true for Completed; a missing value makes it false.
			extenderCompleted = extenderCompleted && completed != null && (bool)completed;

			// If the saved shutdown value is 1, the dialog is hidden, shutdown is requested and
			// the timer is armed with a limit of 50. The method then returns before any status
			// line is added.
			if(GetProvider().Get(Defs.PN.ShutDown, 0) == 1) //Shutdown option enabled by user
			{
				GetProgressDialog().HideAndClear();
				if(Log.IsTraceEnabled)
					Log.Trace("m_worker_RunWorkerCompleted:Shutting down");
				Functions.Shutdown(false, true);
				PrepareProgressBar(50);
				return;
			}

			// With 3 files in lstFile and 1 failure, the second branch shows the stopped-by-user
			// message with an info icon. With 3 or more failures, the error message is shown
			// instead.
			if(fileDone == 0)
			{
				GetProgressDialog().AddProcessString(new ProcessingString(ProcessingString.StringKind.Success)); //Add completed process string
			}
			else if(fileDone < lstFile.Items.Count)
			{
				GetProgressDialog().AddProcessString((string)GetTextResource(ResourceKey.ConvertingStoppedByUser), FormProgress.CommonIcons.Info, GetProgressDialog().GetColor(ProgressColorKind.Current));
			}
			else
			{
				GetProgressDialog().AddProcessString((string)GetTextResource(ResourceKey.InterruptedBySpecificError), FormProgress.CommonIcons.Error, GetProgressDialog().GetColor(ProgressColorKind.Error));
			}
			GetProgressDialog().DisplayMode = ProgressDisplayMode.Completed;

			// The dialog is hidden only when the extender reported completion; otherwise it stays
			// open in Completed mode.
			if(extenderCompleted)
			{
				GetProgressDialog().HideAndClear();
				if(Log.IsTraceEnabled)
					Log.Trace("m_worker_RunWorkerCompleted:Progress dialog hidden");
				PrepareProgressBar(0);
			}

			if(Log.IsTraceEnabled)
				Log.Trace("End");
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PrepareProgressBar(int totalValue)
		{
			// The same UI-thread marshalling as above. The method then resets the elapsed count,
			// stores the limit and enables Timer1.
			if(this.InvokeRequired)
			{
				this.Invoke(new VoidIntDelegate(PrepareProgressBar), new object[] {totalValue});
				return;
			}
			timeoutElapsed = 0;
			timeoutLimit = totalValue;
			Timer1.Enabled = true;
		}
		#region Category & preset handling
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PopulateCategories()
		{
			int i;
			// The current index is read before Clear, which would lose the selection.
			i = cbxOutputFormat.SelectedIndex;
			cbxOutputFormat.Items.Clear();
			foreach(string categoryName in presetCollection.Categories)
			{
				var trCategoryName = categoryTranslations.GetString(categoryName);
				cbxOutputFormat.Items.Add(HelperFunctions.IsNullOrEmptyString(trCategoryName) ? categoryName : trCategoryName);
			}

			// With nothing selected, the saved index is used. Its fallback is the item count,
			// which fails the range check and selects the default category.
			if(i == -1)
				i = GetProvider().Get(Defs.PN.LastCategoryIndex, cbxOutputFormat.Items.Count);
			if(i == -1 || i >= cbxOutputFormat.Items.Count)
			{
				// GetCategoryIndex returns -1 when the default category's display name is not in
				// the list.
				cbxOutputFormat.SelectedIndex = GetCategoryIndex(presetCollection.DefaultCategory);
				return;
			}
			cbxOutputFormat.SelectedIndex = i;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowPresetsForCategory(int index)
		{
			int selIndex;
			IList<Preset> presets;
			List<Preset> tmpPresets;
			string category;
			int lastIndex;
			int count;

			// An index past the end wraps to 0. The -1 check runs after it, so only -1 means no
			// category and shows nothing.
			if(index >= presetCollection.Categories.Count) index = 0;
			if(index == -1) return;
			selIndex = cbxFormat.SelectedIndex;

			presets = presetCollection.Presets;
			tmpPresets = new List<Preset>();
			category = presetCollection.Categories[index];
			// Presets are matched against the untranslated category name.
			foreach(Preset p in presets)
			{
				if(p.Category != category) continue;
				tmpPresets.Add(p);
			}

			cbxFormat.SetItems(GuiLib.CreateCustomItemsList(tmpPresets));
			count = cbxFormat.Items.Count;

			// The previous position is kept if it still fits the new list; otherwise the saved
			// LastPresetIndex is used, or 0 if it is out of range. An empty list leaves no
			// selection.
			if(selIndex != -1 && selIndex < count)
			{
				cbxFormat.SelectedIndex = selIndex;
			}
			else if(count > 0)
			{
				lastIndex = GetProvider().Get(Defs.PN.LastPresetIndex, 0);
				if(lastIndex == -1 || lastIndex >= count)
					cbxFormat.SelectedIndex = 0;
				else
					cbxFormat.SelectedIndex = lastIndex;
			}
			cbxFormat.Refresh();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int GetCategoryIndex(string categoryName)
		{
			// The lookup must use the same display text PopulateCategories added, so the
			// translated name is preferred.
			string trCategoryName = categoryTranslations.GetString(categoryName);
			if(!HelperFunctions.IsNullOrEmptyString(trCategoryName))
				categoryName = trCategoryName;
			return cbxOutputFormat.Items.IndexOf(categoryName);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ReloadCategories()
		{
			// themeInactive is true when IsThemeActive returns 0.
			themeInactive = DVDVideoSoft.Utils.NativeMethods.IsThemeActive() == 0;
			// The handler is detached while the list is refilled, so Clear and Add raise no
			// category change. PopulateCategories then rebuilds the list and sets the selection
			// with the handler attached.
			cbxOutputFormat.SelectedIndexChanged -= new EventHandler(cbxCategories_Tag_SelectedIndexChanged);
			cbxOutputFormat.Items.Clear();
			foreach(string categoryName in presetCollection.Categories)
			{
				var trCategoryName = categoryTranslations.GetString(categoryName);
				cbxOutputFormat.Items.Add(HelperFunctions.IsNullOrEmptyString(trCategoryName) ? categoryName : trCategoryName);
			}
			cbxOutputFormat.SelectedIndexChanged += new EventHandler(cbxCategories_Tag_SelectedIndexChanged);
			PopulateCategories();
		}
		#endregion
		#region Init GUI
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitGUI()
		{
			// Images come from embedded resources. Any load failure is swallowed, and the button
			// keeps its current image.
			try
			{
				btnTool1.BackgroundImage = new System.Drawing.Bitmap(typeof(Main).Assembly.GetManifestResourceStream("FreeVideoToApp.res.theme.gt.fullscreen_normal.png"));
				btnTool2.BackgroundImage = new System.Drawing.Bitmap(typeof(Main).Assembly.GetManifestResourceStream("FreeVideoToApp.res.theme.gt.minimize_normal.png"));
				btnTool3.BackgroundImage = new System.Drawing.Bitmap(typeof(Main).Assembly.GetManifestResourceStream("FreeVideoToApp.res.theme.gt.screenclose_normal.png"));
				btnTool4.BackgroundImage = new System.Drawing.Bitmap(typeof(Main).Assembly.GetManifestResourceStream("FreeVideoToApp.res.theme.gt.close_normal.png"));
			}
			catch
			{
			}

			// lblName is hidden unless the tag-editing property holds a true value.
			if(FormattingFunctions.IsTrueValue(propman[DvsMain.App_TagsEditingEnabled_EN]) == false)
			{
				lblName.Visible = false;
			}
			OpenFileDialog1.Filter = GetInputFileFilter();
			// When no input filter is given, the all-video-formats filter is used.
			if(HelperFunctions.IsNullOrEmptyString(OpenFileDialog1.Filter))
			{
				OpenFileDialog1.Filter = VideoDefs.AllVideoFormatsFileDialogFilter;
			}
		}
		#endregion
	}//Class
}//Namespace
