// Stand-in for the Android half of Xamarin.Forms (Xamarin.Forms.Platform.Android), which needs
// Mono.Android: Forms.Init does what the platform's Init does so that an Application can be created,
// and FormsApplicationActivity keeps the application it is given.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static bool IsInitialized { get; private set; }

        public static void Init(Context activity, Bundle bundle)
        {
            Device.PlatformServices = new PlatformServices();
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
            IsInitialized = true;
        }

        class SystemResourcesProvider : ISystemResourcesProvider
        {
            public IResourceDictionary GetSystemResources()
            {
                // This stub returns an empty dictionary, unlike the Android platform's provider,
                // which fills it with the system styles.
                return new ResourceDictionary();
            }
        }

        /// <summary>
        /// Assemblies, the runtime platform and main-thread calls; the members nothing calls are not
        /// supported.
        /// </summary>
        class PlatformServices : IPlatformServices
        {
            public bool IsInvokeRequired => !Host.IsUiThread;
            public string RuntimePlatform => Device.Android;
            public OSAppTheme RequestedTheme => OSAppTheme.Unspecified;

            public void BeginInvokeOnMainThread(Action action)
            {
                Host.Post(action);
            }

            public Assembly[] GetAssemblies()
            {
                return AppDomain.CurrentDomain.GetAssemblies();
            }

            /// <summary>
            /// From here on, each member throws in this stub, while the Android platform implements
            /// it; for example, StartTimer repeats its callback on the main thread.
            /// </summary>
            public Ticker CreateTicker() { throw new NotSupportedException(); }
            public string GetHash(string input) { throw new NotSupportedException(); }
            public string GetMD5Hash(string input) { throw new NotSupportedException(); }
            public Color GetNamedColor(string name) { throw new NotSupportedException(); }
            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) { throw new NotSupportedException(); }
            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) { throw new NotSupportedException(); }
            public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) { throw new NotSupportedException(); }
            public IIsolatedStorageFile GetUserStoreForApplication() { throw new NotSupportedException(); }
            public void OpenUriAction(Uri uri) { throw new NotSupportedException(); }
            public void QuitApplication() { throw new NotSupportedException(); }
            public void StartTimer(TimeSpan interval, Func<bool> callback) { throw new NotSupportedException(); }
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class FormsApplicationActivity : global::Android.App.Activity
    {
        public Application Application { get; private set; }

        protected void LoadApplication(Application application)
        {
            Application = application;
        }
    }
}
