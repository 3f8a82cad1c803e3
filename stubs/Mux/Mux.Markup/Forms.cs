// Stands in for Mux's Forms: sets Xamarin.Forms up on the engine's main thread.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Mux
{
    public static class Forms
    {
        /// <summary>The engine's main thread, set by the host before Init; until then work runs in place.</summary>
        public static SynchronizationContext mainThread;

        private static readonly SynchronizationContext s_inline = new InlineContext();

        internal static SynchronizationContext Context => mainThread ?? s_inline;

        private static bool s_initialized;

        public static void Init()
        {
            if (s_initialized) return;
            s_initialized = true;
            Device.PlatformServices = new PlatformServices();
            Device.SetIdiom(TargetIdiom.Desktop);
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
        }

        /// <summary>Runs posted work at once, on the caller's thread.</summary>
        private sealed class InlineContext : SynchronizationContext
        {
            /// <summary>
            /// Unlike the base SynchronizationContext, whose Post queues the callback to the thread
            /// pool, this one runs it synchronously on the calling thread before returning.
            /// </summary>
            public override void Post(SendOrPostCallback d, object state) => d(state);
        }

        private sealed class SystemResourcesProvider : ISystemResourcesProvider
        {
            public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        }

        private sealed class PlatformServices : IPlatformServices
        {
            public bool IsInvokeRequired => mainThread != null && SynchronizationContext.Current != mainThread;
            public string RuntimePlatform => "Unity";

            public void BeginInvokeOnMainThread(Action action) => Context.Post(_ => action(), null);
            public Ticker CreateTicker() => new MainThreadTicker();
            public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
            public string GetHash(string input) => GetMD5Hash(input);

            public string GetMD5Hash(string input)
            {
                using (var md5 = System.Security.Cryptography.MD5.Create())
                    return BitConverter.ToString(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(input))).Replace("-", "").ToLowerInvariant();
            }
            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) =>
                size switch { NamedSize.Micro => 9, NamedSize.Small => 12, NamedSize.Medium => 14, NamedSize.Large => 18, NamedSize.Title => 24, NamedSize.Header => 20, _ => 14 };
            public Color GetNamedColor(string name) => Color.Default;
            public OSAppTheme RequestedTheme => OSAppTheme.Light;
            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest();
            public void OpenUriAction(Uri uri) => UnityEngine.Application.OpenURL(uri.ToString());
            public void QuitApplication() => UnityEngine.Application.Quit();
            public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) =>
                Task.FromResult<Stream>(File.OpenRead(uri.LocalPath));
            public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException("isolated storage");

            public void StartTimer(TimeSpan interval, Func<bool> callback)
            {
                Timer timer = null;
                timer = new Timer(_ => Context.Post(__ =>
                {
                    if (!callback()) timer.Dispose();
                }, null), null, interval, interval);
            }
        }

        private sealed class MainThreadTicker : Ticker
        {
            private Timer _timer;
            protected override void EnableTimer() =>
                _timer = new Timer(_ => Context.Post(__ => SendSignals(), null), null, 16, 16);
            protected override void DisableTimer() => _timer?.Dispose();
        }
    }
}
