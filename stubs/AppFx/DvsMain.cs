// Stand-in for the framework's main-window base: profile folder, registry key, settings,
// converter, progress dialog, fonts and the title with the subscription state.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DVDVideoSoft.AppFxApi;
using DVDVideoSoft.AVConverter;
using DVDVideoSoft.DialogForms;
using DVDVideoSoft.Utils;
using Microsoft.Win32;

namespace DVDVideoSoft.AppFx
{
    public static class Controller
    {
        public const string UI_EN = "UI.";
    }

    public enum UIProgressState
    {
        NoProgress,
        Normal
    }

    public enum ResourceKey
    {
        ConvertingStoppedByUser,
        InterruptedBySpecificError
    }

    public class OutputSettings
    {
        public int VideoWidth { get; set; }
        public int VideoHeight { get; set; }
    }

    public class DvsMain : Form
    {
        public const string App_TagsEditingEnabled_EN = "App.TagsEditingEnabled";

        protected readonly string appPersonalProfileDir;
        protected readonly RegistryKey registry;
        protected readonly PropertyBag propman = new PropertyBag();
        protected Splash splash;
        private readonly SettingsProvider provider;
        private readonly AudioConverter converter = new AudioConverter();
        private readonly OutputSettings outputSettings = new OutputSettings();
        private FormProgress progressDialog;

        public DvsMain()
        {
            string programName = Programs.Current.Name;
            appPersonalProfileDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), programName);
            Directory.CreateDirectory(appPersonalProfileDir);
            registry = Registry.CurrentUser.CreateSubKey(@"Software\" + programName);
            provider = new SettingsProvider(Path.Combine(appPersonalProfileDir, "settings.txt"));
        }

        /// <summary>The taskbar stand-in: the state is only kept.</summary>
        public UIProgressState ProgressState { get; private set; }

        /// <summary>The subscription stand-in always answers "not subscribed".</summary>
        public bool Subscribed
        {
            get { return false; }
        }

        public void SetSplash(Splash splash)
        {
            this.splash = splash;
        }

        public string GetAppTitleWithVersion()
        {
            return Programs.GetHumanName(Programs.Current.Name) + " " + Programs.Current.Version.ToString(3);
        }

        protected void ReadSubscriptionInfo(bool updateTitle)
        {
            if (updateTitle)
                Text = GetAppTitleWithVersion() + (Subscribed ? "" : " (not subscribed)");
        }

        public SettingsProvider GetProvider()
        {
            return provider;
        }

        public FormProgress GetProgressDialog()
        {
            if (progressDialog == null || progressDialog.IsDisposed)
                progressDialog = new FormProgress { Owner = this };
            return progressDialog;
        }

        public AudioConverter GetConverter()
        {
            return converter;
        }

        public OutputSettings GetOutputSettings()
        {
            return outputSettings;
        }

        public object GetTextResource(ResourceKey key)
        {
            return key == ResourceKey.ConvertingStoppedByUser
                ? "Converting was stopped: some files were not converted."
                : "Converting was interrupted by an error: no file was converted.";
        }

        public string GetInputFileFilter()
        {
            return VideoDefs.AllVideoFormatsFileDialogFilter;
        }

        public void ChangeProgressState(UIProgressState state)
        {
            ProgressState = state;
        }

        public Font GetLabelFont()
        {
            return new Font(FontFamily.GenericSansSerif, 8.25F);
        }

        public Font GetCaptionFont()
        {
            return new Font(FontFamily.GenericSansSerif, 9F, FontStyle.Bold);
        }

        public Font GetButtonFont()
        {
            return new Font(FontFamily.GenericSansSerif, 9F);
        }

        public Font GetTextFont()
        {
            return new Font(FontFamily.GenericSansSerif, 9F);
        }
    }
}
