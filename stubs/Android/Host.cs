// Stand-in for the Android host (Mono.Android): the part of the system that runs an app. It keeps one
// UI thread (a looper), the activity stack and dialogs, reads the app's Resources/ folder (layouts,
// values) and prints what a user would see or hear, one line each.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public class GeneratedEnumAttribute : Attribute
    {
    }

    public static class ResourceIdManager
    {
        /// <summary>
        /// The ids in the app's Resource class are final here; nothing to update.
        /// </summary>
        public static void UpdateIdValues()
        {
        }
    }

    /// <summary>
    /// Posts to the UI thread, so an await on the UI thread resumes there as on a device.
    /// </summary>
    class LooperSynchronizationContext : SynchronizationContext
    {
        public override void Post(SendOrPostCallback d, object state)
        {
            Host.Post(() => d(state));
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            Host.Invoke(() => d(state));
        }
    }

    /// <summary>
    /// The device's state and the app it runs.
    /// </summary>
    public static class Host
    {
        public const int ScreenWidth = 1080;
        public const int ScreenHeight = 1920;

        static BlockingCollection<Action> Queue;
        static Thread UiThread;

        public static Assembly AppAssembly;
        public static string AppFolder;
        public static string DataFolder;
        public static Context ApplicationContext;

        /// <summary>Counts the app's starts: each Start is a new process of it.</summary>
        public static int Process;
        public static readonly List<Activity> Activities = new List<Activity>();

        /// <summary>Raised for every line the device prints.</summary>
        public static event Action<string> Printed;

        public static void Print(string line)
        {
            Console.WriteLine(line);
            Printed?.Invoke(line);
        }

        /// <summary>Starts the UI thread for the app in the given assembly.</summary>
        public static void Start(Assembly appAssembly)
        {
            Process++;
            AppAssembly = appAssembly;
            AppFolder = Path.GetDirectoryName(appAssembly.Location);
            DataFolder = Path.GetFullPath(Environment.GetEnvironmentVariable("ANDROID_DATA") ?? ".android-data");
            Directory.CreateDirectory(DataFolder);
            ResourceTypes.Clear();
            Values = null;
            SharedPreferences.Reset();
            Queue = new BlockingCollection<Action>();
            var ready = new ManualResetEventSlim();
            UiThread = new Thread(() =>
            {
                SynchronizationContext.SetSynchronizationContext(new LooperSynchronizationContext());
                ready.Set();
                foreach (Action action in Queue.GetConsumingEnumerable())
                {
                    try
                    {
                        action();
                    }
                    catch (Exception ex)
                    {
                        Print("crash: " + ex);
                    }
                }
            }) { IsBackground = true, Name = "main" };
            UiThread.Start();
            ready.Wait();
            ApplicationContext = new Context();
        }

        /// <summary>Ends the app: the front activity is paused, every activity destroyed, none resumed.</summary>
        public static void Stop()
        {
            Invoke(() =>
            {
                Activities.ForEach(o => o.IsFinishing = true);
                while (Activities.Count > 0)
                {
                    Activities[Activities.Count - 1].FinishNow();
                }
            });
            Queue.CompleteAdding();
            UiThread.Join(5000);
        }

        public static bool IsUiThread => Thread.CurrentThread == UiThread;

        public static void Post(Action action)
        {
            if (!Queue.IsAddingCompleted)
            {
                Queue.Add(action);
            }
        }

        /// <summary>Runs the action on the UI thread and waits for it.</summary>
        public static void Invoke(Action action)
        {
            if (IsUiThread)
            {
                action();
                return;
            }
            Exception error = null;
            var done = new ManualResetEventSlim();
            Post(() =>
            {
                try { action(); }
                catch (Exception ex) { error = ex; }
                finally { done.Set(); }
            });
            done.Wait();
            if (error != null)
            {
                throw new InvalidOperationException(error.Message, error);
            }
        }

        /// <summary>Waits until everything posted so far has run.</summary>
        public static void Idle()
        {
            Invoke(() => { });
        }

        public static Activity FrontActivity => Activities.LastOrDefault(o => !o.IsFinishing);

        #region Resources

        static readonly Dictionary<string, Type> ResourceTypes = new Dictionary<string, Type>();
        static Dictionary<string, string> Values;

        static Type ResourceType(string kind)
        {
            if (!ResourceTypes.TryGetValue(kind, out Type type))
            {
                Type resource = AppAssembly.GetTypes().First(o => o.Name == "Resource" && o.GetNestedType("Layout") != null);
                type = resource.GetNestedType(kind);
                ResourceTypes[kind] = type;
            }
            return type;
        }

        /// <summary>The name of a Resource constant, e.g. (Layout, 0x7f04..) gives its field name.</summary>
        public static string ResourceName(string kind, int id)
        {
            Type type = ResourceType(kind);
            FieldInfo field = type?.GetFields(BindingFlags.Public | BindingFlags.Static).FirstOrDefault(o => o.IsLiteral && (int)o.GetValue(null) == id);
            return field?.Name;
        }

        public static int ResourceId(string kind, string name)
        {
            FieldInfo field = ResourceType(kind)?.GetField(name);
            return field == null ? 0 : (int)field.GetValue(null);
        }

        public static string ResourceFile(string folder, string name)
        {
            string path = Path.Combine(AppFolder, "Resources", folder, name);
            return File.Exists(path) ? path : null;
        }

        /// <summary>A value from Resources/values: "color/x" or "string/x".</summary>
        public static string Value(string key)
        {
            if (Values == null)
            {
                var values = new Dictionary<string, string>();
                string folder = Path.Combine(AppFolder, "Resources", "values");
                if (Directory.Exists(folder))
                {
                    foreach (string file in Directory.GetFiles(folder, "*.xml"))
                    {
                        foreach (XElement element in XDocument.Load(file).Root.Elements())
                        {
                            values[element.Name.LocalName + "/" + (string)element.Attribute("name")] = element.Value;
                        }
                    }
                }
                Values = values;
            }
            return Values.TryGetValue(key, out string value) ? value : null;
        }

        /// <summary>Resolves "@string/x" and "@color/x" references; other text is returned as it is.</summary>
        public static string Resolve(string text)
        {
            if (text != null && text.StartsWith("@") && text.Contains("/"))
            {
                return Value(text.Substring(1).Replace("+", "")) ?? text;
            }
            return text;
        }

        public static int ParseColor(string text)
        {
            text = Resolve(text).TrimStart('#');
            uint value = Convert.ToUInt32(text, 16);
            return (int)(text.Length <= 6 ? value | 0xFF000000 : value);
        }

        public static int Color(int id)
        {
            return ParseColor(Value("color/" + ResourceName("Color", id)));
        }

        #endregion

        #region Layouts

        /// <summary>
        /// Creates the views of Resources/layout/&lt;name&gt;.xml: Android views by short name, the
        /// app's own by full name, each with (Context, IAttributeSet), then measured once.
        /// </summary>
        public static View Inflate(Context context, int layoutId)
        {
            string name = ResourceName("Layout", layoutId);
            string path = ResourceFile("layout", name + ".xml") ?? throw new InvalidOperationException("No layout " + name);
            View view = Create(context, XDocument.Load(path).Root);
            Measure(view, ScreenWidth, ScreenHeight);
            return view;
        }

        static View Create(Context context, XElement element)
        {
            string name = element.Name.LocalName;
            Type type = name.Contains(".")
                ? AppAssembly.GetType(name) ?? typeof(View).Assembly.GetType(name)
                : typeof(View).Assembly.GetType("Android.Widget." + name) ?? typeof(View).Assembly.GetType("Android.Views." + name);
            if (type == null)
            {
                throw new InvalidOperationException("Unknown view " + name);
            }
            var attributes = new XmlAttributeSet(element);
            View view = (View)Activator.CreateInstance(type, context, attributes);
            view.Attributes = attributes;
            string id = attributes.GetAttributeValue("id");
            if (id != null)
            {
                view.Id = ResourceId("Id", id.Substring(id.IndexOf('/') + 1));
            }
            view.ApplyAttributes(attributes);
            if (view is ViewGroup group)
            {
                foreach (XElement child in element.Elements())
                {
                    group.AddView(Create(context, child));
                }
            }
            return view;
        }

        static int Size(string text, int parent)
        {
            if (text != null && (text.EndsWith("dp") || text.EndsWith("px") || text.EndsWith("dip")))
            {
                return int.Parse(new string(text.TakeWhile(char.IsDigit).ToArray()));
            }
            return parent;
        }

        /// <summary>Each view gets exact specs from its layout size (dp = px), else its parent's.</summary>
        static void Measure(View view, int width, int height)
        {
            width = Size(view.Attributes?.GetAttributeValue("layout_width"), width);
            height = Size(view.Attributes?.GetAttributeValue("layout_height"), height);
            view.Measure(View.MeasureSpec.MakeMeasureSpec(width, MeasureSpecMode.Exactly), View.MeasureSpec.MakeMeasureSpec(height, MeasureSpecMode.Exactly));
            if (view is ViewGroup group)
            {
                foreach (View child in group.Children)
                {
                    Measure(child, width, height);
                }
            }
        }

        #endregion
    }

    /// <summary>The attributes of one layout element, by local name.</summary>
    public class XmlAttributeSet : Java.Lang.Object, IAttributeSet
    {
        readonly Dictionary<string, string> Values;

        public XmlAttributeSet(XElement element)
        {
            Values = element.Attributes().GroupBy(o => o.Name.LocalName).ToDictionary(o => o.Key, o => o.First().Value);
        }

        public string GetAttributeValue(string name)
        {
            return Values.TryGetValue(name, out string value) ? value : null;
        }
    }
}
