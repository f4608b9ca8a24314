/*
 * Sidebar entry for a playlist from WMPPlaylistProvider. It shows the playlist with a fixed icon
 * and a shared context menu, and keeps its tooltip matched to the view model's PlaylistName
 * through a property binding that Dispose releases.
 */
using System;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

using Ellemex.Library;

using Olymp.Plugins.ExternalPlaylist.Resources;
using Olymp.Sdk;
using Olymp.Sdk.ExternalPlaylist.PlaylistProvider;
using Olymp.Sdk.Helper;
using Olymp.Sdk.Properties;
using Olymp.Sdk.ViewModels;

namespace Olymp.Plugins.ExternalPlaylist.ViewModels
{
    public class WMPPlaylistSidebarItem : PlaylistSidebarItem, IDisposable
    {
        #region private var
        private PropertyBinding<string> playlistNameBinding;
        #endregion private var

        #region ctors
        public WMPPlaylistSidebarItem(IPlaylistViewModel viewModel)
            : base("pack://application:,,,/MediaHub.Sdk;Component/Resources/Icons/music_playlist_WMP_16.png", viewModel)
        {
            // Fetched by contract name from the composition container; when nothing is exported
            // under that name GetExportedValueOrDefault returns null and the item has no menu.
            ContextMenu = CompositionHelper.Default.Container.GetExportedValueOrDefault<System.Windows.Controls.ContextMenu>(
                @"ExternalPlaylistSidebarItem.ContextMenu");

            // Tracks PlaylistName on the view model so each rename produces a new tooltip.
            playlistNameBinding = new PropertyBinding<string>(viewModel, "PlaylistName");
            playlistNameBinding.ValueChanged += playlistNameBinding_ValueChanged;

            // Uses the binding's current value for the first tooltip; later names come in through
            // playlistNameBinding_ValueChanged.
            this.ToolTip = string.Format(CultureInfo.CurrentCulture, Strings.IDS_EXTERNALPLAYLISTPLUGIN_TOOLTIP_WMP, playlistNameBinding.Value);
        }
        #endregion ctors

        #region EventHandlers
        private void playlistNameBinding_ValueChanged(object sender, PropertyChangedEventArgs<string> e)
        {
            ToolTip = string.Format(CultureInfo.CurrentCulture, Strings.IDS_EXTERNALPLAYLISTPLUGIN_TOOLTIP_WMP, e.NewValue);
        }
        #endregion EventHandlers

        #region IDisposable
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Clearing the field after disposal makes a repeated Dispose call do nothing.
                if (playlistNameBinding != null)
                {
                    playlistNameBinding.Dispose();
                    playlistNameBinding = null;
                }
            }
        }
        #endregion IDisposable
    }
}
