namespace Core
{
    internal class CompressionWorker
    {
        /// <summary>
        /// The flags are kept apart, so stopping a run does not count as success or as cancel.
        /// </summary>
        private bool success;
        private bool canceled;
        private bool stop;
        private ConversionRequest request;
    }
}
