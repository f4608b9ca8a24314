// Stand-in for the host program's SDK (MediaHub.Sdk): the contracts of its extension points.
using System.Collections;

namespace Olymp.Sdk.Interfaces
{
    public interface IOptionsDialog
    {
        bool CanApply();

        void Apply();

        void Revert();
    }

    public interface IItemsProvider
    {
        IList Items { get; }
    }
}
