using System;
using System.Threading.Tasks;

namespace WeltaTix.Classes
{
    /// <summary>
    /// Runs an asynchronous call to its end for callers that cannot await. The call runs on the thread pool,
    /// so it does not wait for the (blocked) calling thread's dispatcher.
    /// </summary>
    public static class AsyncHelper
    {
        public static T RunSync<T>(Func<Task<T>> func)
        {
            return Task.Run(func).GetAwaiter().GetResult();
        }
    }
}
