using System;
using System.Windows;

namespace Olymp.Plugins.ExternalPlaylist.Example
{
    public static class Program
    {
        /// <summary>
        /// Creates the application first: the sidebar providers hook Application.Current.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            var application = new Application();
            application.Run(new MainWindow());
        }
    }
}
