namespace Core
{
    internal class ConversionRequest
    {
        private string inputPath;
        private string outputPath;
        private ConversionMode mode;
        private VtsInfo vtsInfo;
        /// <summary>
        /// Only used in a way that fits the chosen mode; see ConversionMode.
        /// </summary>
        private int targetSize;

        /// <summary>
        /// The values are explicit, so changing them changes the number stored or passed for each
        /// mode.
        /// </summary>
        public enum ConversionMode
        {
            wholeDisc = 1,
            titleSet = 2,
        }
    }
}
