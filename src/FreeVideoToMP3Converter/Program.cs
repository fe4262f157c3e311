/*
 * Starts the Windows Forms application: it tries to show a splash image, builds the main form and
 * hands it the splash, then runs the message loop only if that form was built. When building
 * fails, the splash is closed. An exception of the already-handled type ends startup quietly, and
 * any other one is shown in an error report dialog first.
 */
using System;
using System.Reflection;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DVDVideoSoft.Utils;
using DVDVideoSoft.DialogForms;
using FreeVideoToApp.Properties;

namespace FreeVideoToMP3Converter
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void Main()
        {
            Application.EnableVisualStyles();
            // This has to run before any window is created, so it comes ahead of the splash and
            // main form.
            Application.SetCompatibleTextRenderingDefault(false);

            string programName = Assembly.GetExecutingAssembly().GetName().Name;
            FreeVideoToApp.Main mainForm = null;
            Splash splash = null;

            try
            {
                // Any failure here is swallowed, so splash stays null and startup goes on without
                // a splash screen.
                splash = Splash.ShowSplash(programName, new Bitmap(typeof(FreeVideoToApp.Main).Assembly.GetManifestResourceStream("Splash.png")));
            }
            catch
            {
            }

            try
            {
                mainForm = new FreeVideoToApp.Main();
                mainForm.SetSplash(splash);
            }
            catch (DVDVideoSoft.AppFxApi.CaughtAndHandledException)
            {
                if (splash != null)
                {
                    splash.Close();
                }
                mainForm = null;
            }
            catch (Exception ex)
            {
                if (splash != null)
                {
                    splash.Close();
                }
                // Show error message
                ErrorReportForm errorForm = new ErrorReportForm(Programs.GetHumanName(programName), ex.Message);
                errorForm.ProgramPageUrlSubstring = Programs.GetProgramPageUrlSubstring(programName);
                errorForm.Icon = Resources.FormIcon;
                errorForm.ShowModal(null);
                mainForm = null;
            }

            if (mainForm != null)
            {
                // Blocks until the main form closes, then Main returns.
                Application.Run(mainForm);
            }
            else
            {
                if (splash != null)
                {
                    splash.Close();
                }
            }
        }
    }
}
