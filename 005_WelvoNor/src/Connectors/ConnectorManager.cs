/*
 * Keeps a pool of ready connectors so concurrent requests can each borrow one, run a command and
 * hand it back. Connect builds and connects a main connector, then adds ConnectionLimit more
 * connectors built from it through OnCloneConnector rather than by calling Connect, and adds the
 * main connector last. The pool is backed by a stack, so the most recently added connector is
 * handed out first. GetConnector clears per-request fields on each connector it hands out,
 * PutConnector returns it, and Shutdown cancels waiting callers and disconnects the pooled
 * connectors.
 */
using System;
using System.Collections.Concurrent;
using System.Security.Cryptography.X509Certificates;
using Newtonsoft.Json;
using System.Web;
using System.Threading;

namespace WelvoNor.Connectors
{
    public class ConnectorManager
    {
        // When a request comes in, a thread calls GetConnector to take a connector from the pool
        // When the command has been processed, PutConnector is called to return it for reuse

        private SiteParams siteParams;
        private UserParams userParams;
        /// <summary>
        /// Take blocks until a connector is available, and the stack makes the order last in, first
        /// out.
        /// </summary>
        private BlockingCollection<Connector> pool;
        Logger _logger;
        
        public event OnTransferHandler OnTransfer;
        public event OnTransferStartHandler OnTransferStart;
        public event OnTransferEndHandler OnTransferEnd;
        public event OnRemoteFilePreprocessHandler OnRemoteFilePreprocess;
        public event OnRemoteFileActionHandler OnRemoteFileAction;

        /// <summary>
        /// Cancelled by Shutdown so threads blocked in GetConnector stop waiting; Take then throws
        /// OperationCanceledException instead of returning.
        /// </summary>
        private CancellationTokenSource cts = new CancellationTokenSource();
        private bool shuttingDown = false;
        /// <summary>
        /// One lock object given to every connector this manager allocates, through
        /// AllConnectorsLock.
        /// </summary>
        private object myLock = new object();

        // Constructor creates the pool that stores the connectors
        public ConnectorManager(SiteParams siteParameters, UserParams userParameters, Logger logger)
        {
            siteParams = siteParameters;
            userParams = userParameters;
            _logger = logger;

            // Create the queue to store the connectors
            pool = new BlockingCollection<Connector>(new ConcurrentStack<Connector>());
        }

        // Does a test connect and fills the pool
        public WDAPIResult Connect()
        {
            WDAPIResult result = new WDAPIResult();
            Connector conn;
            try
            {
                // Allocate a connector: id = "main" will be the main connector, "C#" for any clones
                conn = AllocateConnector(null, "main");

                if (conn == null)
                    return result.SetError(WDErrorCode.InvalidConnectorType, "Unable to initialize connector '" + siteParams.ConnectorName + "'");
            }
            catch (Exception e)
            {
                result.SetError(WDErrorCode.InvalidConnectorType, "Unable to initialize connector '" + siteParams.ConnectorName + "'");
                result.Details = e.Message;
                result.DebugInfo = e.ToString();
                return result;
            }

            // Connect the main connector
            if (conn.Connect())
            {
                // Add cloned connectors to the pool
                for (int i = 0; i < siteParams.ConnectionLimit; i++)
                {
                    // Clone ids run C1 to Cn; with ConnectionLimit 3 the pool holds C1, C2, C3 and
                    // then main, four connectors in all. Clones are made only after the main
                    // connector connected.
                    pool.Add(AllocateConnector(conn, String.Format("C{0}", i + 1)));
                }

                // Add our main connector to the queue
                pool.Add(conn);
            }
            else
            {
                result.SetError(WDErrorCode.ServerConnectFailed, Properties.Resources.ServerConnectFailed);
                result.ServerCertificate = conn.ServerCertificateInfo;
                result.ServerHostKeyInfo = conn.ServerHostKeyInfo;
                result.Details = conn.ErrorMessage;
                result.DebugInfo = conn.DetailedErrorMessage;
                result.ErrorStr = conn.ErrorStr;
                result.SubErrorCode = conn.SubErrorCode;
                result.SubErrorStr = conn.SubErrorStr;
            }

            return result;
        }

        // Shutdown the queue
        public void Shutdown()
        {
            // Set first so connectors returned during shutdown are dropped instead of being added
            // to a pool that is about to be disposed.
            shuttingDown = true;
            cts.Cancel();
            cts.Dispose();

            Connector conn;
            // The non-blocking take drains only connectors currently in the pool; ones still
            // checked out are not disconnected here.
            while (GetConnector(out conn, false))
            {
                // Close all the connections, clean up resources.
                conn.Disconnect();
            }

            pool.Dispose();
        }

        public bool GetConnector(out Connector conn, bool wait = true)
        {
            bool retVal = false;
            conn = null;
            if (wait)
            {
                conn = pool.Take(cts.Token);
                retVal = true;
            }
            else
            {
                // Non-blocking version
                if (pool.TryTake(out conn))
                    retVal = true;
            }

            if (retVal)
            {
                // Clears checkout and remote file fields left by the previous borrower, so each
                // request starts with an empty file context.
                conn.LogExceptions = true;
                conn.CheckoutInfo.Token = String.Empty;
                conn.CheckoutInfo.Owner = String.Empty;
                conn.CheckoutInfo.LockedByMe = false;
                conn.RemoteFileInfo.FileSpec = String.Empty;
                conn.RemoteFileInfo.ServerFileId = String.Empty;
                conn.RemoteFileInfo.ServerParentFileId = String.Empty;
            }

            return retVal;
        }

        public void PutConnector(Connector conn)
        {
            if(!shuttingDown)
                pool.Add(conn);
        }

        /// <summary>
        /// Attaches only the handlers subscribed to the manager's events at this moment; handlers
        /// added later do not reach connectors already allocated. The shared lock and the id are
        /// set before any cloning takes place.
        /// </summary>
        private Connector AllocateConnector(Connector cloneObject, String id = "")
        {
            Connector conn = null;

            conn = ConnectorUtils.AllocateConnector(siteParams, userParams, _logger, id);

            conn.ConnectionId = id;
            conn.AllConnectorsLock = myLock;

            // Now set the events
            if (OnTransfer != null)
                conn.OnTransfer += OnTransfer;
            if (OnTransferStart != null)
                conn.OnTransferStart += OnTransferStart;
            if (OnTransferEnd != null)
                conn.OnTransferEnd += OnTransferEnd;
            if (OnRemoteFilePreprocess != null)
                conn.OnRemoteFilePreprocess += OnRemoteFilePreprocess;
            if (OnRemoteFileAction != null)
                conn.OnRemoteFileAction += OnRemoteFileAction;

            // Cloned connectors will share storage types
            if (cloneObject != null)
            {
                conn.OnCloneConnector(cloneObject);
            }

            return conn;
        }
    }
}
