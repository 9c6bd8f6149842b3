/*
 * Subscribes the given delegate to Application.ThreadException when constructed, so exceptions
 * left uncaught on Windows Forms UI threads reach it. Each instance adds another subscription, and
 * none is ever removed.
 */
using System.Threading;
using System.Windows.Forms;

namespace Common.Exception
{
    /// <summary>
    /// This class is designed to handle Windows exceptions that are uncaught and
    /// shouldn't be.
    /// </summary>
    public class UnhandledExceptionHandler
    {
        public UnhandledExceptionHandler(ThreadExceptionEventHandler handlerToCallUponUnhandledException)
        {
            System.Windows.Forms.Application.ThreadException += handlerToCallUponUnhandledException;
        }
    }
}
