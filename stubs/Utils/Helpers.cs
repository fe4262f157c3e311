// Stand-in for the framework's small helpers: strings, folders, the theme, the input filter, the
// registry and the program names (derived from the program's id).
using System;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Win32;

namespace DVDVideoSoft.Utils
{
    public static class HelperFunctions
    {
        public static bool IsNullOrEmptyString(string value)
        {
            return string.IsNullOrEmpty(value);
        }
    }

    public static class FormattingFunctions
    {
        public static bool IsTrueValue(object value)
        {
            return value != null && bool.TryParse(value.ToString(), out bool result) && result;
        }
    }

    public static class FileUtils
    {
        /// <summary>Creates the folder; where it cannot be, creates the alternate one and answers false.</summary>
        public static bool CreateDirectoryWithAlternate(string path, string alternate)
        {
            try
            {
                Directory.CreateDirectory(path);
                return true;
            }
            catch (Exception ex)
            {
                Log.Error("Cannot create " + path + ": " + ex.Message);
                Directory.CreateDirectory(alternate);
                return false;
            }
        }
    }

    public static class NativeMethods
    {
        /// <summary>Nonzero while visual styles are applied.</summary>
        public static int IsThemeActive()
        {
            return Application.RenderWithVisualStyles ? 1 : 0;
        }
    }

    public static class VideoDefs
    {
        public const string AllVideoFormatsFileDialogFilter = "All video files|*.avi;*.mp4;*.mkv;*.mov;*.wmv;*.flv;*.mpg;*.mpeg;*.webm;*.m4v;*.3gp;*.vob;*.ts";
    }

    public static class RegistryExtensions
    {
        /// <summary>Stores the value; a failure is logged, not thrown.</summary>
        public static void SetValueSafe(this RegistryKey key, string name, object value)
        {
            try
            {
                key.SetValue(name, value);
            }
            catch (Exception ex)
            {
                Log.Error("Registry: " + ex.Message);
            }
        }
    }

    public static class Programs
    {
        /// <summary>The running program's assembly name; the framework's own where there is no entry assembly (tests).</summary>
        public static readonly AssemblyName Current = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName();

        /// <summary>"FreeVideoToMP3Converter" gives "Free Video To MP3 Converter".</summary>
        public static string GetHumanName(string programId)
        {
            return Regex.Replace(programId, "(?<=[a-z0-9])(?=[A-Z])|(?<=[A-Z])(?=[A-Z][a-z])", " ");
        }

        /// <summary>"FreeVideoToMP3Converter" gives "free-video-to-mp3-converter".</summary>
        public static string GetProgramPageUrlSubstring(string programId)
        {
            return GetHumanName(programId).Replace(' ', '-').ToLowerInvariant();
        }
    }
}
