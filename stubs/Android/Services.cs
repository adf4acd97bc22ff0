// Stand-in for the Android host's system services the app calls: the network state, the Wi-Fi radio,
// the media library (files in MEDIA_DIR) and player, content queries, image Exif tags, and home-screen
// widgets.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Widget;

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        readonly string Text;

        Uri(string text)
        {
            Text = text;
        }

        public static Uri Parse(string uriString)
        {
            return new Uri(uriString);
        }

        public static Uri FromFile(Java.IO.File file)
        {
            // The path is not percent-encoded, so spaces and other special characters stay as they
            // are, unlike with Android's fromFile.
            return new Uri("file://" + file.AbsolutePath);
        }

        public override string ToString()
        {
            return Text;
        }
    }

    public enum ConnectivityType { Mobile = 0, Wifi = 1 }

    public class NetworkInfo : Java.Lang.Object
    {
        public enum State { Connecting, Connected, Disconnecting, Disconnected }

        readonly State NetworkState;

        public NetworkInfo(ConnectivityType type, State state, string extraInfo)
        {
            Type = type;
            NetworkState = state;
            ExtraInfo = extraInfo;
        }

        public ConnectivityType Type { get; }
        public bool IsConnected => NetworkState == State.Connected;
        public string ExtraInfo { get; }

        public State GetState()
        {
            return NetworkState;
        }
    }

    /// <summary>Follows the device's network: wifi at start, changed by the `network` command.</summary>
    public class ConnectivityManager : Java.Lang.Object
    {
        public const string ExtraNetworkInfo = "networkInfo";

        /// <summary>"wifi", "mobile" or "none".</summary>
        public static string Network = "wifi";

        public NetworkInfo ActiveNetworkInfo
        {
            get
            {
                switch (Network)
                {
                    case "wifi": return new NetworkInfo(ConnectivityType.Wifi, NetworkInfo.State.Connected, null);
                    case "mobile": return new NetworkInfo(ConnectivityType.Mobile, NetworkInfo.State.Connected, null);
                    default: return null;
                }
            }
        }
    }
}

namespace Android.Net.Wifi
{
    public enum WifiStatus { Current = 0, Disabled = 1, Enabled = 2 }

    public enum KeyManagementType { None = 0 }

    public class ScanResult : Java.Lang.Object
    {
        public string Ssid { get; set; }
    }

    public class WifiConfiguration : Java.Lang.Object
    {
        public string Ssid { get; set; }
        public string PreSharedKey { get; set; }
        public WifiStatus StatusField { get; set; }
        public int NetworkId { get; set; }
        public Java.Util.BitSet AllowedKeyManagement { get; } = new Java.Util.BitSet();
    }

    /// <summary>
    /// The Wi-Fi radio: scan results come from WIFI_SCAN (comma-separated SSIDs); enabling a network
    /// in range joins it, which takes a phone's radio a moment, then sends the connected broadcast;
    /// one out of range sends nothing.
    /// </summary>
    public class WifiManager : Java.Lang.Object
    {
        public const string ScanResultsAvailableAction = "android.net.wifi.SCAN_RESULTS";
        public const string NetworkStateChangedAction = "android.net.wifi.STATE_CHANGE";

        public static readonly WifiManager Instance = new WifiManager();

        readonly List<WifiConfiguration> Configured = new List<WifiConfiguration>();
        int NextNetworkId = 1;
        const int JoinMilliseconds = 1500;

        public bool SetWifiEnabled(bool enabled)
        {
            // The radio state is not changed and the call always succeeds.
            return true;
        }

        public bool StartScan()
        {
            // The results broadcast is sent during the call, where Android sends it once a scan
            // finishes.
            new Context().SendBroadcast(new Intent(ScanResultsAvailableAction));
            return true;
        }

        public IList<ScanResult> ScanResults => (System.Environment.GetEnvironmentVariable("WIFI_SCAN") ?? "")
            .Split(',', StringSplitOptions.RemoveEmptyEntries).Select(o => new ScanResult { Ssid = o.Trim() }).ToList();

        public IList<WifiConfiguration> ConfiguredNetworks
        {
            get
            {
                lock (Configured)
                {
                    // The list is new, but its entries are the objects passed to AddNetwork, so
                    // status changes made by EnableNetwork show in them, whereas Android hands
                    // back fresh copies.
                    return Configured.ToList();
                }
            }
        }

        public int AddNetwork(WifiConfiguration config)
        {
            lock (Configured)
            {
                // Never fails, whereas Android returns -1 for a configuration it rejects.
                config.NetworkId = NextNetworkId++;
                Configured.Add(config);
                return config.NetworkId;
            }
        }

        public bool RemoveNetwork(int netId)
        {
            lock (Configured)
            {
                return Configured.RemoveAll(o => o.NetworkId == netId) > 0;
            }
        }

        public bool EnableNetwork(int netId, bool disableOthers)
        {
            WifiConfiguration config = ConfiguredNetworks.FirstOrDefault(o => o.NetworkId == netId);
            if (config == null)
            {
                return false;
            }
            string ssid = config.Ssid.StartsWith("\"") ? config.Ssid : "\"" + config.Ssid + "\"";
            // The phone leaves its network and joins this one only if it is in range (in WIFI_SCAN).
            bool inRange = ScanResults.Any(o => "\"" + o.Ssid + "\"" == ssid);
            foreach (WifiConfiguration other in ConfiguredNetworks)
            {
                other.StatusField = other == config && inRange ? WifiStatus.Current : WifiStatus.Enabled;
            }
            if (!inRange)
            {
                Host.Print("wifi: cannot join " + ssid);
                return true;
            }
            var intent = new Intent(NetworkStateChangedAction);
            intent.PutExtra(Android.Net.ConnectivityManager.ExtraNetworkInfo, new Android.Net.NetworkInfo(Android.Net.ConnectivityType.Wifi, Android.Net.NetworkInfo.State.Connected, ssid));
            // The connected print and broadcast come from a thread-pool thread after the delay,
            // not from the calling thread.
            System.Threading.Tasks.Task.Delay(JoinMilliseconds).ContinueWith(o =>
            {
                Host.Print("wifi: connected " + ssid);
                new Context().SendBroadcast(intent);
            });
            return true;
        }
    }
}

namespace Android.Database
{
    public interface ICursor : IDisposable
    {
        int Count { get; }
        bool MoveToFirst();
        bool MoveToNext();
        bool Move(int offset);
        int GetColumnIndex(string columnName);
        int GetColumnIndexOrThrow(string columnName);
        long GetLong(int columnIndex);
        string GetString(int columnIndex);
        void Close();
    }

    /// <summary>Rows of strings under named columns.</summary>
    public class ListCursor : Java.Lang.Object, ICursor
    {
        readonly string[] Columns;
        readonly List<string[]> Rows;
        int Position = -1;

        public ListCursor(string[] columns, List<string[]> rows)
        {
            Columns = columns;
            Rows = rows;
        }

        public int Count => Rows.Count;
        public bool MoveToFirst() { Position = 0; return Rows.Count > 0; }
        public bool MoveToNext() { Position++; return Position < Rows.Count; }
        public bool Move(int offset) { Position += offset; return Position >= 0 && Position < Rows.Count; }
        public int GetColumnIndex(string columnName) { return Array.IndexOf(Columns, columnName); }

        public int GetColumnIndexOrThrow(string columnName)
        {
            int index = GetColumnIndex(columnName);
            return index >= 0 ? index : throw new ArgumentException("column '" + columnName + "' does not exist");
        }

        /// <summary>
        /// Reading outside the rows throws ArgumentOutOfRangeException, where Android throws
        /// CursorIndexOutOfBoundsException. MoveToNext also lets Position grow beyond Count instead
        /// of stopping at it.
        /// </summary>
        public long GetLong(int columnIndex) { return long.Parse(Rows[Position][columnIndex]); }
        public string GetString(int columnIndex) { return Rows[Position][columnIndex]; }
        public void Close() { }
    }
}

namespace Android.Provider
{
    /// <summary>
    /// The media library: the files in MEDIA_DIR in name order (ID 1, 2, ..; title = file name
    /// without extension), and the images the device hands back for `result ok PATH`.
    /// </summary>
    public static class MediaStore
    {
        public const string ActionImageCapture = "android.media.action.IMAGE_CAPTURE";
        public const string ExtraOutput = "output";

        public static class Audio
        {
            public static class Media
            {
                public static Android.Net.Uri ExternalContentUri => Android.Net.Uri.Parse("content://media/external/audio/media");

                public static class InterfaceConsts
                {
                    public const string Id = "_id";
                    public const string Title = "title";
                    public const string Artist = "artist";
                    public const string Album = "album";
                }
            }
        }

        public static class Images
        {
            public static class Media
            {
                public static Android.Net.Uri ExternalContentUri => Android.Net.Uri.Parse("content://media/external/images/media");

                public static class InterfaceConsts
                {
                    public const string Data = "_data";
                }
            }
        }

        public static readonly List<string> Images_ = new List<string>();

        /// <summary>Gives a content URI for an image file, as a picker hands back.</summary>
        public static Android.Net.Uri AddImage(string path)
        {
            lock (Images_)
            {
                Images_.Add(path);
                return Android.Net.Uri.Parse(Images.Media.ExternalContentUri + "/" + Images_.Count);
            }
        }

        public static List<string> Songs()
        {
            string folder = System.Environment.GetEnvironmentVariable("MEDIA_DIR");
            return folder != null && Directory.Exists(folder) ? Directory.GetFiles(folder).OrderBy(o => Path.GetFileName(o), StringComparer.Ordinal).ToList() : new List<string>();
        }

        /// <summary>The file a media URI names, or null.</summary>
        public static string File(Android.Net.Uri uri)
        {
            string text = uri.ToString();
            int slash = text.LastIndexOf('/');
            if (!int.TryParse(text.Substring(slash + 1), out int id) || id < 1)
            {
                return null;
            }
            List<string> files = text.StartsWith(Audio.Media.ExternalContentUri.ToString()) ? Songs() : Images_;
            return id <= files.Count ? files[id - 1] : null;
        }

        internal static Android.Database.ICursor Query(Android.Net.Uri uri, string[] projection)
        {
            if (uri.ToString() == Audio.Media.ExternalContentUri.ToString())
            {
                List<string> songs = Songs();
                var rows = songs.Select((o, i) => new[] { (i + 1).ToString(), Path.GetFileNameWithoutExtension(o), "", "" }).ToList();
                return new Android.Database.ListCursor(new[] { "_id", "title", "artist", "album" }, rows);
            }
            string file = File(uri);
            // The projection is ignored: every column is returned, and an unknown URI gives null.
            return file == null ? null : new Android.Database.ListCursor(new[] { "_data" }, new List<string[]> { new[] { file } });
        }
    }
}

namespace Android.Media
{
    public enum Stream { Music = 3, Alarm = 4 }

    public enum MediaError { Unknown = 1 }

    /// <summary>
    /// Plays by printing: `media: play TITLE` and `media: stop`. As on a device, a source is taken only
    /// when idle (new or reset), and preparing needs one.
    /// </summary>
    public class MediaPlayer : Java.Lang.Object
    {
        public interface IOnPreparedListener
        {
            void OnPrepared(MediaPlayer mp);
        }

        public interface IOnErrorListener
        {
            bool OnError(MediaPlayer mp, [GeneratedEnum] MediaError what, int extra);
        }

        public interface IOnCompletionListener
        {
            void OnCompletion(MediaPlayer mp);
        }

        string Title;
        IOnPreparedListener PreparedListener;

        public void SetAudioStreamType(Stream streamtype)
        {
        }

        public void SetOnPreparedListener(IOnPreparedListener listener) { PreparedListener = listener; }
        /// <summary>
        /// Both listeners are dropped, so errors and completion are never reported.
        /// </summary>
        public void SetOnErrorListener(IOnErrorListener listener) { }
        public void SetOnCompletionListener(IOnCompletionListener listener) { }

        /// <summary>Fails, as on a device, for a URI with no file behind it.</summary>
        public void SetDataSource(Context context, Android.Net.Uri uri)
        {
            if (Title != null)
            {
                // Throws .NET exceptions, InvalidOperationException here and System.IO.IOException
                // below, where Xamarin raises Java.Lang.IllegalStateException and
                // Java.IO.IOException, so a catch for the Java types misses them.
                throw new InvalidOperationException("setDataSource called in a state other than idle");
            }
            string file = Android.Provider.MediaStore.File(uri);
            if (file == null || !System.IO.File.Exists(file))
            {
                throw new IOException("setDataSource failed: " + uri);
            }
            Title = Path.GetFileNameWithoutExtension(file);
        }

        public void Prepare()
        {
            if (Title == null)
            {
                throw new InvalidOperationException("prepare called in state idle");
            }
        }

        public void PrepareAsync()
        {
            if (Title == null)
            {
                throw new InvalidOperationException("prepareAsync called in state idle");
            }
            // OnPrepared runs on the caller's thread before PrepareAsync returns, whereas Android
            // calls it later.
            PreparedListener?.OnPrepared(this);
        }

        public void Reset()
        {
            Title = null;
        }

        public void Release()
        {
            // The player can take a new source after Release here, whereas on Android a released
            // player cannot be used again.
            Title = null;
        }

        public void Start()
        {
            // Start and Stop check no state and only print, so before any source the title prints
            // empty.
            Host.Print("media: play " + Title);
        }

        public void Stop()
        {
            Host.Print("media: stop");
        }
    }

    /// <summary>
    /// An image file's Exif tags, read with the MetadataExtractor package; as on a device, a file that
    /// cannot be opened throws, and one with no Exif has no tags.
    /// </summary>
    public class ExifInterface : Java.Lang.Object
    {
        public const string TagOrientation = "Orientation";

        readonly MetadataExtractor.Formats.Exif.ExifIfd0Directory Ifd0;

        public ExifInterface(string filename)
        {
            try
            {
                Ifd0 = MetadataExtractor.ImageMetadataReader.ReadMetadata(filename).OfType<MetadataExtractor.Formats.Exif.ExifIfd0Directory>().FirstOrDefault();
            }
            catch (MetadataExtractor.ImageProcessingException)
            {
            }
        }

        public int GetAttributeInt(string tag, int defaultValue)
        {
            // Only Orientation is known, and any other tag gives defaultValue.
            int id = tag == TagOrientation ? MetadataExtractor.Formats.Exif.ExifDirectoryBase.TagOrientation : -1;
            return Ifd0 != null && MetadataExtractor.DirectoryExtensions.TryGetInt32(Ifd0, id, out int value) ? value : defaultValue;
        }
    }
}

namespace Android.Appwidget
{
    /// <summary>The home screen's widgets: the views each shows, and its options (size).</summary>
    public class AppWidgetManager : Java.Lang.Object
    {
        public const int InvalidAppwidgetId = 0;
        public const string ExtraAppwidgetId = "appWidgetId";
        public const string ExtraAppwidgetIds = "appWidgetIds";
        public const string OptionAppwidgetMinWidth = "appWidgetMinWidth";
        public const string OptionAppwidgetMinHeight = "appWidgetMinHeight";
        public const string ActionAppwidgetUpdate = "android.appwidget.action.APPWIDGET_UPDATE";
        public const string ActionAppwidgetDeleted = "android.appwidget.action.APPWIDGET_DELETED";
        public const string ActionAppwidgetOptionsChanged = "android.appwidget.action.APPWIDGET_UPDATE_OPTIONS";

        static readonly AppWidgetManager Instance = new AppWidgetManager();

        public readonly Dictionary<int, RemoteViews> Views = new Dictionary<int, RemoteViews>();
        public readonly Dictionary<int, Bundle> Options = new Dictionary<int, Bundle>();

        public static AppWidgetManager GetInstance(Context context)
        {
            return Instance;
        }

        public void UpdateAppWidget(int appWidgetId, RemoteViews views)
        {
            lock (Views)
            {
                Views[appWidgetId] = views;
            }
        }

        public Bundle GetAppWidgetOptions(int appWidgetId)
        {
            lock (Views)
            {
                return Options.TryGetValue(appWidgetId, out Bundle options) ? new Bundle(options) : new Bundle();
            }
        }
    }

    public class AppWidgetProvider : BroadcastReceiver
    {
        /// <summary>Routes the widget broadcasts to the provider's callbacks.</summary>
        public override void OnReceive(Context context, Intent intent)
        {
            var manager = AppWidgetManager.GetInstance(context);
            var ids = intent.GetParcelableExtra(AppWidgetManager.ExtraAppwidgetIds) as WidgetIds;
            // Android also routes the enabled and disabled broadcasts to OnEnabled and OnDisabled,
            // and it reads the ids as an int array. This stub reads them from a WidgetIds
            // parcelable and never calls OnEnabled or OnDisabled.
            switch (intent.Action)
            {
                case AppWidgetManager.ActionAppwidgetUpdate:
                    OnUpdate(context, manager, ids?.Ids ?? new int[0]);
                    break;
                case AppWidgetManager.ActionAppwidgetDeleted:
                    OnDeleted(context, ids?.Ids ?? new int[0]);
                    break;
                case AppWidgetManager.ActionAppwidgetOptionsChanged:
                    int id = intent.GetIntExtra(AppWidgetManager.ExtraAppwidgetId, 0);
                    OnAppWidgetOptionsChanged(context, manager, id, manager.GetAppWidgetOptions(id));
                    break;
            }
        }

        public virtual void OnUpdate(Context context, AppWidgetManager appWidgetManager, int[] appWidgetIds) { }
        public virtual void OnDeleted(Context context, int[] appWidgetIds) { }
        public virtual void OnEnabled(Context context) { }
        public virtual void OnDisabled(Context context) { }
        public virtual void OnAppWidgetOptionsChanged(Context context, AppWidgetManager appWidgetManager, int appWidgetId, Bundle newOptions) { }
    }

    /// <summary>The widget ids a widget broadcast carries.</summary>
    public class WidgetIds : Java.Lang.Object
    {
        public int[] Ids;
    }
}
