// Stand-in for the host program's SDK (MediaHub.Sdk): the external playlist providers.
using System;
using System.IO;
using System.Windows.Threading;

namespace Olymp.Sdk.ExternalPlaylist.PlaylistProvider
{
    public abstract class ExternalPlaylistProvider : IPlaylistProvider
    {
        internal static readonly string ITunesFolder =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyMusic), "iTunes");
        internal static readonly string WMPPlaylistsFolder =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyMusic), "Playlists");

        public event EventHandler<PlaylistChangedEventArgs> PlaylistAdded;

        public event EventHandler<PlaylistChangedEventArgs> PlaylistRemoved;

        public static bool HasFileInSpecificPath(string path)
        {
            return false;
        }

        public void Initialize(Dispatcher dispatcher)
        {
        }

        public void Start()
        {
        }

        public void Stop()
        {
        }

        public void Dispose()
        {
        }
    }

    public class ITunesPlaylistProvider : ExternalPlaylistProvider
    {
    }

    public class WMPPlaylistProvider : ExternalPlaylistProvider
    {
    }
}
