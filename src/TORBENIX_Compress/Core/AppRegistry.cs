/*
 * Static holder for a product key, a product name, a trial tick count and a private registry key.
 */
using Microsoft.Win32;

namespace Core
{
    internal static class AppRegistry
    {
        public static string ProductKey;
        public static string ProductName;
        public static long TrialTicks;
        private static RegistryKey registryKey;
    }
}
