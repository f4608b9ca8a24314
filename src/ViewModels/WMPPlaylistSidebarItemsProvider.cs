/*
 * Exported sidebar items provider for the music category: it gives the base a new
 * WMPPlaylistProvider and a generator that wraps each playlist view model in a
 * WMPPlaylistSidebarItem, leaving all behaviour to the base class.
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
    [ExportSidebarItemsProvider("SidebarCategory.Music", 4260)]
    public class WMPPlaylistSidebarItemsProvider : ExternalPlaylistSidebarItemsProviderBase
    {
        [ImportingConstructor]
        public WMPPlaylistSidebarItemsProvider()
            : base(new WMPPlaylistProvider(), item => new WMPPlaylistSidebarItem(item))
        {
        }
    }
}
