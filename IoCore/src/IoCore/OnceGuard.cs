/*
 * Holds process-wide flags, each set up once under a lock with double-checked reads. The volatile
 * fields make a value written inside the lock visible to readers that skip the lock.
 */
using System.Threading;
using System.Reflection;

namespace IoCore
{
    public class OnceGuard
    {
        private static object syncRoot = new object();
        private static MethodInfo hookMethod = null;
        private static volatile int invokeChecked = 0;
        private static volatile int state = 0;

        public static bool IsEnabled
        {
            get
            {
                // The first caller moves state from 0 to -1 inside the lock, and later calls see a
                // non-zero value and skip the lock. IsEnabled returns true only when state is
                // positive.
                if (state == 0)
                    lock (syncRoot)
                        if (state == 0)
                            try
                            {
                            }
                            finally
                            {
                                if (state == 0)
                                    Interlocked.Decrement(ref state);
                            }

                if (state > 0)
                    return true;
                return false;
            }
        }

        public static void TryInvoke()
        {
            // invokeChecked is raised inside the lock so that the check runs once. After that, the
            // method only invokes hookMethod when it is non-null.
            if (hookMethod == null && invokeChecked == 0)
                lock (syncRoot)
                    if (hookMethod == null && invokeChecked == 0)
                        try
                        {
                        }
                        finally
                        {
                            Interlocked.Increment(ref invokeChecked);
                        }

            if (hookMethod != null)
                hookMethod.Invoke(null, null);
        }
    }
}
