using System.Collections;

// A task that runs as a coroutine: it steps DoTask() and hands on what DoTask yields, so the
// coroutine runner handles those yields whether the task is yielded or started itself.
public abstract class BaseEnumerator : IEnumerator
{
    private IEnumerator task;

    public object Current
    {
        get { return task == null ? null : task.Current; }
    }

    public bool MoveNext()
    {
        if (task == null)
            task = DoTask();
        return task.MoveNext();
    }

    public void Reset()
    {
        task = null;
    }

    protected abstract IEnumerator DoTask();
}
