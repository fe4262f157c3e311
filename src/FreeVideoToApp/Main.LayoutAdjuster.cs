/*
 * Repositions and resizes controls on the main form to suit visual styles, DPI and the file list's
 * contents. Init must run first, because every other method reads mainForm and the widths and
 * locations that Init stores under control names and the first column's text. Adjust runs the
 * theme-change steps only when the theme changed, and runs the caption and DPI steps on every
 * call. AdjustFileListColumn and ExpandPresetCombo are public and separate from that sequence.
 */
using System.Drawing;
using System.Security.Cryptography;
using System.Windows.Forms;
using DVDVideoSoft;
using DVDVideoSoft.AppFx;
using DVDVideoSoft.AppFx.Api;
using DVDVideoSoft.Utils;
using DVDVideoSoft.Controls;
using DVDVideoSoft.DialogForms;
using DVDVideoSoft.Functions;
using DVDVideoSoft.Media;
using DVDVideoSoft.MediaParameters;

namespace FreeVideoToApp
{
  sealed public partial class Main : DvsMain
  {
    private class LayoutAdjuster : LayoutAdjusterBase
    {
      /// <summary>
      /// Stays null until Init runs.
      /// </summary>
      private Main mainForm;
      /// <summary>
      /// Zero means the combo's left edge has not been captured yet; the first ExpandPresetCombo
      /// call records it.
      /// </summary>
      private int presetComboLeft;
      /// <summary>
      /// Starts false, so a first AdjustOnThemeChange(false) skips setting the background.
      /// </summary>
      private bool lastVisualStyles;

      public override void Init(Form targetForm)
      {
        base.Init(targetForm);
        mainForm = form as Main;

        ColumnHeader firstColumn = mainForm.lstFile.Columns[0];
        initialDimensions[mainForm.txtDir.Name] = mainForm.txtDir.Width;
        // The column is keyed by its ToString() text, the same key AdjustFileListColumn reads
        // back.
        initialDimensions[firstColumn.ToString()] = firstColumn.Width;
        initialLocations[mainForm.txtDir.Name] = mainForm.txtDir.Location;
        initialDimensions[mainForm.cbxFormat.Name] = mainForm.cbxFormat.Width;
      }

      public void AdjustCaption(bool visualStyles)
      {
        Control caption = mainForm.txtDir;
        Point initialLocation = initialLocations[caption.Name];
        // With styles the caption moves 5 px right and narrows by 5, so its right edge stays put:
        // X 100, width 200 becomes X 105, width 195. Without styles it moves 4 px up and widens by
        // 4.
        if (visualStyles)
        {
          caption.Location = new Point(initialLocation.X + 5, initialLocation.Y);
          caption.Width = initialDimensions[caption.Name] - 5;
        }
        else
        {
          caption.Location = new Point(initialLocation.X, initialLocation.Y - 4);
          caption.Width = initialDimensions[caption.Name] + 4;
        }
      }

      protected override void AdjustOnThemeChange(bool visualStyles)
      {
        // Repaints only when the style differs from the previous call, so the clip follows a flip.
        if (visualStyles != lastVisualStyles)
        {
          var fileList = mainForm.lstFile;
          if (visualStyles)
          {
            fileList.SetBackground(GraphicsUtils.GetBitmapClip((Bitmap)mainForm.BackgroundImage, fileList.Location.X, fileList.Location.Y, fileList.Width, fileList.Height));
          }
          else
          {
            // Classic style takes the clip 2 px further left in the form's background image.
            fileList.SetBackground(GraphicsUtils.GetBitmapClip((Bitmap)mainForm.BackgroundImage, fileList.Location.X - 2, fileList.Location.Y, fileList.Width, fileList.Height));
            // With no background image the list is refreshed directly.
            if (mainForm.BackgroundImage == null)
              fileList.Refresh();
          }
        }
        lastVisualStyles = visualStyles;
      }

      public override void AdjustOnDpiChange()
      {
        // Nothing changes at 96 DPI or below. Example: cbxOutputFormat Top 40, Height 24 and
        // btnTool3 Top 30 give a height of 35, ending at 65.
        if (mainForm.dpiX > 96f)
        {
          // Above 96 DPI the panel grows to end one pixel below the bottom of cbxOutputFormat.
          mainForm.btnTool3.Height = mainForm.cbxOutputFormat.Top + mainForm.cbxOutputFormat.Height - mainForm.btnTool3.Top + 1;
          mainForm.cbxFormat.PreciseHeight = 34;
        }
      }

      public override void Adjust(bool visualStyles, bool themeChanged)
      {
        // cbxFormat is told about the theme before the list background is re-clipped.
        if (themeChanged)
        {
          mainForm.cbxFormat.OnSystemThemeChanged(mainForm.visualStylesEnabled);
          AdjustOnThemeChange(visualStyles);
        }
        AdjustCaption(visualStyles);
        AdjustOnDpiChange();
      }

      public void AdjustFileListColumn()
      {
        var fileList = mainForm.lstFile;
        ColumnHeader firstColumn = fileList.Columns[0];
        int itemCount = fileList.Items.Count;
        // Estimates overflow from the first row's height: 20 px rows × 10 items = 200 > 180 px
        // list, so the column narrows by 22 and the background image is turned off.
        if (itemCount > 0 && fileList.Items[0].Bounds.Height * itemCount > fileList.Height)
        {
          fileList.DrawBackgroundImage = false;
          firstColumn.Width = initialDimensions[firstColumn.ToString()] - 22;
        }
        else
        {
          fileList.DrawBackgroundImage = true;
          firstColumn.Width = initialDimensions[firstColumn.ToString()];
        }
      }

      public void ExpandPresetCombo(bool expand)
      {
        DoubleCombo presetCombo = mainForm.cbxFormat;
        if (presetComboLeft == 0)
          presetComboLeft = presetCombo.Location.X;

        // Restoring the remembered left edge moves the right edge too, so the width changes by the
        // same shift. Remembered 50 and current 120 give a shift of -70, so the width grows by 70.
        int shift = presetComboLeft - presetCombo.Location.X;
        presetCombo.Location = new Point(presetComboLeft, presetCombo.Location.Y);
        presetCombo.Size = new Size(presetCombo.Size.Width - shift, presetCombo.Size.Height);

        // A zero stored width is replaced with the current width.
        if (initialDimensions[presetCombo.Name] == 0)
          initialDimensions[presetCombo.Name] = presetCombo.Width;

        // Without expand, the combo is only returned to its remembered left edge.
        if (!expand)
          return;

        mainForm.lblSelectFormat1.Visible = false;
        mainForm.cbxOutputFormat.Visible = false;
        // Expanding takes over the space of the two hidden controls, widening the combo by the
        // distance to cbxOutputFormat's left edge.
        presetCombo.Width = initialDimensions[presetCombo.Name] + (presetCombo.Location.X - mainForm.cbxOutputFormat.Location.X);
        // The combo now starts where cbxOutputFormat started.
        presetCombo.Location = new Point(mainForm.cbxOutputFormat.Location.X, presetCombo.Location.Y);
      }
    }
  }

}
