/*
 * Runs a delegate on a worker thread while the caller polls every 100 ms, pumping messages,
 * raising Progress and checking for abort. On abort, the worker is aborted and AmAbortException is
 * thrown. Otherwise, any exception caught on the worker is rethrown on the calling thread once the
 * worker ends.
 */
using System;


namespace AutoMate.Plugins.Multimedia.Runtime
{
    public class ThreadExecution
    {
        public delegate void Function();

        public static void Execute(Function function, Plugins.Runtime.ActivityRuntime activityRuntime)
        {
            Boolean threadEnded = false;
            Exception threadException = null;

            var thread = new System.Threading.Thread(
                () =>
                {
                    try
                    {
                        function();
                    }
                    catch (Exception ex)
                    {
                        threadException = ex;
                    }
                    finally
                    {
                        // Set in finally so the polling loop ends whether the function returned or
                        // threw.
                        threadEnded = true;
                    }
                });
            thread.Start();

            while(!threadEnded)
            {
                System.Threading.Thread.Sleep(100);
                activityRuntime.PumpMessages();

                // Progress rises by one per tick and stops at 80, so from 0 it reaches 80 after
                // about eight seconds.
                if (activityRuntime.Progress < 80)
                    activityRuntime.Progress++;
                if (activityRuntime.IsTaskAborting)
                {
                    thread.Abort();
                    throw new Plugins.Runtime.AmAbortException();
                }
            }

            // Throwing the stored exception object resets its stack trace to this line.
            if (threadException != null)
                throw threadException;
        }
    }
}
