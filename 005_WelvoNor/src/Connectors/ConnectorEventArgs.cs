/*
 * Callback signatures for writing directory-listing items, which return a bool, and for transfer
 * progress, start and end.
 */
namespace WelvoNor.Connectors
{
    public delegate bool DirListWriteItem(object sender, DirListEventArgs e);

    public delegate void OnTransferHandler(object sender, TransferEventArgs e);
    public delegate void OnTransferEndHandler(object sender, TransferEventArgs e);
    public delegate void OnTransferStartHandler(object sender, TransferEventArgs e);


}
