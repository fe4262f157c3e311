/*
 * Starts the Windows Forms application by preparing visual styles and the environment, showing a
 * splash built from an embedded bitmap, then constructing the main form and giving it the splash.
 * If construction fails, the splash is closed and, unless the exception counts as already handled,
 * a modal error report appears. The message loop runs only when a main form exists.
 */
namespace Launcher {
    using System;
    using System.Runtime.CompilerServices;

    internal static class ProgramStartup {

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RunApplication() {
            System.Windows.Forms.Application.EnableVisualStyles();
            // This must run before any window is created, so it comes ahead of the splash.
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);

            Bootstrap.EnvironmentSetup.Initialize();

            string sApplicationId = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;
            FreeVideoToApp.Main maApp = null;
            DVDVideoSoft.Utils.Splash splApp = null;

            // A splash failure is ignored, which leaves splApp null; every later Close call checks
            // for that.
            try {
                splApp = DVDVideoSoft.Utils.Splash.ShowSplash(sApplicationId, new System.Drawing.Bitmap(typeof(FreeVideoToApp.Main).Assembly.GetManifestResourceStream(ManifestLookup.ManifestKeys.GetString(5356))));
            } catch {
            }

            try {
                maApp = new FreeVideoToApp.Main();
                maApp.SetSplash(splApp);
            } catch (DVDVideoSoft.AppFxApi.CaughtAndHandledException) {
                // An exception that counts as already handled only closes the splash, with no
                // report.
                if (splApp != null) {
                    splApp.Close();
                }
                maApp = null;
            } catch (Exception ex) {
                if (splApp != null) {
                    splApp.Close();
                }
                DVDVideoSoft.DialogForms.ErrorReportForm dlgReport = new DVDVideoSoft.DialogForms.ErrorReportForm(DVDVideoSoft.Utils.Programs.GetHumanName(sApplicationId), ex.Message);
                dlgReport.ProgramPageUrlSubstring = DVDVideoSoft.Utils.Programs.GetProgramPageUrlSubstring(sApplicationId);
                dlgReport.Icon = FreeVideoToApp.Properties.Resources.FormIcon;
                dlgReport.ShowModal(null);
                maApp = null;
            }

            if (maApp != null) {
                System.Windows.Forms.Application.Run(maApp);
            } else {
                if (splApp != null) {
                    splApp.Close();
                }
            }
        }
    }
}
