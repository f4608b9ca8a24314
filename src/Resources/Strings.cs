/*
 * Localized text for the external playlist plugin: StringId holds the resource keys as constants,
 * and Strings exposes one property per key that asks StringLoader for the matching text.
 */
namespace Olymp.Plugins.ExternalPlaylist.Resources
{
    using System.CodeDom.Compiler;
    using System.Diagnostics.CodeAnalysis;

    using Olymp.Sdk.Resources;


    /// <summary>
    /// Each constant's value is identical to its name, so a key can be referenced without repeating
    /// the string literal.
    /// </summary>
    internal static class StringId
    {
        public const string IDS_EXTERNALPLAYLISTPLUGIN_OPTIONDLG_EXTERNAL_PLAYLIST = "IDS_EXTERNALPLAYLISTPLUGIN_OPTIONDLG_EXTERNAL_PLAYLIST";

        public const string IDS_EXTERNALPLAYLISTPLUGIN_OPTIONDLG_LINK_TO_ITUNES_AND_WMP = "IDS_EXTERNALPLAYLISTPLUGIN_OPTIONDLG_LINK_TO_ITUNES_AND_WMP";

        public const string IDS_EXTERNALPLAYLISTPLUGIN_OPTIONDLG_AUTO_ADD_FOLDER = "IDS_EXTERNALPLAYLISTPLUGIN_OPTIONDLG_AUTO_ADD_FOLDER";

        public const string IDS_EXTERNALPLAYLISTPLUGIN_OPTIONDLG_TRIAL_NOTE = "IDS_EXTERNALPLAYLISTPLUGIN_OPTIONDLG_TRIAL_NOTE";

        public const string IDS_EXTERNALPLAYLISTPLUGIN_TOOLTIP_WMP = "IDS_EXTERNALPLAYLISTPLUGIN_TOOLTIP_WMP";

        public const string IDS_EXTERNALPLAYLISTPLUGIN_TOOLTIP_ITUNES = "IDS_EXTERNALPLAYLISTPLUGIN_TOOLTIP_ITUNES";
    }


    /// <summary>
    /// Every getter looks its text up again on each read; nothing is cached in this class.
    /// </summary>
    internal static class Strings
    {
        #region Constants
        #endregion



        #region Properties

        /// <summary>
        /// The attribute only silences the code-analysis rule about uncalled private code; it does
        /// not change what the getter does.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string IDS_EXTERNALPLAYLISTPLUGIN_OPTIONDLG_EXTERNAL_PLAYLIST
        {
            get { return StringLoader.LoadString("IDS_EXTERNALPLAYLISTPLUGIN_OPTIONDLG_EXTERNAL_PLAYLIST"); }
        }

        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string IDS_EXTERNALPLAYLISTPLUGIN_OPTIONDLG_LINK_TO_ITUNES_AND_WMP
        {
            get { return StringLoader.LoadString("IDS_EXTERNALPLAYLISTPLUGIN_OPTIONDLG_LINK_TO_ITUNES_AND_WMP"); }
        }

        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string IDS_EXTERNALPLAYLISTPLUGIN_OPTIONDLG_AUTO_ADD_FOLDER
        {
            get { return StringLoader.LoadString("IDS_EXTERNALPLAYLISTPLUGIN_OPTIONDLG_AUTO_ADD_FOLDER"); }
        }

        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string IDS_EXTERNALPLAYLISTPLUGIN_OPTIONDLG_TRIAL_NOTE
        {
            get { return StringLoader.LoadString("IDS_EXTERNALPLAYLISTPLUGIN_OPTIONDLG_TRIAL_NOTE"); }
        }

        /// <summary>
        /// Used as a composite format string by WMPPlaylistSidebarItem, with the playlist name as
        /// its only argument.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string IDS_EXTERNALPLAYLISTPLUGIN_TOOLTIP_WMP
        {
            get { return StringLoader.LoadString("IDS_EXTERNALPLAYLISTPLUGIN_TOOLTIP_WMP"); }
        }

        /// <summary>
        /// Used as a composite format string by ITunesPlaylistSidebarItem, with the playlist name
        /// as its only argument.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string IDS_EXTERNALPLAYLISTPLUGIN_TOOLTIP_ITUNES
        {
            get { return StringLoader.LoadString("IDS_EXTERNALPLAYLISTPLUGIN_TOOLTIP_ITUNES"); }
        }

        #endregion
    }
}
