using System;

namespace WelvoNor.Connectors
{
    /// <summary>
    /// Borrows a connector from the pool for the length of a using block.
    /// </summary>
    public class ConnectorContext : IDisposable
    {
        private readonly ConnectorManager _manager;
        public Connector Connector { get; }

        public ConnectorContext(ConnectorManager manager)
        {
            _manager = manager;
            _manager.GetConnector(out Connector conn);
            Connector = conn;
        }

        public void Dispose()
        {
            if (Connector != null)
                _manager.PutConnector(Connector);
        }
    }
}
