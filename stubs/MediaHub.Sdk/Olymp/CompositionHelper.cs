// Stand-in for the host program's SDK (MediaHub.Sdk): the program's MEF container.
using System;
using System.ComponentModel.Composition.Hosting;

namespace Olymp.Sdk.Helper
{
    public sealed class CompositionHelper
    {
        private static readonly CompositionHelper defaultHelper = new CompositionHelper();
        private readonly CompositionContainer container;

        private CompositionHelper()
        {
            // One catalog over the program's folder, where the plug-ins lie beside the SDK.
            this.container = new CompositionContainer(new DirectoryCatalog(AppDomain.CurrentDomain.BaseDirectory));
        }

        public static CompositionHelper Default
        {
            get { return defaultHelper; }
        }

        public CompositionContainer Container
        {
            get { return this.container; }
        }
    }
}
