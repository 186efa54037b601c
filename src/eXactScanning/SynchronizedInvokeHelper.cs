using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace eXactScanning
{
    public class SynchronizedInvokeHelper
    {
        /// <summary> 
        /// Explicitly execute a delegate on the GUI thread, blocking until the delegate is complete.
        /// </summary>
        /// <param name="del"> The delegate to execute. </param>
        /// <param name="obj"> An object which implements ISynchronizeInvoke which will be used to execute the 
        /// delegate on the GUI thread. </param>
        public static void ExecuteOnCreateThread(ISynchronizeInvoke obj, MethodInvoker del)
        {
            // Called on the creating thread, del runs directly, as Invoke is not needed there; in
            // both paths an exception from del reaches the caller.
            if (obj.InvokeRequired)
                obj.Invoke(new InvokeExecuteOnCreateThreadDelegate(InvokeExecuteOnCreateThread), new Object[] { del });
            else
                del();
        }

        /// <summary>
        /// Explicitly execute a delegate on the GUI thread asynchronously, returning immediately. 
        /// </summary>
        /// <param name="del"> The delegate to execute. </param>
        /// <param name="obj"> An object which implements ISynchronizeInvoke which will be used to execute the 
        /// delegate on the GUI thread. </param>
        public static void BeginExecuteOnCreateThread(ISynchronizeInvoke obj, MethodInvoker del)
        {
            // From the creating thread del runs synchronously before this returns; only calls from
            // other threads return before del runs.
            if (obj.InvokeRequired)
                obj.BeginInvoke(new InvokeExecuteOnCreateThreadDelegate(InvokeExecuteOnCreateThread), new Object[] { del });
            else
                del();
        }

        private delegate void InvokeExecuteOnCreateThreadDelegate(MethodInvoker del);

        private static void InvokeExecuteOnCreateThread(MethodInvoker del)
        {
            del();
        }
    }
}
