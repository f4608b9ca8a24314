/*
 * Option-tab control that stages two settings, showing external playlists and auto-adding their
 * folder, and writes them to CommonSettings only when Apply runs. On Loaded it copies both values
 * from CommonSettings and starts mirroring later auto-add changes, and Unloaded stops that
 * mirroring. Turning the show option on first goes through a license check, while turning it off
 * never does. A watcher on the local library's indexed folders clears the staged auto-add value
 * when a removed folder still held files, and Apply uses that flag to cycle the stored setting off
 * and on.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

using Ellemex.Framework.MediaLibrary;
using Ellemex.Framework.MediaLibrary.FolderManagement;
using Ellemex.Library;
using Ellemex.Library.Extensions;
using Ellemex.License;
using Ellemex.MediaLibrary;

using Olymp.Plugins.ExternalPlaylist.Resources;
using Olymp.Plugins.ExternalPlaylist.ViewModels;
using Olymp.Sdk.Attributes;
using Olymp.Sdk.ExternalPlaylist.PlaylistProvider;
using Olymp.Sdk.Helper;
using Olymp.Sdk.Interfaces;
using Olymp.Sdk.Properties;
using Olymp.Sdk.ViewModels;

namespace Olymp.Plugins.ExternalPlaylist.OptionTabs
{
    /// <summary>
    /// Interaction logic for ExternalPlaylistOptionExtension.xaml
    /// </summary>
    [ExportOptionTabExtension("LibraryOptionTab", 5000d)]
    public partial class ExternalPlaylistOptionExtension : UserControl, IOptionsDialog, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing dependency property for the staged auto-add value; its false default is
        /// overwritten from CommonSettings on every Loaded.
        /// </summary>
        public static readonly DependencyProperty IsAutoAddExternalPlaylistFolderProperty =
            DependencyProperty.Register("IsAutoAddExternalPlaylistFolder", typeof(bool),
            typeof(ExternalPlaylistOptionExtension), new PropertyMetadata(false));
        /// <summary>
        /// Set when an indexed folder that still holds files is removed; reset on each Loaded and
        /// read only by Apply.
        /// </summary>
        private bool isFolderRemoved;
        /// <summary>
        /// Staged show value; only the property setter below changes it, so a rejected license
        /// check leaves it false.
        /// </summary>
        private bool isShowExternalPlaylists;

        public ExternalPlaylistOptionExtension()
        {
            // The subscription is queued through the library's BeginInvoke, so it may only be in
            // place after the constructor has returned.
            MediaLibraries.LocalLibrary.BeginInvoke(mediaLibrary =>
                {
                    mediaLibrary.IndexedFolders.CollectionChanged += IndexedFolders_CollectionChanged;
                });
            InitializeComponent();

            Loaded += Self_Loaded;
            Unloaded += Self_Unloaded;
        }



        /// <summary>
        /// Setting true runs the license check and is dropped without notification when the check
        /// reports a limitation; setting false is accepted as is, and an equal value does nothing.
        /// </summary>
        public bool IsShowExternalPlaylists
        {
            get
            {
                return this.isShowExternalPlaylists;
            }
            set
            {
                if (this.isShowExternalPlaylists != value)
                {
                    // need check license, if user want to enable this feature.
                    if (!this.isShowExternalPlaylists)
                    {
                        // If the wrapped call times out, isLimited keeps this false and the enable
                        // goes through.
                        bool isLimited = false;
                        try
                        {
                            using (var adv = Ellemex.Library.AdvertisingSessionWrapper.Create())
                            {
                                adv.PrepareOnRetry(null).Monitor(
                                    () =>
                                    {
                                        // A false result from GetLimitation marks the feature as
                                        // limited and blocks the enable.
                                        isLimited = !LicenseLimitationId.PlaylistLinksExternalPlayer.GetLimitation(GetLimitation_Flag.Default);
                                    });
                            }
                        }
                        catch (TimeoutException tex)
                        {
                            Trace.TraceWarning("Timeout in AdvertisingSessionWrapper: {0}", tex.ToString());
                        }
                        if (!isLimited)
                        {
                            this.isShowExternalPlaylists = value;
                            ReportPropertyChanged("IsShowExternalPlaylists");
                        }
                    }
                    else
                    {
                        this.isShowExternalPlaylists = value;
                        ReportPropertyChanged("IsShowExternalPlaylists");
                    }
                }
            }
        }

        /// <summary>
        /// Negates the same limitation query made with the IsTrialVersion flag; it is evaluated on
        /// every get and raises no change notification.
        /// </summary>
        public bool IsTrialVersion
        {
            get
            {
                return !LicenseLimitationId.PlaylistLinksExternalPlayer.GetLimitation(GetLimitation_Flag.IsTrialVersion);
            }
        }

        public bool IsAutoAddExternalPlaylistFolder
        {
            get { return (bool)GetValue(IsAutoAddExternalPlaylistFolderProperty); }
            set { SetValue(IsAutoAddExternalPlaylistFolderProperty, value); }
        }

        #region EventHanlder
        private void IndexedFolders_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Dispatcher.BeginInvoke moves the work onto this control's thread, which WPF requires
            // before a dependency property can be set.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                if (e != null &&
                    e.Action == NotifyCollectionChangedAction.Remove && e.OldItems != null &&
                    !e.OldItems.IsNullOrEmpty())
                {
                    // Stops at the first removed folder that still holds files, because one match
                    // is enough to clear the staged auto-add value.
                    foreach (IndexedFolder indexedFolder in e.OldItems)
                    {
                        if (ExternalPlaylistProvider.HasFileInSpecificPath(indexedFolder.FolderPath))
                        {
                            this.isFolderRemoved = true;
                            IsAutoAddExternalPlaylistFolder = false;
                            return;
                        }
                    }
                }
            }));
        }

        // Dynamic connect/disconnect event handler for CommonSettings. according to delete external playlist folder(s).
        private void Self_Unloaded(object obj, RoutedEventArgs e)
        {
            CommonSettings.Instance.PropertyChanged -= CommonSettings_PropertyChanged;
        }
        private void Self_Loaded(object obj, RoutedEventArgs e)
        {
            // Each load starts a fresh editing session: the removal flag is cleared and both
            // staged values are taken from the stored settings.
            this.isFolderRemoved = false;
            IsShowExternalPlaylists = CommonSettings.Instance.IsShowExternalPlaylists;
            IsAutoAddExternalPlaylistFolder = CommonSettings.Instance.IsAutoAddExternalPlaylistFolder;
            // Paired with the unsubscribe in Self_Unloaded so an unloaded tab keeps no handler on
            // the shared settings object.
            CommonSettings.Instance.PropertyChanged += CommonSettings_PropertyChanged;
        }

        private void CommonSettings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the auto-add setting is mirrored; outside changes to the show setting are
            // picked up at the next Loaded.
            if (e.PropertyName.Equals("IsAutoAddExternalPlaylistFolder"))
            {
                IsAutoAddExternalPlaylistFolder = CommonSettings.Instance.IsAutoAddExternalPlaylistFolder;
            }
        }
        #endregion
        #region IOptionDialog methods

        /// <summary>
        /// No staged combination is invalid, so Apply is always allowed.
        /// </summary>
        public bool CanApply()
        {
            return true;
        }

        public void Apply()
        {
            // Runs only when a folder holding files was removed yet both the staged and stored
            // auto-add values are on, for example after the user ticks the box again.
            if (this.isFolderRemoved && IsShowExternalPlaylists &&
                IsAutoAddExternalPlaylistFolder && CommonSettings.Instance.IsAutoAddExternalPlaylistFolder)
            {
                // re-connect, re-check auto add folder.
                CommonSettings.Instance.IsAutoAddExternalPlaylistFolder = false;
                // The stored value ends at true, as it was before, so the auto-add comparison
                // below finds no difference.
                CommonSettings.Instance.IsAutoAddExternalPlaylistFolder = true;
            }

            // Save is called only if at least one stored value actually changed; an Apply with
            // nothing changed writes nothing.
            bool save = false;
            if (CommonSettings.Instance.IsShowExternalPlaylists != IsShowExternalPlaylists)
            {
                CommonSettings.Instance.IsShowExternalPlaylists = IsShowExternalPlaylists;
                save = true;
            }
            if (CommonSettings.Instance.IsAutoAddExternalPlaylistFolder != IsAutoAddExternalPlaylistFolder)
            {
                CommonSettings.Instance.IsAutoAddExternalPlaylistFolder = IsAutoAddExternalPlaylistFolder;
                save = true;
            }
            if (save)
            {
                CommonSettings.Instance.Save();
            }
        }

        /// <summary>
        /// Nothing to undo: staged values live only in this control, and the next Loaded reloads
        /// them from CommonSettings.
        /// </summary>
        public void Revert()
        {
        }
        #endregion IOptionDialog methods        
        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged once per name, in order; a null array throws only when a handler
        /// is subscribed and is ignored otherwise.
        /// </summary>
        public void ReportPropertyChanged(params string[] propertyNames)
        {
            if (this.PropertyChanged != null)
            {
                if (propertyNames == null)
                {
                    throw new ArgumentNullException("propertyNames");
                }
                foreach (string propertyName in propertyNames)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }
        }
        #endregion
    }
}
