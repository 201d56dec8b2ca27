// Stand-in for Unity's AsyncOperation: a coroutine waits until it is done.
using System.Threading.Tasks;

namespace UnityEngine;

public class AsyncOperation
{
    internal Task task;

    public bool isDone
    {
        get { return task.IsCompleted; }
    }
}
