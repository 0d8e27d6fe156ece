/*
 * Callback signature carrying a source, a destination, bytes transferred, total bytes and a
 * message.
 */
namespace CYSALIO.LPF
{
    public delegate void FileTransferEvent(string src, string dst, int transferredBytes, int totalBytes, string message);
}
