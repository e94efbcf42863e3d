/*
 * Runs a delegate on the thread pool, awaits it, and then calls an optional callback; the generic
 * version passes the delegate's result to the callback.
 */
using System;
using System.Threading.Tasks;

namespace PushPlatform.Common.Util
{
    public static class AsyncHelper
    {
        public static async Task RunAsync(Action function, Action callback)
        {
            // If function throws, the exception surfaces at the await and the callback is skipped.
            Func<Task> taskFunc = () => Task.Run(() => { function(); });
            await taskFunc();
            if (callback != null) callback();
        }

        public static async Task RunAsync<TResult>(Func<TResult> function, Action<TResult> callback)
        {
            Func<Task<TResult>> taskFunc = () => Task.Run(() => { return function(); });
            TResult rlt = await taskFunc();
            if (callback != null) callback(rlt);
        }
    }
}
