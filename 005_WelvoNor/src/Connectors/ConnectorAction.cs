/*
 * Carries one successful remote operation, its file details and any destination path to action
 * subscribers.
 */
using System;

namespace WelvoNor.Connectors
{
    public class ConnectorAction
    {
        public ConnectorActionType Type { get; set; }
        public ConnectorFileInfo RemoteFileInfo { get; set; }
        public string DestinationFileSpec { get; set; }

        public ConnectorAction() { }
    }
}
