// Stand-in for the framework's system functions: the finish sound and the shutdown only log (no
// sound device, no power-off); Run starts a tool such as ffmpeg and waits for it.
using System.Diagnostics;

namespace DVDVideoSoft.Utils
{
    public delegate void VoidIntDelegate(int value);

    public class EventArgs<T> : System.EventArgs
    {
        public EventArgs(T value)
        {
            Value = value;
        }

        public T Value { get; }
    }

    public static class Functions
    {
        public enum FinishSound
        {
            Success,
            Stopped
        }

        public static void PlayFinishSound(FinishSound sound)
        {
            Log.Info("Finish sound: " + sound);
        }

        public static void Shutdown(bool force, bool powerOff)
        {
            Log.Info("Shutdown requested (force: " + force + ", power off: " + powerOff + "); the stand-in does not shut down.");
        }

        /// <summary>Runs the tool and answers what it wrote to standard output.</summary>
        public static string Run(string tool, string arguments, out int exitCode)
        {
            using (Process process = Start(tool, arguments))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                exitCode = process.ExitCode;
                return output;
            }
        }

        public static Process Start(string tool, string arguments)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo(tool, arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                CreateNoWindow = true
            };
            return Process.Start(startInfo);
        }
    }
}
