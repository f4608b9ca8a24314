// Stand-in for the host program's SDK (MediaHub.Sdk): collection helpers.
using System.Collections;

namespace Ellemex.Library.Extensions
{
    public static class CollectionExtensions
    {
        public static bool IsNullOrEmpty(this IList list)
        {
            return list == null || list.Count == 0;
        }
    }
}
