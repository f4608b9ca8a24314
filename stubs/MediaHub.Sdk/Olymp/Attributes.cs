// Stand-in for the host program's SDK (MediaHub.Sdk): the MEF exports that the host looks for.
using System;
using System.ComponentModel.Composition;

using Olymp.Sdk.Interfaces;

namespace Olymp.Sdk.Attributes
{
    /// <summary>
    /// Exports an IOptionsDialog for the named option tab, with Tab and Order as metadata.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ExportOptionTabExtensionAttribute : ExportAttribute
    {
        public ExportOptionTabExtensionAttribute(string tab, double order)
            : base(typeof(IOptionsDialog))
        {
            this.Tab = tab;
            this.Order = order;
        }

        public string Tab { get; private set; }

        public double Order { get; private set; }
    }

    /// <summary>
    /// Exports an IItemsProvider for the named sidebar category, with Category and Order as
    /// metadata.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ExportSidebarItemsProviderAttribute : ExportAttribute
    {
        public ExportSidebarItemsProviderAttribute(string category, double order)
            : base(typeof(IItemsProvider))
        {
            this.Category = category;
            this.Order = order;
        }

        public string Category { get; private set; }

        public double Order { get; private set; }
    }
}
