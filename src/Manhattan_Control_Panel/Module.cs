internal class Module
{
    private static void WatchForDebugger(object thread)
    {
        // Each watcher starts a partner thread that watches it back, so stopping either thread
        // ends the process through the IsAlive check.
        System.Threading.Thread thread2 = thread as System.Threading.Thread;
        if (thread2 == null)
        {
            thread2 = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(WatchForDebugger));
            thread2.IsBackground = true;
            thread2.Start(System.Threading.Thread.CurrentThread);
            System.Threading.Thread.Sleep(500);
        }
        while (true)
        {
            if (System.Diagnostics.Debugger.IsAttached || System.Diagnostics.Debugger.IsLogging())
            {
                System.Environment.FailFast(null);
            }
            if (!thread2.IsAlive)
            {
                System.Environment.FailFast(null);
            }
            System.Threading.Thread.Sleep(1000);
        }
    }
}
