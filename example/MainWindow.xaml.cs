/*
 * Builds the example window from the MEF exports. The sidebar gets the item lists of each
 * IItemsProvider exported for the Music category, and the options area gets each IOptionsDialog
 * exported for the library option tab, both sorted by their Order metadata. The folder list is
 * bound to the local library's indexed folders, so removing a folder edits that shared collection.
 * Apply applies only the tabs whose CanApply is true.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using Ellemex.Framework.MediaLibrary.FolderManagement;
using Ellemex.MediaLibrary;

using Olymp.Sdk.Helper;
using Olymp.Sdk.Interfaces;

namespace Olymp.Plugins.ExternalPlaylist.Example
{
    /// <summary>
    /// The Music sidebar and the Library options, filled from the plug-ins' MEF exports.
    /// </summary>
    public partial class MainWindow : Window
    {
        private readonly List<IOptionsDialog> optionTabs;

        public MainWindow()
        {
            InitializeComponent();
            this.Sidebar.ItemsSource = GetExports<IItemsProvider>("Category", "SidebarCategory.Music")
                .Select(provider => provider.Items).ToList();
            this.optionTabs = GetExports<IOptionsDialog>("Tab", "LibraryOptionTab");
            this.OptionTabs.ItemsSource = this.optionTabs;
            this.Folders.ItemsSource = MediaLibraries.LocalLibrary.IndexedFolders;
        }

        /// <summary>
        /// The exports of T whose metadata key holds the value, in the order of their metadata.
        /// </summary>
        private static List<T> GetExports<T>(string key, string value)
        {
            // An export whose metadata lacks the key or Order throws here rather than being
            // skipped.
            return CompositionHelper.Default.Container.GetExports<T, IDictionary<string, object>>()
                .Where(export => (string)export.Metadata[key] == value)
                .OrderBy(export => (double)export.Metadata["Order"])
                .Select(export => export.Value).ToList();
        }

        private void Remove_Click(object sender, RoutedEventArgs e)
        {
            // With nothing selected this removes null, which matches no folder and changes
            // nothing.
            MediaLibraries.LocalLibrary.IndexedFolders.Remove((IndexedFolder)this.Folders.SelectedItem);
        }

        private void Apply_Click(object sender, RoutedEventArgs e)
        {
            foreach (IOptionsDialog optionTab in this.optionTabs.Where(optionTab => optionTab.CanApply()))
            {
                optionTab.Apply();
            }
        }
    }
}
