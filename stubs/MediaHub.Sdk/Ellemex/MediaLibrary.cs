// Stand-in for the host program's SDK (MediaHub.Sdk): the local media library, with its indexed
// folders kept in memory.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;

using Ellemex.Framework.MediaLibrary;
using Ellemex.Framework.MediaLibrary.FolderManagement;

using Olymp.Sdk.ExternalPlaylist.PlaylistProvider;
using Olymp.Sdk.Properties;

namespace Ellemex.MediaLibrary
{
    public static class MediaLibraries
    {
        private static readonly Lazy<LocalMediaLibrary> localLibrary =
            new Lazy<LocalMediaLibrary>(() => new LocalMediaLibrary());

        public static LocalMediaLibrary LocalLibrary
        {
            get { return localLibrary.Value; }
        }
    }
}

namespace Ellemex.Framework.MediaLibrary
{
    public class LocalMediaLibrary
    {
        private readonly ObservableCollection<IndexedFolder> indexedFolders =
            new ObservableCollection<IndexedFolder>();

        internal LocalMediaLibrary()
        {
            CommonSettings.Instance.PropertyChanged += this.CommonSettings_PropertyChanged;
            this.AddExternalPlaylistFolders();
        }

        public ObservableCollection<IndexedFolder> IndexedFolders
        {
            get { return this.indexedFolders; }
        }

        /// <summary>
        /// Runs the action with this library, at once and on the calling thread.
        /// </summary>
        public void BeginInvoke(Action<LocalMediaLibrary> action)
        {
            action(this);
        }

        private void CommonSettings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsAutoAddExternalPlaylistFolder")
            {
                this.AddExternalPlaylistFolders();
            }
        }

        /// <summary>
        /// While auto-add is on, indexes each external playlist folder that exists and is not
        /// indexed yet.
        /// </summary>
        private void AddExternalPlaylistFolders()
        {
            if (!CommonSettings.Instance.IsAutoAddExternalPlaylistFolder)
            {
                return;
            }
            foreach (string folder in new[] { ExternalPlaylistProvider.ITunesFolder, ExternalPlaylistProvider.WMPPlaylistsFolder })
            {
                if (Directory.Exists(folder) &&
                    !this.indexedFolders.Any(f => string.Equals(f.FolderPath, folder, StringComparison.OrdinalIgnoreCase)))
                {
                    this.indexedFolders.Add(new IndexedFolder(folder));
                }
            }
        }
    }
}

namespace Ellemex.Framework.MediaLibrary.FolderManagement
{
    public class IndexedFolder
    {
        public IndexedFolder(string folderPath)
        {
            this.FolderPath = folderPath;
        }

        public string FolderPath { get; private set; }
    }
}
