using System;

namespace Activation
{
    public static class Licensing
    {
        /// <summary>
        /// Length of the trial period in days.
        /// </summary>
        private const int TrialDays = 30;
        /// <summary>
        /// File name under which the license is stored. Renaming it orphans existing license files.
        /// </summary>
        private const string LicenseFileName = "brabbel200.bin";
        private const bool IsBetaBuild = false;
        /// <summary>
        /// Fixed point from which stored dates are measured. It is readonly, so it is set once per
        /// process.
        /// </summary>
        private static readonly DateTime referenceDate;
        private static string licenseKey;
        private static string licenseName;
        private static string machineId;
        private static string productId;
        private static LicenseType licenseType;
        private static uint checksum;
        private static DateTime installDate;
        private static DateTime lastRunDate;
        private static int runCount;

        /// <summary>
        /// The values are explicit and not contiguous, so code or data holding these numbers
        /// depends on them staying the same.
        /// </summary>
        public enum KeyCheckResult
        {
            Valid = 0,
            InvalidProduct = 1,
            InvalidLength = 2,
            InvalidChar = 4,
            InvalidGroup = 10,
        }

        /// <summary>
        /// The values are explicit, and stored numbers map onto these names, so do not reorder or
        /// renumber them.
        /// </summary>
        public enum LicenseType
        {
            Unknown = 0,
            None = 1,
            Invalid = 2,
            Demo = 3,
            Limited = 4,
            Beta = 5,
            Full = 6,
        }
    }
}
