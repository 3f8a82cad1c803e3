/*
 * Reference-counts requests to keep the application running in the background. The first Enable
 * turns Application.runInBackground on, and the matching last Restore turns it off.
 */
using System;
using UnityEngine;

namespace MilaBex.Studio.Util
{
    static class RunInBackgroundUtil
    {
        private static int s_enableCount = 0;

        internal static void Enable()
        {
            if (s_enableCount == 0)
            {
                UnityEngine.Application.runInBackground = true;
            }

            s_enableCount += 1;
        }

        internal static void Restore()
        {
            if (s_enableCount == 0)
            {
                // An unmatched Restore is logged and ignored, leaving the count at zero.
                UnityEngine.Debug.LogException(new InvalidOperationException("Too many RunInBackground.Restore() invocation"));
                return;
            }

            s_enableCount -= 1;

            if (s_enableCount == 0)
            {
                UnityEngine.Application.runInBackground = false;
            }
        }
    }
}
