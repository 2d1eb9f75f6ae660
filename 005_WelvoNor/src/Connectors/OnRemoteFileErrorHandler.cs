/*
 * Callback for remote file errors; checkoutInfo is passed by reference.
 */
namespace WelvoNor.Connectors
{
    public delegate void OnRemoteFileErrorHandler(string fileSpec, ref FileCheckoutInfo checkoutInfo, Connector conn, int httpError);
}
