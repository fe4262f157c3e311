// Stand-in for the framework's log: lines with their level, appended to a file in the temp folder.
using System;
using System.IO;

namespace DVDVideoSoft.Utils
{
    /// <summary>
    /// Appends each message, timestamped and level-tagged, to a temp-folder file named after the
    /// running program.
    /// </summary>
    public static class Log
    {
        public static readonly string FileName = Path.Combine(Path.GetTempPath(), Programs.Current.Name + ".log");

        public static bool IsTraceEnabled { get; set; }
        public static bool IsInfoEnabled { get; set; } = true;
        public static bool IsErrorEnabled { get; set; } = true;

        public static void Trace(string message)
        {
            Write("TRACE", message);
        }

        public static void Info(string message)
        {
            Write("INFO", message);
        }

        public static void Error(string message)
        {
            Write("ERROR", message);
        }

        private static void Write(string level, string message)
        {
            lock (FileName)
                File.AppendAllText(FileName, DateTime.Now.ToString("s") + " " + level + " " + message + Environment.NewLine);
        }
    }
}
