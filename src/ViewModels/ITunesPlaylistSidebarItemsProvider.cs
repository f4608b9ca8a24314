/*
 * Exported sidebar items provider for the music category: it hands the base a new
 * ITunesPlaylistProvider and a generator wrapping each playlist view model in an
 * ITunesPlaylistSidebarItem, so all behaviour lives in the base class.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;

using Ellemex.Library;

using Olymp.Plugins.ExternalPlaylist.Resources;
using Olymp.Sdk.Attributes;
using Olymp.Sdk.ExternalPlaylist.PlaylistProvider;
using Olymp.Sdk.Helper;
using Olymp.Sdk.Interfaces;
using Olymp.Sdk.Properties;
using Olymp.Sdk.ViewModels;

namespace Olymp.Plugins.ExternalPlaylist.ViewModels
{
    [ExportSidebarItemsProvider("SidebarCategory.Music", 4250)]
    public class ITunesPlaylistSidebarItemsProvider : ExternalPlaylistSidebarItemsProviderBase
    {
        [ImportingConstructor]
        public ITunesPlaylistSidebarItemsProvider()
            : base(new ITunesPlaylistProvider(), item => new ITunesPlaylistSidebarItem(item))
        {
        }
    }
}
