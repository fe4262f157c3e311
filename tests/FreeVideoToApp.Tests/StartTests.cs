/*
 * Checks start-up. With a splash handed to Main, the splash must end up disposed. The two shipped
 * categories must be listed, with three presets in the first and the first preset chosen. The
 * output folder must be set, the title must show not subscribed and Convert must be disabled. A
 * non-XML Presets.xml in the profile must instead make the program's entry point show an error
 * report and leave no window open.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DVDVideoSoft.Controls;
using DVDVideoSoft.DialogForms;
using DVDVideoSoft.Utils;
using Xunit;

namespace FreeVideoToApp.Tests
{
    public class StartTests
    {
        public StartTests()
        {
            Ui.NewProfile();
        }

        [Fact]
        public void MainShowsShippedPresetsAndClosesTheSplash()
        {
            Splash splash = Splash.ShowSplash("FreeVideoToMP3Converter", new Bitmap(typeof(Main).Assembly.GetManifestResourceStream("Splash.png")));
            Main main = new Main();
            main.SetSplash(splash);
            main.Show();
            Ui.Pump(() => splash.IsDisposed, 10);

            Assert.True(splash.IsDisposed);
            Assert.Equal(new object[] { "MP3 Stereo", "MP3 Mono" }, Ui.Get<ComboBox>(main, "cbxOutputFormat").Items.Cast<object>());
            DoubleCombo presets = Ui.Get<DoubleCombo>(main, "cbxFormat");
            Assert.Equal(3, presets.Items.Count);
            Assert.Equal(0, presets.SelectedIndex);
            Assert.False(string.IsNullOrEmpty(Ui.Get<TextBox>(main, "txtDir").Text));
            Assert.EndsWith("(not subscribed)", main.Text);
            Assert.False(Ui.Get<Button>(main, "btnConvert").Enabled);
            main.Close();
        }

        [Fact]
        public void UnreadablePresetsFileShowsTheErrorReportAndRunsNoWindow()
        {
            Main first = new Main();
            // This Main serves only to find the profile folder and is disposed before the program
            // runs.
            File.WriteAllText(Path.Combine(Ui.Get<string>(first, "appPersonalProfileDir"), "Presets.xml"), "not xml");
            first.Dispose();
            // Counting the forms open now lets the last assert show that the run left no form of
            // its own.
            int windows = Application.OpenForms.Count;
            ErrorReportForm report = null;
            Ui.WhenShown<ErrorReportForm>(form =>
            {
                report = form;
                form.Close();
            });

            Type program = Type.GetType("FreeVideoToMP3Converter.Program, FreeVideoToMP3Converter");
            // Main is static and non-public, hence these binding flags; it is invoked with no
            // arguments.
            program.GetMethod("Main", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).Invoke(null, null);

            Assert.NotNull(report);
            // Programs.GetHumanName gives this text for FreeVideoToMP3Converter.
            Assert.Equal("Free Video To MP3 Converter", report.Text);
            Assert.Contains("XML", report.Message, StringComparison.OrdinalIgnoreCase);
            Assert.Equal(windows, Application.OpenForms.Count);
        }
    }
}
