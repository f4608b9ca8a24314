// Stand-in for the host program's SDK (MediaHub.Sdk): reads a plug-in's string table.
using System.Collections.Concurrent;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;

namespace Olymp.Sdk.Resources
{
    public static class StringLoader
    {
        private static readonly ConcurrentDictionary<Assembly, ResourceManager> tables =
            new ConcurrentDictionary<Assembly, ResourceManager>();

        /// <summary>
        /// Returns the text for the key from the calling assembly's table, Resources/Strings.resx
        /// (built as "AssemblyName.Resources.Strings"), in the current UI culture.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string LoadString(string key)
        {
            ResourceManager table = tables.GetOrAdd(
                Assembly.GetCallingAssembly(),
                assembly => new ResourceManager(assembly.GetName().Name + ".Resources.Strings", assembly));
            return table.GetString(key);
        }
    }
}
