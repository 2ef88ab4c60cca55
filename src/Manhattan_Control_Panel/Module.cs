internal class Module
{
    private static void WatchForDebugger(object thread)
    {
        // Each watcher starts a partner thread that watches it back, so stopping either thread
        // ends the process through the IsAlive check.
        System.Threading.Thread partner = thread as System.Threading.Thread;
        if (partner == null)
        {
            partner = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(WatchForDebugger));
            partner.IsBackground = true;
            partner.Start(System.Threading.Thread.CurrentThread);
            System.Threading.Thread.Sleep(500);
        }
        while (true)
        {
            if (System.Diagnostics.Debugger.IsAttached || System.Diagnostics.Debugger.IsLogging())
            {
                System.Environment.FailFast(null);
            }
            if (!partner.IsAlive)
            {
                System.Environment.FailFast(null);
            }
            System.Threading.Thread.Sleep(1000);
        }
    }
}
