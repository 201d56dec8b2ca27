// Stand-in for Unity's AsyncOperation.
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
