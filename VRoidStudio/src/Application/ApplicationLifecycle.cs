/*
 * Runs once before the first scene loads, through Unity's RuntimeInitializeOnLoadMethod hook, and
 * sets startup state in a fixed sequence: the message language, the PlayFab title id, a windowed
 * screen mode, the Forms main-thread context and its Init call, a Trace listener, and then calls
 * on ModelFileAccessHistory and SavingManager.
 */
using System.Threading;
using PlayFab;
using UnityEngine;
using MilaBex.UI.Messages;
using MilaBex.Studio.Saving;
using MilaBex.Studio.StartScreen;
using Mux;

namespace VRoidStudio.Application
{
    class ApplicationLifecycle
    {
        [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.BeforeSceneLoad)]
        static void OnBeforeSceneLoadRuntimeMethod()
        {
            // A Japanese system language selects "ja"; any other language falls back to "en".
            Messages.CurrentCrowdinLanguageCode = UnityEngine.Application.systemLanguage == SystemLanguage.Japanese ? "ja" : "en";
            
            PlayFabSettings.TitleId = "YOUR_PLAYFAB_TITLE_ID";

            if (Screen.fullScreen && Screen.fullScreenMode != FullScreenMode.Windowed)
            {
                Screen.fullScreenMode = FullScreenMode.Windowed;
            }

            // Stored before Forms.Init is called, so the context is already set when Init runs.
            Forms.mainThread = SynchronizationContext.Current;
            Forms.Init();
            System.Diagnostics.Trace.Listeners.Add(new TraceListener());

            ModelFileAccessHistory.StartAccessingSecurityScopedResources();
            SavingManager.Instance.CleanupTempDirectories();
        }
    }
}
