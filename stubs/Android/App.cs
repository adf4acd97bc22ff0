// Stand-in for the Android host's application framework (Android.App, Android.Content, Android.OS):
// activities and their lifecycle on the UI thread, intents, broadcasts, bound services, dialogs, shared
// preferences.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Content.PM
{
    public enum ScreenOrientation { Unspecified, Portrait }

    [Flags]
    public enum ConfigChanges { ScreenSize = 1024 }

    public enum LaunchMode { Multiple, SingleTop, SingleTask, SingleInstance }
}

namespace Android.Content.Res
{
    public class DisplayMetrics : Java.Lang.Object
    {
        /// <summary>
        /// Density stays 1 in this stub, unlike Android, where it is the screen's scale factor.
        /// </summary>
        public float Density = 1f;
    }

    public class Resources : Java.Lang.Object
    {
        public DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics();
    }

    /// <summary>The layout's value of each styleable attribute, else the caller's default.</summary>
    public class TypedArray : Java.Lang.Object
    {
        readonly IAttributeSet Attributes;
        readonly int[] Styleable;

        public TypedArray(IAttributeSet attributes, int[] styleable)
        {
            Attributes = attributes;
            Styleable = styleable;
        }

        string Value(int index)
        {
            string name = Host.ResourceName("Attribute", Styleable[index]);
            return name == null ? null : Host.Resolve(Attributes.GetAttributeValue(name));
        }

        public int GetInteger(int index, int defValue)
        {
            string value = Value(index);
            return value == null ? defValue : int.Parse(value);
        }

        public int GetInt(int index, int defValue)
        {
            return GetInteger(index, defValue);
        }

        public bool GetBoolean(int index, bool defValue)
        {
            string value = Value(index);
            return value == null ? defValue : bool.Parse(value);
        }

        public int GetColor(int index, int defValue)
        {
            string value = Value(index);
            return value == null ? defValue : Host.ParseColor(value);
        }

        public void Recycle()
        {
        }
    }
}

namespace Android.OS
{
    public enum BuildVersionCodes { Lollipop = 21, M = 23 }

    public static class Environment
    {
        public const string DirectoryPictures = "Pictures";
    }

    public static class Build
    {
        public static class VERSION
        {
            /// <summary>
            /// SdkInt is fixed at M in this stub, unlike Android, where it reports the API level of
            /// the device the app runs on.
            /// </summary>
            public static BuildVersionCodes SdkInt => BuildVersionCodes.M;
        }
    }

    public class Bundle : Java.Lang.Object
    {
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        public Bundle()
        {
        }

        public Bundle(Bundle other)
        {
            foreach (var pair in other.Values)
            {
                Values[pair.Key] = pair.Value;
            }
        }

        public string GetString(string key)
        {
            return Values.TryGetValue(key, out object value) ? value as string : null;
        }

        public int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public int GetInt(string key, int defaultValue)
        {
            return Values.TryGetValue(key, out object value) && value is int number ? number : defaultValue;
        }

        public void PutInt(string key, int value)
        {
            Values[key] = value;
        }

        public void PutString(string key, string value)
        {
            Values[key] = value;
        }
    }

    public interface IBinder
    {
    }

    public class Binder : Java.Lang.Object, IBinder
    {
    }

    public class Vibrator : Java.Lang.Object
    {
        /// <summary>
        /// This stub only prints the duration, unlike Android's Vibrator, which runs the device's
        /// vibration motor.
        /// </summary>
        public void Vibrate(long milliseconds)
        {
            Host.Print("vibrate: " + milliseconds);
        }
    }
}

namespace Android.Content
{
    public enum FileCreationMode { Private = 0 }

    [Flags]
    public enum ActivityFlags { NewTask = 0x10000000 }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor Clear();
        ISharedPreferencesEditor PutStringSet(string key, ICollection<string> values);
        bool Commit();
    }

    public interface ISharedPreferences
    {
        IDictionary<string, object> All { get; }
        ICollection<string> GetStringSet(string key, ICollection<string> defValues);
        ISharedPreferencesEditor Edit();
    }

    /// <summary>
    /// Preferences by name, in memory and in a file under the data folder; Commit writes the file.
    /// </summary>
    class SharedPreferences : Java.Lang.Object, ISharedPreferences, ISharedPreferencesEditor
    {
        static readonly Dictionary<string, SharedPreferences> Opened = new Dictionary<string, SharedPreferences>();

        readonly string FilePath;
        Dictionary<string, List<string>> Saved;
        Dictionary<string, List<string>> Editing;

        SharedPreferences(string filePath)
        {
            FilePath = filePath;
            Saved = File.Exists(filePath)
                ? JsonSerializer.Deserialize<Dictionary<string, List<string>>>(File.ReadAllText(filePath))
                : new Dictionary<string, List<string>>();
        }

        /// <summary>A new start of the app reads its preferences from the files again.</summary>
        internal static void Reset()
        {
            lock (Opened)
            {
                Opened.Clear();
            }
        }

        public static SharedPreferences Get(string name)
        {
            lock (Opened)
            {
                string path = Path.Combine(Host.DataFolder, "shared_prefs", name + ".json");
                if (!Opened.TryGetValue(path, out SharedPreferences preferences))
                {
                    preferences = new SharedPreferences(path);
                    Opened[path] = preferences;
                }
                return preferences;
            }
        }

        public IDictionary<string, object> All
        {
            get
            {
                lock (this)
                {
                    return Saved.ToDictionary(o => o.Key, o => (object)o.Value.ToList());
                }
            }
        }

        public ICollection<string> GetStringSet(string key, ICollection<string> defValues)
        {
            lock (this)
            {
                // Only string sets are stored in this stub, unlike Android's SharedPreferences,
                // which also keeps strings, ints, longs, floats and booleans.
                return Saved.TryGetValue(key, out List<string> values) ? values.ToList() : defValues;
            }
        }

        public ISharedPreferencesEditor Edit()
        {
            return new SharedPreferences(FilePath) { Editing = new Dictionary<string, List<string>>(Saved), Owner = this };
        }

        SharedPreferences Owner;

        public ISharedPreferencesEditor Clear()
        {
            Editing.Clear();
            return this;
        }

        public ISharedPreferencesEditor PutStringSet(string key, ICollection<string> values)
        {
            Editing[key] = values.ToList();
            return this;
        }

        /// <summary>
        /// Commit always returns true in this stub, and a failed file write throws. Android's
        /// Commit returns false when the write fails.
        /// </summary>
        public bool Commit()
        {
            lock (Owner)
            {
                Owner.Saved = new Dictionary<string, List<string>>(Editing);
                Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
                File.WriteAllText(FilePath, JsonSerializer.Serialize(Owner.Saved));
            }
            return true;
        }
    }

    [Flags]
    public enum Bind { AutoCreate = 1 }

    public class ComponentName : Java.Lang.Object
    {
        public ComponentName(string pkg, string cls)
        {
            PackageName = pkg;
            ClassName = cls;
        }

        public string PackageName { get; }
        public string ClassName { get; }
    }

    public interface IServiceConnection
    {
        void OnServiceConnected(ComponentName name, IBinder service);
        void OnServiceDisconnected(ComponentName name);
    }

    public class IntentFilter : Java.Lang.Object
    {
        public readonly string Action;

        public IntentFilter(string action)
        {
            Action = action;
        }
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionPick = "android.intent.action.PICK";
        public const string ActionChooser = "android.intent.action.CHOOSER";

        public Type Component;
        public string Action { get; set; }
        public Android.Net.Uri Data { get; set; }
        public string Type { get; private set; }
        public ActivityFlags Flags { get; private set; }
        Bundle ExtrasBundle;

        public Intent()
        {
        }

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        public Intent(Context context, Type type)
        {
            Component = type;
        }

        public Bundle Extras => ExtrasBundle == null ? null : new Bundle(ExtrasBundle);

        Bundle Bundle => ExtrasBundle ?? (ExtrasBundle = new Bundle());

        public Intent PutExtra(string name, string value)
        {
            Bundle.Values[name] = value;
            return this;
        }

        public Intent PutExtra(string name, int value)
        {
            Bundle.Values[name] = value;
            return this;
        }

        public Intent PutExtra(string name, Java.Lang.Object value)
        {
            Bundle.Values[name] = value;
            return this;
        }

        public Intent PutExtras(Bundle extras)
        {
            foreach (var pair in extras.Values)
            {
                Bundle.Values[pair.Key] = pair.Value;
            }
            return this;
        }

        public int GetIntExtra(string name, int defaultValue)
        {
            return ExtrasBundle == null ? defaultValue : ExtrasBundle.GetInt(name, defaultValue);
        }

        public string GetStringExtra(string name)
        {
            return ExtrasBundle?.GetString(name);
        }

        public Java.Lang.Object GetParcelableExtra(string name)
        {
            return ExtrasBundle != null && ExtrasBundle.Values.TryGetValue(name, out object value) ? value as Java.Lang.Object : null;
        }

        public Intent SetAction(string action)
        {
            Action = action;
            return this;
        }

        public Intent SetType(string type)
        {
            Type = type;
            return this;
        }

        public Intent SetFlags(ActivityFlags flags)
        {
            Flags = flags;
            return this;
        }

        /// <summary>
        /// The title is dropped in this stub, unlike Android's CreateChooser, which also stores a
        /// non-null title as an extra of the chooser intent.
        /// </summary>
        public static Intent CreateChooser(Intent target, string title)
        {
            return new Intent(ActionChooser).PutExtra("android.intent.extra.INTENT", target);
        }

        /// <summary>Intents match on component and action; extras are not compared.</summary>
        public bool FilterEquals(Intent other)
        {
            // Android's FilterEquals also compares the type, package, identifier and categories.
            // This stub compares only component, action and data, so two intents that differ only
            // in type match here.
            return other != null && Component == other.Component && Action == other.Action && Data?.ToString() == other.Data?.ToString();
        }
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context context, Intent intent);
    }

    public class ContentResolver : Java.Lang.Object
    {
        public Android.Database.ICursor Query(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
        {
            // Selection, selection arguments and sort order are ignored in this stub, unlike
            // Android's ContentResolver, which filters and orders the rows by them.
            return Android.Provider.MediaStore.Query(uri, projection);
        }
    }

    public static class ContentUris
    {
        public static Android.Net.Uri WithAppendedId(Android.Net.Uri contentUri, long id)
        {
            return Android.Net.Uri.Parse(contentUri + "/" + id);
        }
    }

    /// <summary>
    /// The app's context. Activities and services are contexts of their own; what they share (the
    /// registered receivers, the system services) lives here.
    /// </summary>
    public class Context : Java.Lang.Object
    {
        public const string ConnectivityService = "connectivity";
        public const string WifiService = "wifi";
        public const string AlarmService = "alarm";
        public const string NotificationService = "notification";
        public const string VibratorService = "vibrator";

        static readonly List<KeyValuePair<BroadcastReceiver, IntentFilter>> Receivers = new List<KeyValuePair<BroadcastReceiver, IntentFilter>>();
        readonly List<BroadcastReceiver> Registered = new List<BroadcastReceiver>();

        public string PackageName => "zenlelin.ZenleLin_Controller";
        public Context ApplicationContext => Host.ApplicationContext;
        public ContentResolver ContentResolver { get; } = new ContentResolver();
        public Resources Resources { get; } = new Resources();

        /// <summary>The start of the app's process this context belongs to.</summary>
        readonly int Process = Host.Process;

        public Java.Lang.Object GetSystemService(string name)
        {
            if (Process != Host.Process)
            {
                // The app's process has ended (quit); a thread of it that still runs stops here for
                // good, as it would be gone with its process on a device.
                System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            }
            switch (name)
            {
                case ConnectivityService: return new Android.Net.ConnectivityManager();
                case WifiService: return Android.Net.Wifi.WifiManager.Instance;
                case AlarmService: return Android.App.AlarmManager.Instance;
                case NotificationService: return new Android.App.NotificationManager();
                case VibratorService: return new Vibrator();
            }
            return null;
        }

        public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode)
        {
            return SharedPreferences.Get(name);
        }

        /// <summary>The app's folder of that type on the shared storage, under the data folder; made if missing.</summary>
        public Java.IO.File GetExternalFilesDir(string type)
        {
            return new Java.IO.File(Directory.CreateDirectory(Path.Combine(Host.DataFolder, "external", type ?? "")).FullName);
        }

        public Android.Content.Res.TypedArray ObtainStyledAttributes(IAttributeSet set, int[] attrs, int defStyleAttr, int defStyleRes)
        {
            // The default style attribute and resource are ignored in this stub, so unset
            // attributes take the caller's default. Android would fill them from the theme's
            // styles.
            return new Android.Content.Res.TypedArray(set, attrs);
        }

        public virtual void StartActivity(Type type)
        {
            StartActivity(new Intent(this, type));
        }

        /// <summary>Starts the intent's activity on the UI thread; a view intent opens the browser.</summary>
        public virtual void StartActivity(Intent intent)
        {
            if (intent.Action == Intent.ActionView && intent.Component == null)
            {
                Host.Print("browser: " + intent.Data);
                return;
            }
            if (intent.Component == null)
            {
                // An intent that no activity handles is only printed in this stub, unlike Android,
                // whose StartActivity throws ActivityNotFoundException.
                Host.Print("crash: no activity found for " + (intent.Action ?? "an empty intent"));
                return;
            }
            Host.Post(() => Android.App.Activity.Launch(intent));
        }

        public void SendBroadcast(Intent intent)
        {
            Host.Post(() => Deliver(intent));
        }

        /// <summary>Creates the intent's service and hands what its OnBind returns to the connection, on the UI thread.</summary>
        public bool BindService(Intent service, IServiceConnection conn, Bind flags)
        {
            Host.Post(() =>
            {
                // Each bind creates a new service instance and ignores the flags in this stub.
                // Android connects further bindings to the service already running.
                var created = (Android.App.Service)Activator.CreateInstance(service.Component);
                created.OnCreate();
                conn.OnServiceConnected(new ComponentName(PackageName, service.Component.FullName), created.OnBind(service));
            });
            return true;
        }

        /// <summary>Reaches a new instance of the receiver the intent names, or the receivers registered for its action.</summary>
        internal static void Deliver(Intent intent)
        {
            if (intent.Component != null)
            {
                var receiver = (BroadcastReceiver)Activator.CreateInstance(intent.Component, true);
                receiver.OnReceive(Host.ApplicationContext, intent);
                return;
            }
            List<BroadcastReceiver> targets;
            lock (Receivers)
            {
                targets = Receivers.Where(o => o.Value.Action == intent.Action).Select(o => o.Key).ToList();
            }
            foreach (BroadcastReceiver receiver in targets)
            {
                receiver.OnReceive(Host.ApplicationContext, intent);
            }
        }

        public Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
        {
            lock (Receivers)
            {
                Receivers.Add(new KeyValuePair<BroadcastReceiver, IntentFilter>(receiver, filter));
                Registered.Add(receiver);
            }
            return null;
        }

        /// <summary>A destroyed context's receivers still registered are removed, as the host does with a leaked receiver.</summary>
        internal void RemoveLeakedReceivers()
        {
            lock (Receivers)
            {
                Receivers.RemoveAll(o => Registered.Contains(o.Key));
                Registered.Clear();
            }
        }

        /// <summary>Throws, as on a device, for a receiver that is not registered.</summary>
        public void UnregisterReceiver(BroadcastReceiver receiver)
        {
            lock (Receivers)
            {
                if (Receivers.RemoveAll(o => o.Key == receiver) == 0)
                {
                    throw new ArgumentException("Receiver not registered");
                }
            }
        }
    }
}

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityAttribute : Attribute
    {
        public string Theme;
        public string Icon;
        public string Label;
        public string Name;
        public bool MainLauncher;
        public bool NoHistory;
        public bool ExcludeFromRecents;
        public ScreenOrientation ScreenOrientation;
        public ConfigChanges ConfigurationChanges;
        public LaunchMode LaunchMode;
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ServiceAttribute : Attribute
    {
        public string Name;
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class BroadcastReceiverAttribute : Attribute
    {
        public string Name;
        public bool Enabled;
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class IntentFilterAttribute : Attribute
    {
        public readonly string[] Actions;

        public IntentFilterAttribute(string[] actions)
        {
            Actions = actions;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class MetaDataAttribute : Attribute
    {
        public readonly string Name;
        public string Resource;

        public MetaDataAttribute(string name)
        {
            Name = name;
        }
    }

    public enum Result { Canceled = 0, Ok = -1 }

    public class Activity : Context
    {
        public Intent Intent { get; set; }
        public Window Window { get; } = new Window();
        public FragmentManager FragmentManager { get; }
        public LayoutInflater LayoutInflater { get; }
        public bool IsFinishing { get; internal set; }
        internal bool Resumed;
        internal View Content;
        internal readonly List<DialogFragment> Dialogs = new List<DialogFragment>();
        public int RequestCode { get; private set; } = -1;
        public Intent RequestIntent { get; private set; }

        public Activity()
        {
            FragmentManager = new FragmentManager(this);
            LayoutInflater = new LayoutInflater(this);
        }

        bool NoHistory => GetType().GetCustomAttribute<ActivityAttribute>()?.NoHistory == true;

        /// <summary>
        /// Creates the intent's activity and runs OnCreate, OnStart and OnResume; the one it covers
        /// is paused first, and finished when it keeps no history.
        /// </summary>
        internal static void Launch(Intent intent)
        {
            Activity covered = Host.FrontActivity;
            if (covered != null && covered.Resumed)
            {
                covered.Resumed = false;
                covered.OnPause();
            }
            var activity = (Activity)Activator.CreateInstance(intent.Component);
            activity.Intent = intent;
            Host.Activities.Add(activity);
            Host.Print("activity: " + intent.Component.Name);
            activity.OnCreate(null);
            if (!activity.IsFinishing)
            {
                activity.OnStart();
                activity.Resumed = true;
                activity.OnResume();
            }
            if (covered != null && covered.NoHistory && !covered.IsFinishing)
            {
                covered.IsFinishing = true;
                covered.OnStop();
                covered.OnDestroy();
                covered.RemoveLeakedReceivers();
                Host.Activities.Remove(covered);
            }
        }

        /// <summary>Pauses and destroys this activity, then resumes the one below.</summary>
        internal void FinishNow()
        {
            IsFinishing = true;
            if (Resumed)
            {
                Resumed = false;
                OnPause();
            }
            OnStop();
            OnDestroy();
            RemoveLeakedReceivers();
            Host.Activities.Remove(this);
            Activity front = Host.FrontActivity;
            if (front != null && !front.Resumed && Host.Activities.Count > 0 && front == Host.Activities.Last())
            {
                front.Resumed = true;
                front.OnResume();
            }
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnPause()
        {
        }

        protected virtual void OnStop()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        protected virtual void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
        }

        /// <summary>Delivers the answer to a StartActivityForResult, then resumes the activity.</summary>
        public void DeliverResult(Result resultCode, Intent data)
        {
            int code = RequestCode;
            RequestCode = -1;
            OnActivityResult(code, resultCode, data);
            if (!Resumed && !IsFinishing && Host.FrontActivity == this)
            {
                Resumed = true;
                OnResume();
            }
        }

        public virtual void SetContentView(int layoutResID)
        {
            Content = Host.Inflate(this, layoutResID);
        }

        public View ContentView => Content;

        public IReadOnlyList<DialogFragment> OpenDialogs => Dialogs;

        public T FindViewById<T>(int id) where T : View
        {
            return (T)Content?.FindViewById(id);
        }

        public void RunOnUiThread(Action action)
        {
            if (Host.IsUiThread)
            {
                action();
            }
            else
            {
                Host.Post(action);
            }
        }

        /// <summary>
        /// The other app's screen covers this one (it is paused) until the device's `result` command
        /// answers.
        /// </summary>
        public void StartActivityForResult(Intent intent, int requestCode)
        {
            RequestCode = requestCode;
            RequestIntent = intent;
            Host.Post(() =>
            {
                if (Resumed)
                {
                    Resumed = false;
                    OnPause();
                }
            });
            // No other activity starts in this stub; the activity is only paused and waits for
            // DeliverResult. Android launches the intent's activity.
            Host.Print("waiting for result: " + (intent.Action == Intent.ActionChooser ? ((Intent)intent.GetParcelableExtra("android.intent.extra.INTENT")).Action : intent.Action));
        }

        public void Finish()
        {
            IsFinishing = true;
            Host.Post(() =>
            {
                if (Host.Activities.Contains(this))
                {
                    FinishNow();
                }
            });
        }

        public void FinishAndRemoveTask()
        {
            // This stub only finishes the activity, unlike Android, which also removes the
            // activity's task from the recent tasks.
            Finish();
        }

        public Result ResultCode { get; private set; }

        public void SetResult(Result resultCode)
        {
            ResultCode = resultCode;
        }

        public void SetResult(Result resultCode, Intent data)
        {
            // The data intent is dropped in this stub, unlike Android, which hands it to the
            // caller's OnActivityResult.
            ResultCode = resultCode;
        }
    }

    public abstract class Service : Context
    {
        public virtual void OnCreate()
        {
        }

        public virtual void OnDestroy()
        {
        }

        public abstract Android.OS.IBinder OnBind(Intent intent);
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        internal readonly Activity Activity;

        internal FragmentTransaction(Activity activity)
        {
            Activity = activity;
        }
    }

    public class FragmentManager : Java.Lang.Object
    {
        readonly Activity Activity;

        internal FragmentManager(Activity activity)
        {
            Activity = activity;
        }

        public FragmentTransaction BeginTransaction()
        {
            return new FragmentTransaction(Activity);
        }
    }

    public class Dialog : Java.Lang.Object
    {
        public Window Window { get; } = new Window();
    }

    /// <summary>Shown above its activity; the device's commands go to the top dialog.</summary>
    public class DialogFragment : Java.Lang.Object
    {
        public Dialog Dialog { get; } = new Dialog();
        public bool Cancelable { get; set; } = true;
        public Activity Activity { get; private set; }
        public View View { get; private set; }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return null;
        }

        public void Show(FragmentTransaction transaction, string tag)
        {
            Host.Post(() =>
            {
                Activity = transaction.Activity;
                View = OnCreateView(new LayoutInflater(Activity), null, null);
                Activity.Dialogs.Add(this);
                Host.Print("dialog: " + GetType().Name);
            });
        }

        public void Dismiss()
        {
            Host.Post(() =>
            {
                if (Activity != null && Activity.Dialogs.Remove(this))
                {
                    Host.Print("dismissed: " + GetType().Name);
                }
            });
        }
    }

    public enum AlarmType { RtcWakeup = 0 }

    [Flags]
    public enum PendingIntentFlags { UpdateCurrent = 134217728, CancelCurrent = 268435456 }

    /// <summary>
    /// A broadcast to send later. Two are the same when request code, component and action match.
    /// </summary>
    public class PendingIntent : Java.Lang.Object
    {
        static readonly List<PendingIntent> Active = new List<PendingIntent>();

        public int RequestCode { get; private set; }
        public Intent Intent { get; private set; }

        public static PendingIntent GetBroadcast(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
        {
            lock (Active)
            {
                PendingIntent existing = Active.FirstOrDefault(o => o.Matches(requestCode, intent));
                if (existing != null && (flags & PendingIntentFlags.CancelCurrent) != 0)
                {
                    existing.Cancel();
                    existing = null;
                }
                if (existing != null)
                {
                    if ((flags & PendingIntentFlags.UpdateCurrent) != 0)
                    {
                        existing.Intent = intent;
                    }
                    return existing;
                }
                var pendingIntent = new PendingIntent { RequestCode = requestCode, Intent = intent };
                Active.Add(pendingIntent);
                return pendingIntent;
            }
        }

        bool Matches(int requestCode, Intent intent)
        {
            return RequestCode == requestCode && Intent.FilterEquals(intent);
        }

        internal bool Cancelled;

        /// <summary>Cancelling also removes any alarm that would send it.</summary>
        public void Cancel()
        {
            lock (Active)
            {
                Cancelled = true;
                Active.Remove(this);
            }
            AlarmManager.Instance.Cancel(this);
        }

        public void Send()
        {
            if (!Cancelled)
            {
                Host.Post(() => Context.Deliver(Intent));
            }
        }

        internal bool SameAs(PendingIntent other)
        {
            return other != null && other.Matches(RequestCode, Intent);
        }
    }

    public class AlarmManager : Java.Lang.Object
    {
        public static readonly AlarmManager Instance = new AlarmManager();

        public readonly List<KeyValuePair<long, PendingIntent>> Alarms = new List<KeyValuePair<long, PendingIntent>>();

        public void Set(AlarmType type, long triggerAtMillis, PendingIntent operation)
        {
            lock (Alarms)
            {
                Alarms.RemoveAll(o => o.Value.SameAs(operation));
                Alarms.Add(new KeyValuePair<long, PendingIntent>(triggerAtMillis, operation));
            }
        }

        public void Cancel(PendingIntent operation)
        {
            lock (Alarms)
            {
                Alarms.RemoveAll(o => o.Value.SameAs(operation));
            }
        }
    }

    public class Notification : Java.Lang.Object
    {
        public const string CategoryAlarm = "alarm";

        public string Title;

        public class Builder : Java.Lang.Object
        {
            readonly Notification Notification = new Notification();

            public Builder(Context context)
            {
            }

            /// <summary>
            /// Every setter but SetContentTitle returns the builder without keeping its value,
            /// unlike Android's builder, which puts each value into the built notification.
            /// </summary>
            public Builder SetContentIntent(PendingIntent intent) { return this; }
            public Builder SetCategory(string category) { return this; }
            public Builder SetContentTitle(string title) { Notification.Title = title; return this; }
            public Builder SetContentText(string text) { return this; }
            public Builder SetAutoCancel(bool autoCancel) { return this; }
            public Builder SetSmallIcon(int icon) { return this; }
            public Notification Build() { return Notification; }
        }
    }

    public class NotificationManager : Java.Lang.Object
    {
        /// <summary>
        /// The id is ignored in this stub and only the title is printed. Android posts the
        /// notification and replaces any earlier one with the same id.
        /// </summary>
        public void Notify(int id, Notification notification)
        {
            Host.Print("notification: " + notification.Title);
        }
    }
}
