// Stand-in for the host program's SDK (MediaHub.Sdk): the external playlist contracts.
using System;
using System.Windows.Threading;

using Olymp.Sdk.ViewModels;

namespace Olymp.Sdk.ExternalPlaylist
{
    public interface IExternalPlaylistViewModel : IPlaylistViewModel
    {
        bool IsAutoPlaylist { get; }
    }
}

namespace Olymp.Sdk.ExternalPlaylist.PlaylistProvider
{
    public class PlaylistChangedEventArgs : EventArgs
    {
        public PlaylistChangedEventArgs(IPlaylistViewModel playlist)
        {
            this.Playlist = playlist;
        }

        public IPlaylistViewModel Playlist { get; private set; }
    }

    /// <summary>
    /// Lists the playlists of one external player and reports them while it is started.
    /// </summary>
    public interface IPlaylistProvider : IDisposable
    {
        event EventHandler<PlaylistChangedEventArgs> PlaylistAdded;

        event EventHandler<PlaylistChangedEventArgs> PlaylistRemoved;

        void Initialize(Dispatcher dispatcher);

        void Start();

        void Stop();
    }
}
