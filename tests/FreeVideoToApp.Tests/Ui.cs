using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DVDVideoSoft.Utils;
using FreeVideoToApp;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace FreeVideoToApp.Tests
{
    /// <summary>
    /// Builds the real Main in a fresh profile folder, reaches its private members, makes media
    /// with ffmpeg and answers modal dialogs from a timer.
    /// </summary>
    internal static class Ui
    {
        public static readonly string Media = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "fvtests-" + Guid.NewGuid().ToString("N"))).FullName;

        /// <summary>A new profile folder: settings and presets start from the shipped defaults.</summary>
        public static void NewProfile()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Directory.CreateDirectory(Path.Combine(Media, "config-" + Guid.NewGuid().ToString("N"))).FullName);
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        }

        public static Main Show()
        {
            Main main = new Main();
            main.Show();
            Pump();
            return main;
        }

        public static object Call(object target, string method, params object[] args)
        {
            try
            {
                return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        public static T Get<T>(object target, string field)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo info = type.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (info != null)
                    return (T)info.GetValue(target);
            }
            throw new MissingFieldException(field);
        }

        public static void Drop(Main main, params string[] files)
        {
            DataObject data = new DataObject(DataFormats.FileDrop, files);
            Call(main, "skinListViewInputFiles_DragDrop", main, new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
            Pump();
        }

        public static void Pump(Func<bool> until = null, int seconds = 60)
        {
            Stopwatch watch = Stopwatch.StartNew();
            do
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            while (until != null && !until() && watch.Elapsed.TotalSeconds < seconds);
            Application.DoEvents();
        }

        /// <summary>
        /// When a visible form of type T from T's own assembly opens (a modal one too), hands it to
        /// answer: Form alone stands for the file dialogs of Windows Forms.
        /// </summary>
        public static void WhenShown<T>(Action<T> answer) where T : Form
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && f.GetType().Assembly == typeof(T).Assembly);
                if (form == null)
                    return;
                timer.Stop();
                answer(form);
            };
            timer.Start();
        }

        /// <summary>Types the path into the file dialog that opens next and presses its button.</summary>
        public static void AnswerFileDialog(string path)
        {
            WhenShown<Form>(form =>
            {
                Find<ComboBox>(form).First(box => box.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                ((Button)form.AcceptButton).PerformClick();
            });
        }

        private static IEnumerable<T> Find<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                if (child is T found)
                    yield return found;
                foreach (T inner in Find<T>(child))
                    yield return inner;
            }
        }

        /// <summary>A short video with a sine audio track.</summary>
        public static string Video(string name, int seconds = 1)
        {
            string path = Path.Combine(Media, name);
            Functions.Run("ffmpeg", string.Format("-nostdin -v error -y -f lavfi -i testsrc=duration={0}:size=64x48:rate=10 -f lavfi -i sine=duration={0} -shortest \"{1}\"", seconds, path), out _);
            return path;
        }
    }
}
