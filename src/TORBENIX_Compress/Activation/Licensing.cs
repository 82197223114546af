using System;
using System.IO;
using TORBENIX.Basics;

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
        private static readonly DateTime referenceDate = new DateTime(2000, 1, 1);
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

        public static LicenseType Type { get { return licenseType; } }

        public static int TrialLength { get { return TrialDays; } }

        /// <summary>
        /// Whole days of the trial left, counted from the first start.
        /// </summary>
        public static int DaysLeft
        {
            get { return Math.Max(0, TrialDays - (int)(DateTime.Now - installDate).TotalDays); }
        }

        /// <summary>
        /// True while the program may be used: a confirmed licence, or the trial running.
        /// </summary>
        public static bool MayRun
        {
            get { return licenseType == LicenseType.Full || licenseType == LicenseType.Demo; }
        }

        internal static string LicenseFile
        {
            get { return Path.Combine(Preferences.Licence.LicenceFolder, LicenseFileName); }
        }

        /// <summary>
        /// Reads the licence file, or starts the trial where there is none, counts this run and
        /// sets the licence type. A file whose checksum does not fit is Invalid.
        /// </summary>
        public static void Check()
        {
            machineId = Environment.MachineName;
            productId = ProductInfo.ProductCode.ToString();
            if (File.Exists(LicenseFile))
            {
                using (BinaryReader reader = new BinaryReader(File.OpenRead(LicenseFile)))
                {
                    installDate = referenceDate.AddTicks(reader.ReadInt64());
                    lastRunDate = referenceDate.AddTicks(reader.ReadInt64());
                    runCount = reader.ReadInt32();
                    checksum = reader.ReadUInt32();
                }
                if (checksum != Checksum())
                {
                    licenseType = LicenseType.Invalid;
                    return;
                }
            }
            else
            {
                installDate = DateTime.Now;
                runCount = 0;
            }
            lastRunDate = DateTime.Now;
            runCount++;
            Save();
            licenseType = DaysLeft > 0 ? LicenseType.Demo : LicenseType.None;
        }

        internal static void Save()
        {
            checksum = Checksum();
            using (BinaryWriter writer = new BinaryWriter(File.Create(LicenseFile)))
            {
                writer.Write((installDate - referenceDate).Ticks);
                writer.Write((lastRunDate - referenceDate).Ticks);
                writer.Write(runCount);
                writer.Write(checksum);
            }
        }

        private static uint Checksum()
        {
            ulong value = (ulong)installDate.Ticks * 31 + (ulong)lastRunDate.Ticks * 17 + (ulong)runCount + (ulong)ProductInfo.ProductCode;
            return (uint)(value ^ (value >> 32));
        }

        /// <summary>
        /// Checks the form of a product key: three groups of five letters or digits (dashes and
        /// spaces between them are left out), the first two digits the product code, and the sum
        /// of each group's characters, modulo 256, between KeyConstants' bounds. A key that passes
        /// is still to be confirmed by activation.
        /// </summary>
        public static KeyCheckResult CheckKey(string key)
        {
            key = (key ?? "").Replace("-", "").Replace(" ", "").ToUpperInvariant();
            if (key.Length != 15)
                return KeyCheckResult.InvalidLength;
            foreach (char c in key)
            {
                if (!(c >= 'A' && c <= 'Z') && !(c >= '0' && c <= '9'))
                    return KeyCheckResult.InvalidChar;
            }
            int product;
            if (!int.TryParse(key.Substring(0, 2), out product) || product != ProductInfo.ProductCode)
                return KeyCheckResult.InvalidProduct;
            for (int group = 0; group < 3; group++)
            {
                int sum = 0;
                foreach (char c in key.Substring(group * 5, 5))
                    sum += c;
                if (sum % 256 < KeyConstants.LowerBound || sum % 256 > KeyConstants.UpperBound)
                    return KeyCheckResult.InvalidGroup;
            }
            licenseKey = key;
            return KeyCheckResult.Valid;
        }

        /// <summary>
        /// The request sent for activation: the product, the key and this machine.
        /// </summary>
        public static string ActivationRequest
        {
            get { return string.Format("product={0}&key={1}&machine={2}", productId, licenseKey, machineId); }
        }

        /// <summary>
        /// Confirms an activation code against the key table (KeyConstants.KeyTable, CryptoTables),
        /// which is not filled in this build: no code is confirmed, and the licence stays as it is.
        /// </summary>
        public static bool Activate(string code)
        {
            return false;
        }
    }
}
