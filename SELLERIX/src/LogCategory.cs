/*
 * Four log categories: Info, Command, Response and Proxy, numbered 0 to 3.
 */
namespace SELLERIX {
    internal enum LogCategory {
        Info,
        Command,
        Response,
        Proxy
    }
}
