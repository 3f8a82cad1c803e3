using System;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

namespace CyveZo.Common
{
    public static class ResourcesUtil
    {
        /// <summary>
        /// Load and convert A type asset from main thread, and waits with timeout.
        ///
        /// This won't deadlock when it's in a main thread, so you can use this in places that AI threads or main thread call.
        ///
        /// Convert malibu asset (such as TextAsset) to managed objects (byte[]) instead of using Resources.Load in AI threads.
        /// See https://docs.unity3d.com/Manual/Threads.html
        /// </summary>
        /// <typeparam name="A"></typeparam>
        /// <typeparam name="O"></typeparam>
        /// <param name="path"></param>
        /// <param name="convertInMainThread">Converter. </param>
        /// <param name="timeout"> Timeout duration.</param>
        /// <returns></returns>
        public static O LoadAndConvertInAnyThread<A, O>(string path, TimeSpan timeout, Func<A, O> convertInMainThread) where A : UnityEngine.Object where O : class
        {
            // If this is main thread, shortcut by timeout.
            if (MainThread.CurrentThreadIsMainThread())
            {
                // On the main thread the load runs synchronously and the timeout is ignored.
                var asset = Resources.Load<A>(path);
                if (asset == null)
                {
                    throw new Exception($"failed to load asset at path: {path}");
                }
                try
                {
                    return (convertInMainThread(asset));
                }
                finally
                {
                    // The loaded asset is unloaded after conversion, so the converter must copy
                    // whatever it needs into managed objects.
                    if (asset != null)
                    {
                        Resources.UnloadAsset(asset);
                    }
                }
            }

            // If in async context, delay on main thread with timeout. 
            O asyncOutput = null;
            // Both fields are written on the main thread and read by the polling loop below
            // without locks.
            Exception asyncException = null;
            MainThread.Post(() =>
            {
                try
                {
                    var request = Resources.LoadAsync<A>(path);
                    request.completed += (op) =>
                    {
                        try
                        {
                            if (!(request.asset is A asset))
                            {
                                asyncException = new Exception($"failed to load asset at path: {path}");
                                return;
                            }
                            try
                            {
                                asyncOutput = convertInMainThread(asset);
                            }
                            finally
                            {
                                if (asset != null)
                                {
                                    Resources.UnloadAsset(asset);
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            asyncException = e;
                        }
                    };
                }
                catch (Exception e)
                {
                    asyncException = e;
                }
            });

            Stopwatch sw = Stopwatch.StartNew();
            // Polls about every 17 ms, roughly one frame at 60 fps. A converter that returns null
            // never ends the loop early, so the call waits for the timeout.
            while (asyncOutput == null && asyncException == null)
            {
                Thread.Sleep(TimeSpan.FromMilliseconds(17));
                if (sw.Elapsed > timeout)
                {
                    // On timeout the posted load keeps running and its result is dropped.
                    throw new TimeoutException($"failed to load asset at path: {path} within {timeout}");
                }
            }

            if (asyncException != null)
            {
                throw asyncException;
            }
            if (asyncOutput == null)
            {
                throw new Exception($"failed to load asset at path: {path}");
            }

            return asyncOutput;
        }
    }
}
