/*
 * Shared base for sidebar item providers that list playlists from an external IPlaylistProvider.
 * Playlist view models reported by the provider are queued onto the application dispatcher and
 * kept in a sorted observable list, and Items exposes that list wrapped one-to-one into
 * SidebarItem objects built by the subclass's generator. The provider runs only while
 * CommonSettings.IsShowExternalPlaylists is on: the constructor starts it if the setting is set,
 * and each later change of the setting starts or stops it. Dispose, also triggered by application
 * exit, unhooks the settings and exit events and disposes the provider.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;

using Ellemex.Library;
using Ellemex.Library.Extensions;

using Olymp.Plugins.ExternalPlaylist.Resources;
using Olymp.Sdk.ExternalPlaylist;
using Olymp.Sdk.ExternalPlaylist.PlaylistProvider;
using Olymp.Sdk.Helper;
using Olymp.Sdk.Interfaces;
using Olymp.Sdk.Properties;
using Olymp.Sdk.ViewModels;

namespace Olymp.Plugins.ExternalPlaylist.ViewModels
{
    public abstract class ExternalPlaylistSidebarItemsProviderBase : IItemsProvider, IDisposable
    {
        /// <summary>
        /// Source list in display order; only the dispatcher callbacks below modify it, and each
        /// change flows on into items.
        /// </summary>
        private readonly ObservableCollection<IPlaylistViewModel> playlists =
            new ObservableCollection<IPlaylistViewModel>();
        /// <summary>
        /// Wrapper view over playlists that holds one SidebarItem per entry, built by the generator
        /// passed to the constructor.
        /// </summary>
        private readonly ObservableWrappedCollection<IPlaylistViewModel, SidebarItem> items;
        private readonly IPlaylistProvider playlistProvider;


        /// <summary>
        /// The added and removed handlers are attached before Initialize and Start so playlists
        /// announced at start-up are caught; because they only queue work on the dispatcher, they
        /// can fire before the fields below are assigned.
        /// </summary>
        protected ExternalPlaylistSidebarItemsProviderBase(
            IPlaylistProvider playlistProvider, Func<IPlaylistViewModel, SidebarItem> sidebarItemGenerator)
        {
            if (playlistProvider == null)
            {
                throw new ArgumentNullException("playlistProvider");
            }
            playlistProvider.PlaylistAdded += playlistProvider_PlaylistAdded;
            playlistProvider.PlaylistRemoved += playlistProvider_PlaylistRemoved;
            playlistProvider.Initialize(Application.Current.Dispatcher);

            if (CommonSettings.Instance.IsShowExternalPlaylists)
            {
                playlistProvider.Start();
            }
            CommonSettings.Instance.PropertyChanged += CommonSettings_PropertyChanged;

            this.playlistProvider = playlistProvider;
            this.items = new ObservableWrappedCollection<IPlaylistViewModel, SidebarItem>(playlists, sidebarItemGenerator);
            // Exit triggers Dispose so the provider is released even if nothing else disposes this
            // object.
            Application.Current.Exit += OnAppExit;
        }



        public IList Items
        {
            get { return this.items; }
        }

        #region EventHandlers
        /// <summary>
        /// Only IsShowExternalPlaylists matters here: on maps to Start and off to Stop on the
        /// provider.
        /// </summary>
        private void CommonSettings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsShowExternalPlaylists"))
            {
                if (CommonSettings.Instance.IsShowExternalPlaylists)
                {
                    this.playlistProvider.Start();
                }
                else
                {
                    this.playlistProvider.Stop();
                }
            }
        }

        private void playlistProvider_PlaylistRemoved(object sender, PlaylistChangedEventArgs e)
        {
            // Removal is queued onto the dispatcher just like additions, so both run on one thread
            // in the order they arrived; a playlist not in the list is simply not found.
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                                                                  {
                                                                      this.playlists.Remove(e.Playlist);
                                                                  }));
        }

        private void playlistProvider_PlaylistAdded(object sender, PlaylistChangedEventArgs e)
        {
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                                                                  {
                                                                      // The insert index is the number of existing entries
                                                                      // that sort before the new one, which works because
                                                                      // every entry went in through this same rule. Normal
                                                                      // playlists come before auto playlists; within a
                                                                      // group, or when either side is not an
                                                                      // IExternalPlaylistViewModel, names are compared in
                                                                      // the current culture and ties go after existing
                                                                      // ones. Example: with [A normal, C normal, B auto],
                                                                      // adding B normal counts only A, giving index 1;
                                                                      // adding A auto counts both normal lists but not B,
                                                                      // giving index 2.
                                                                      int insertAtIndex =
                                                                          this.playlists.Count(list =>
                                                                                               {
                                                                                                   var listNew =
                                                                                                       list as
                                                                                                       IExternalPlaylistViewModel;
                                                                                                   var listAdd =
                                                                                                       e.Playlist as
                                                                                                       IExternalPlaylistViewModel;

                                                                                                   if (listNew != null &&
                                                                                                       listAdd != null)
                                                                                                   {
                                                                                                       // listNew is normal and listAdd is auto, count it: auto lists go after the normal lists.
                                                                                                       if (listNew.IsAutoPlaylist == false &&
                                                                                                           listAdd.IsAutoPlaylist)
                                                                                                       {
                                                                                                           return true;
                                                                                                       }
                                                                                                       // listNew is auto and listAdd is normal, just put it before the auto list.
                                                                                                       if (listNew.IsAutoPlaylist &&
                                                                                                           listAdd.IsAutoPlaylist ==
                                                                                                           false)
                                                                                                       {
                                                                                                           return false;
                                                                                                       }
                                                                                                   }
                                                                                                       
                                                                                                   // no matter normal or auto list, compare between the playlist and the newly added playlist.
                                                                                                   return string.Compare(list.PlaylistName,
                                                                                                                e.Playlist.PlaylistName,
                                                                                                                StringComparison.CurrentCulture) <= 0;
                                                                                               });
                                                                      this.playlists.Insert(insertAtIndex, e.Playlist);
                                                                  }));
        }
        #endregion
        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Detaches from the application and settings events before disposing the provider, so a
        /// late settings change cannot call Start or Stop on a disposed provider.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Application.Current.Exit -= OnAppExit;
                CommonSettings.Instance.PropertyChanged -= CommonSettings_PropertyChanged;
                if (playlistProvider != null)
                {
                    playlistProvider.Dispose();
                }
            }
        }

        /// <summary>
        /// Disposes this object when the application exits; Dispose removes this handler first.
        /// </summary>
        private void OnAppExit(object sender, EventArgs e)
        {
            this.Dispose();
        }
        #endregion
    }
}
