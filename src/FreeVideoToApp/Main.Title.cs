/*
 * Combines a shared prefix with a fixed suffix into one static name for the iTunes playlist
 * setting. UpdateTitle hands all its work to the base form.
 */
namespace FreeVideoToApp
{
    using DVDVideoSoft.AppFx;
    using DVDVideoSoft.AppFxApi;
    using DVDVideoSoft.AVConverter;
    using DVDVideoSoft.Controls;
    using DVDVideoSoft.DialogForms;
    using DVDVideoSoft.PresetEditor;
    using DVDVideoSoft.Resources;
    using DVDVideoSoft.Utils;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public sealed partial class Main : DvsMain
    {
        public static readonly string iTunesPlaylistEnabled_PN;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static Main()
        {
            // Built once, before the type is first used, so every instance reads the same prefixed
            // name.
            iTunesPlaylistEnabled_PN = Controller.UI_EN + "iTunesPlaylistEnabled";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateTitle()
        {
            // UpdateTitle does nothing else; it passes true to the base reader.
            base.ReadSubscriptionInfo(true);
        }
    }
}
