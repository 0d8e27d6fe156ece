/*
 * Single-method interface whose run() takes no arguments and returns nothing.
 */
namespace CYSALIO.LPF.java.lang
{
    public interface Runnable
    {
        void run();
    }
}
