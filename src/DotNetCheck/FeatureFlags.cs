/*
 * Holds one compile-time constant switch, Enabled, fixed at true.
 */
namespace DotNetCheck
{
    class FeatureFlags
    {
        public const bool Enabled = true;
    }
}
