using System.Threading;

/// <summary>
/// Queues work on the thread pool.
/// </summary>
public static class ThreadManager
{
    public static void QueueUserWorkItem(WaitCallback callBack, object state)
    {
        ThreadPool.QueueUserWorkItem(callBack, state);
    }
}
