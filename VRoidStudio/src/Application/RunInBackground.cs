/*
 * Reference-counts requests to keep running while the app is unfocused. The first Enable turns
 * Application.runInBackground on, and it turns off only when matching Restore calls bring the
 * count back to zero.
 */
using System;
using UnityEngine;

// ReSharper disable once CheckNamespace
namespace VRoidStudio.Application
{
    static class RunInBackground
    {
        static int s_enableCount = 0;

        internal static void Enable()
        {
            if (RunInBackground.s_enableCount == 0)
            {
                UnityEngine.Application.runInBackground = true;
            }
            ++RunInBackground.s_enableCount;
        }

        internal static void Restore()
        {
            if (RunInBackground.s_enableCount == 0)
            {
                // An unmatched Restore is logged and ignored, so the count never drops below zero.
                Debug.LogException(new InvalidOperationException("Too many RunInBackground.Restore() invocation"));
                return;
            }
            --RunInBackground.s_enableCount;
            if (RunInBackground.s_enableCount == 0)
            {
                UnityEngine.Application.runInBackground = false;
            }
        }
    }
}
