/*
 * Runs a callback, retrying after failures until one attempt succeeds or the attempt limit is used
 * up. Each failure is logged as a warning and followed by a wait in milliseconds before the next
 * attempt.
 */
using System;
using System.Threading;
using Common.Logging;

namespace Common.Framework
{
 

    public class RetryInvocationStrategy : IInvocationStrategy
    {
        public RetryInvocationStrategy(int numOfRetries, int timeToWaitBeforeNextAttempt)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[RetryInvocationStrategy] called");

            itsNumOfRetries = numOfRetries;
            itsTimeToWaitBeforeNextAttempt = timeToWaitBeforeNextAttempt;
        }

        public void Invoke(MethodInvokerDelegate callback)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[Retry] called");

            int currentAttemptCount = 0;
            // The loop runs while attempts made differ from the limit: a limit of 3 gives attempts
            // 1, 2 and 3, then the throw; 0 throws without calling the callback; -1 never reaches
            // zero here, and the log shows int.MaxValue as the limit.
            while (itsNumOfRetries - currentAttemptCount != 0)
            {
                try
                {
                    currentAttemptCount++;
                    callback.Invoke();
                }
                catch(Exception e)
                {
                    theLog.Warn
                        (
                            string.Format
                            (
                                "[Invoke] Failed to execute task on attempt {0}/{1}",
                                currentAttemptCount,
                                (itsNumOfRetries == -1 ? int.MaxValue : itsNumOfRetries)
                            ),
                            e
                        );
                    // The wait also follows the last failed attempt, just before the final
                    // exception.
                    Thread.Sleep(itsTimeToWaitBeforeNextAttempt);
                    continue;
                }

                return;
            }
            
            // The thrown exception does not carry the callback's last exception; that detail is
            // only in the warning logs.
            throw new Exception(string.Format("Failed to process task"));
        }

        private static ILog theLog = new LoggerManager().GetLogger(typeof(RetryInvocationStrategy));
        private int itsNumOfRetries;
        private int itsTimeToWaitBeforeNextAttempt;
    }
}
