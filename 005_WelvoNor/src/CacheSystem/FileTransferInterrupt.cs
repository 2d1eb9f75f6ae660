using System.Security.Cryptography;
using System.Threading;

namespace WelvoNor.CacheSystem
{
    /// <summary>
    /// Provides Alert/Alertwait mechanisms to notify another thread that is checking for
    /// if a file is in BG transfer, so we dont attempt to do an upload when a background
    /// download is in progress.
    /// </summary>
    public class FileTransferInterrupt
    {
        /// <summary>
        /// Starts signalled, so Wait returns at once while no transfer has begun.
        /// </summary>
        private ManualResetEvent eventTransferComplete = new ManualResetEvent(true);

        public bool TransferInProgress { get; set; }
        public WelvoNor.Connectors.Connector Connector { get; set; }

        /// <summary>
        /// Returns true only for the caller that claimed the transfer; it returns false while
        /// another is running. The check and set are atomic.
        /// </summary>
        public bool StartTransfer()
        {
            bool result = false;
            lock (eventTransferComplete)
            {
                if (!TransferInProgress)
                {
                    TransferInProgress = true;
                    eventTransferComplete.Reset();
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Blocks until the running transfer completes, whatever the value of wait.
        /// </summary>
        public void Abort( bool wait)
        {
            eventTransferComplete.WaitOne();
        }

        public void Wait()
        {
            eventTransferComplete.WaitOne();
        }

        /// <summary>
        /// Must follow every successful StartTransfer, or waiters block for ever.
        /// </summary>
        public void Complete()
        {
            TransferInProgress = false;
            eventTransferComplete.Set();
        }

    }
}
