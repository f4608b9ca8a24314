// Stand-in for the host program's SDK (MediaHub.Sdk): the external playlist providers. Each reads
// its player's files from the user's Music folder and follows their changes.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Threading;
using System.Xml;
using System.Xml.Linq;

namespace Olymp.Sdk.ExternalPlaylist.PlaylistProvider
{
    /// <summary>
    /// Reads the files that match a filter in one folder, reports each playlist they hold, and
    /// reads them again whenever they change while started.
    /// </summary>
    public abstract class ExternalPlaylistProvider : IPlaylistProvider
    {
        internal const string ITunesLibraryFileName = "iTunes Music Library.xml";
        internal static readonly string ITunesFolder =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyMusic), "iTunes");
        internal static readonly string WMPPlaylistsFolder =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyMusic), "Playlists");

        private readonly string folder;
        private readonly string filter;
        private readonly List<ExternalPlaylistViewModel> playlists = new List<ExternalPlaylistViewModel>();
        private Dispatcher dispatcher;
        private FileSystemWatcher watcher;
        private bool isStarted;

        protected ExternalPlaylistProvider(string folder, string filter)
        {
            this.folder = folder;
            this.filter = filter;
        }

        public event EventHandler<PlaylistChangedEventArgs> PlaylistAdded;

        public event EventHandler<PlaylistChangedEventArgs> PlaylistRemoved;

        /// <summary>
        /// True when the iTunes library file or the WMP Playlists folder lies in the folder or
        /// below it.
        /// </summary>
        public static bool HasFileInSpecificPath(string path)
        {
            string folder = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string iTunesLibraryFile = Path.Combine(ITunesFolder, ITunesLibraryFileName);
            return (File.Exists(iTunesLibraryFile) &&
                    iTunesLibraryFile.StartsWith(folder, StringComparison.OrdinalIgnoreCase)) ||
                   (Directory.Exists(WMPPlaylistsFolder) &&
                    (WMPPlaylistsFolder + Path.DirectorySeparatorChar).StartsWith(folder, StringComparison.OrdinalIgnoreCase));
        }

        public void Initialize(Dispatcher dispatcher)
        {
            this.dispatcher = dispatcher;
        }

        public void Start()
        {
            if (this.isStarted)
            {
                return;
            }
            this.isStarted = true;
            // A folder that does not exist gives no playlists and is not followed.
            if (Directory.Exists(this.folder))
            {
                this.watcher = new FileSystemWatcher(this.folder, this.filter);
                this.watcher.Changed += this.Watcher_Changed;
                this.watcher.Created += this.Watcher_Changed;
                this.watcher.Deleted += this.Watcher_Changed;
                this.watcher.Renamed += this.Watcher_Changed;
                this.watcher.EnableRaisingEvents = true;
            }
            this.Refresh();
        }

        public void Stop()
        {
            this.isStarted = false;
            if (this.watcher != null)
            {
                this.watcher.Dispose();
                this.watcher = null;
            }
            foreach (ExternalPlaylistViewModel playlist in this.playlists)
            {
                this.Report(this.PlaylistRemoved, playlist);
            }
            this.playlists.Clear();
        }

        public void Dispose()
        {
            this.Stop();
        }

        /// <summary>
        /// Reads one matching file: each playlist it holds, with an id that stays when it is
        /// renamed.
        /// </summary>
        internal abstract IEnumerable<ExternalPlaylistViewModel> Read(string path);

        private void Watcher_Changed(object sender, FileSystemEventArgs e)
        {
            // The watcher reports on a pool thread; the list changes on the dispatcher only.
            this.dispatcher.BeginInvoke(new Action(this.Refresh));
        }

        /// <summary>
        /// Reads the files again: a new playlist is added, a gone one removed, and a known one
        /// keeps its object and takes its new name.
        /// </summary>
        private void Refresh()
        {
            if (!this.isStarted)
            {
                return;
            }
            List<ExternalPlaylistViewModel> current;
            try
            {
                current = (Directory.Exists(this.folder) ? Directory.GetFiles(this.folder, this.filter) : new string[0])
                    .SelectMany(this.Read).ToList();
            }
            catch (Exception e) when (e is IOException || e is XmlException)
            {
                // A file still being written; the watcher reports again when it is done.
                return;
            }
            foreach (ExternalPlaylistViewModel gone in this.playlists.Where(p => !current.Any(c => c.Id == p.Id)).ToList())
            {
                this.playlists.Remove(gone);
                this.Report(this.PlaylistRemoved, gone);
            }
            foreach (ExternalPlaylistViewModel playlist in current)
            {
                ExternalPlaylistViewModel known = this.playlists.FirstOrDefault(p => p.Id == playlist.Id);
                if (known != null)
                {
                    known.PlaylistName = playlist.PlaylistName;
                }
                else
                {
                    this.playlists.Add(playlist);
                    this.Report(this.PlaylistAdded, playlist);
                }
            }
        }

        private void Report(EventHandler<PlaylistChangedEventArgs> handler, ExternalPlaylistViewModel playlist)
        {
            if (handler != null)
            {
                handler(this, new PlaylistChangedEventArgs(playlist));
            }
        }
    }

    /// <summary>
    /// The playlists of iTunes Music Library.xml in the iTunes folder of the user's Music folder.
    /// </summary>
    public class ITunesPlaylistProvider : ExternalPlaylistProvider
    {
        public ITunesPlaylistProvider()
            : base(ITunesFolder, ITunesLibraryFileName)
        {
        }

        /// <summary>
        /// The file is an XML property list: the top dict's Playlists array holds a dict for each
        /// playlist. The master library entry is left out; a smart playlist has Smart Info.
        /// </summary>
        internal override IEnumerable<ExternalPlaylistViewModel> Read(string path)
        {
            XDocument library;
            using (XmlReader reader = XmlReader.Create(path, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore }))
            {
                library = XDocument.Load(reader);
            }
            XElement playlists = ValueOf(library.Root.Element("dict"), "Playlists");
            return (playlists == null ? Enumerable.Empty<XElement>() : playlists.Elements("dict"))
                .Where(playlist => ValueOf(playlist, "Master") == null)
                .Select(playlist => new ExternalPlaylistViewModel(
                    ValueOf(playlist, "Playlist Persistent ID").Value,
                    ValueOf(playlist, "Name").Value,
                    ValueOf(playlist, "Smart Info") != null));
        }

        private static XElement ValueOf(XElement dict, string key)
        {
            XElement keyElement = dict.Elements("key").FirstOrDefault(k => k.Value == key);
            return keyElement == null ? null : keyElement.ElementsAfterSelf().FirstOrDefault();
        }
    }

    /// <summary>
    /// The *.wpl files of the Playlists folder of the user's Music folder, one playlist each.
    /// </summary>
    public class WMPPlaylistProvider : ExternalPlaylistProvider
    {
        public WMPPlaylistProvider()
            : base(WMPPlaylistsFolder, "*.wpl")
        {
        }

        /// <summary>
        /// Named by its head/title; an auto playlist holds a smartPlaylist element.
        /// </summary>
        internal override IEnumerable<ExternalPlaylistViewModel> Read(string path)
        {
            XDocument playlist = XDocument.Load(path);
            XElement head = playlist.Root.Element("head");
            return new[]
            {
                new ExternalPlaylistViewModel(
                    path, head == null ? null : (string)head.Element("title"), playlist.Descendants("smartPlaylist").Any())
            };
        }
    }

    /// <summary>
    /// One external playlist, the same object from added to removed.
    /// </summary>
    internal sealed class ExternalPlaylistViewModel : IExternalPlaylistViewModel
    {
        private string playlistName;

        public ExternalPlaylistViewModel(string id, string playlistName, bool isAutoPlaylist)
        {
            this.Id = id;
            this.playlistName = playlistName;
            this.IsAutoPlaylist = isAutoPlaylist;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string Id { get; private set; }

        public bool IsAutoPlaylist { get; private set; }

        public string PlaylistName
        {
            get { return this.playlistName; }
            set
            {
                if (this.playlistName != value)
                {
                    this.playlistName = value;
                    var handler = this.PropertyChanged;
                    if (handler != null)
                    {
                        handler(this, new PropertyChangedEventArgs("PlaylistName"));
                    }
                }
            }
        }
    }
}
