// Stand-in for the host program's SDK (MediaHub.Sdk): the program's settings, saved in a small XML
// file in the user's application-data folder.
using System;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;

namespace Olymp.Sdk.Properties
{
    public class CommonSettings : INotifyPropertyChanged
    {
        private static readonly string filePath = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "MediaHub", "CommonSettings.xml");
        private static readonly Lazy<CommonSettings> instance = new Lazy<CommonSettings>(Load);
        private bool isShowExternalPlaylists;
        private bool isAutoAddExternalPlaylistFolder;

        public event PropertyChangedEventHandler PropertyChanged;

        public static CommonSettings Instance
        {
            get { return instance.Value; }
        }

        public bool IsShowExternalPlaylists
        {
            get { return this.isShowExternalPlaylists; }
            set { this.Set(ref this.isShowExternalPlaylists, value, "IsShowExternalPlaylists"); }
        }

        public bool IsAutoAddExternalPlaylistFolder
        {
            get { return this.isAutoAddExternalPlaylistFolder; }
            set { this.Set(ref this.isAutoAddExternalPlaylistFolder, value, "IsAutoAddExternalPlaylistFolder"); }
        }

        public void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(filePath));
            using (var stream = File.Create(filePath))
            {
                new XmlSerializer(typeof(CommonSettings)).Serialize(stream, this);
            }
        }

        private static CommonSettings Load()
        {
            if (!File.Exists(filePath))
            {
                return new CommonSettings();
            }
            using (var stream = File.OpenRead(filePath))
            {
                return (CommonSettings)new XmlSerializer(typeof(CommonSettings)).Deserialize(stream);
            }
        }

        /// <summary>
        /// Reports the change only when the value really changes.
        /// </summary>
        private void Set(ref bool field, bool value, string propertyName)
        {
            if (field != value)
            {
                field = value;
                var handler = this.PropertyChanged;
                if (handler != null)
                {
                    handler(this, new PropertyChangedEventArgs(propertyName));
                }
            }
        }
    }
}
