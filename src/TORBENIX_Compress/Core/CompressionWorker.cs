using System.Threading;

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

        public CompressionWorker(ConversionRequest request)
        {
            this.request = request;
        }

        /// <summary>
        /// True once the run has ended, for whatever reason.
        /// </summary>
        public bool Stopped { get { return stop; } }
        public bool Success { get { return success; } }
        public bool Canceled { get { return canceled; } }

        /// <summary>
        /// Runs the request through the native library on a worker thread.
        /// </summary>
        public void Start()
        {
            Thread thread = new Thread(Run);
            thread.IsBackground = true;
            thread.Start();
        }

        public void Cancel()
        {
            canceled = true;
            NativeMethods.CancelShrink();
        }

        internal void Run()
        {
            NativeMethods.Setup((int)request.Mode, request.InputPath);
            if (request.Mode == ConversionRequest.ConversionMode.titleSet)
            {
                NativeMethods.SetVtsSize(request.TitleSet, request.TargetSize);
            }
            else
            {
                // Every title set shrinks by the same share, so that the disc fits the target.
                double total = request.VtsInfo.TotalLength;
                foreach (VtsStruct vts in request.VtsInfo.TitleSets)
                {
                    NativeMethods.SetVtsSize(vts.TitleNumber, (int)(vts.Length * System.Math.Min(1.0, request.TargetSize / total)));
                }
            }
            NativeMethods.Shrink(request.InputPath, request.OutputPath);
            success = !canceled;
            stop = true;
        }
    }
}
