// Stand-in for the host program's SDK (MediaHub.Sdk): the playlist and sidebar view models.
using System.ComponentModel;
using System.Windows.Controls;

namespace Olymp.Sdk.ViewModels
{
    public interface IPlaylistViewModel : INotifyPropertyChanged
    {
        string PlaylistName { get; }
    }

    /// <summary>
    /// One entry of a sidebar category.
    /// </summary>
    public class SidebarItem : INotifyPropertyChanged
    {
        private string toolTip;
        private ContextMenu contextMenu;

        public event PropertyChangedEventHandler PropertyChanged;

        public string ToolTip
        {
            get { return this.toolTip; }
            set
            {
                this.toolTip = value;
                this.ReportPropertyChanged("ToolTip");
            }
        }

        public ContextMenu ContextMenu
        {
            get { return this.contextMenu; }
            set
            {
                this.contextMenu = value;
                this.ReportPropertyChanged("ContextMenu");
            }
        }

        protected void ReportPropertyChanged(string propertyName)
        {
            var handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// A sidebar entry that shows a playlist with an icon.
    /// </summary>
    public class PlaylistSidebarItem : SidebarItem
    {
        public PlaylistSidebarItem(string iconUri, IPlaylistViewModel playlist)
        {
            this.IconUri = iconUri;
            this.Playlist = playlist;
        }

        public string IconUri { get; private set; }

        public IPlaylistViewModel Playlist { get; private set; }
    }
}
