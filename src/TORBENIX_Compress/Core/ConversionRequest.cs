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
        /// The number of the title set to shrink in titleSet mode.
        /// </summary>
        private int titleSet;

        /// <summary>
        /// targetSize is in MB: the whole disc's in wholeDisc mode, the title set's in titleSet
        /// mode. Throws CompressionException when the request cannot run.
        /// </summary>
        public ConversionRequest(string inputPath, string outputPath, ConversionMode mode, VtsInfo vtsInfo, int targetSize, int titleSet)
        {
            if (vtsInfo == null || vtsInfo.TitleSets.Count == 0)
                throw new CompressionException("The input folder holds no DVD title sets.");
            if (string.IsNullOrEmpty(outputPath))
                throw new CompressionException("Choose an output folder.");
            this.inputPath = inputPath;
            this.outputPath = outputPath;
            this.mode = mode;
            this.vtsInfo = vtsInfo;
            this.targetSize = targetSize;
            this.titleSet = titleSet;
        }

        public string InputPath { get { return inputPath; } }
        public string OutputPath { get { return outputPath; } }
        public ConversionMode Mode { get { return mode; } }
        public VtsInfo VtsInfo { get { return vtsInfo; } }
        public int TargetSize { get { return targetSize; } }
        public int TitleSet { get { return titleSet; } }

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
