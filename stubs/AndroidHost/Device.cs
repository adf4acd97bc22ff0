// Stand-in for the device a user holds: it starts the app's launcher activity and carries out the
// typed commands (shared/DESIGN.md) on the Android host stand-in. Tests drive the same class.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.App;
using Android.Appwidget;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace AndroidHost
{
    public class Device
    {
        int NextWidgetId = 1;
        View TouchTarget;

        public void Start(Assembly app)
        {
            Host.Start(app);
            Type launcher = app.GetTypes().First(o => o.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            Host.ApplicationContext.StartActivity(new Intent(Host.ApplicationContext, launcher));
        }

        public void Quit()
        {
            Host.Stop();
        }

        /// <summary>Carries out one command; false for quit.</summary>
        public bool Execute(string line)
        {
            string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                return true;
            }
            try
            {
                switch (words[0])
                {
                    case "quit":
                        return false;
                    case "wait":
                        Thread.Sleep(int.Parse(words[1]));
                        break;
                    case "network":
                        ConnectivityManager.Network = words[1];
                        Host.Print("network: " + words[1]);
                        break;
                    case "widget":
                        Widget(words);
                        break;
                    default:
                        Host.Invoke(() => OnUiThread(words, line));
                        break;
                }
            }
            catch (Exception ex)
            {
                Host.Print("error: " + (ex.InnerException ?? ex).Message);
            }
            return true;
        }

        void OnUiThread(string[] words, string line)
        {
            switch (words[0])
            {
                case "screen":
                    Screen();
                    break;
                case "tap":
                    Find(words[1], words.Length > 2 ? int.Parse(words[2]) : 0).PerformClick();
                    break;
                case "type":
                    ((TextView)Find(words[1], 0)).Text = line.Trim().Substring(line.Trim().IndexOf(words[1]) + words[1].Length + 1);
                    break;
                case "item":
                    View list = Find(words[1], 0);
                    if (list is Spinner spinner)
                    {
                        spinner.SetSelection(int.Parse(words[2]));
                    }
                    else
                    {
                        ((AdapterView)list).RaiseItemClick(int.Parse(words[2]));
                    }
                    break;
                case "child":
                    ((ExpandableListView)Find(words[1], 0)).RaiseChildClick(int.Parse(words[2]), int.Parse(words[3]));
                    break;
                case "touch":
                    var action = (MotionEventActions)Enum.Parse(typeof(MotionEventActions), words[2], true);
                    View touched = Find(words[1], 0);
                    var motion = new MotionEvent(action, float.Parse(words[3]), float.Parse(words[4]));
                    // As on a device, the rest of a gesture goes only to the view that took its Down.
                    if (action == MotionEventActions.Down)
                    {
                        TouchTarget = touched.OnTouchEvent(motion) ? touched : null;
                    }
                    else if (touched == TouchTarget)
                    {
                        touched.OnTouchEvent(motion);
                        TouchTarget = action == MotionEventActions.Up || action == MotionEventActions.Cancel ? null : TouchTarget;
                    }
                    break;
                case "back":
                    Back();
                    break;
                case "alarms":
                    Alarms();
                    break;
                case "fire":
                    Fire(int.Parse(words[1]));
                    break;
                case "result":
                    Activity waiting = Host.Activities.LastOrDefault(o => o.RequestCode >= 0) ?? throw new InvalidOperationException("nothing waits for a result");
                    if (words[1] == "ok" && waiting.RequestIntent.Action == Android.Provider.MediaStore.ActionImageCapture)
                    {
                        // The camera writes its photo to the output file it was given, and hands back no data URI.
                        var output = (Android.Net.Uri)waiting.RequestIntent.GetParcelableExtra(Android.Provider.MediaStore.ExtraOutput);
                        if (output != null)
                        {
                            System.IO.File.Copy(line.Trim().Substring(10), output.ToString().Substring("file://".Length), true);
                        }
                        waiting.DeliverResult(Result.Ok, new Intent());
                    }
                    else if (words[1] == "ok")
                    {
                        waiting.DeliverResult(Result.Ok, new Intent { Data = Android.Provider.MediaStore.AddImage(line.Trim().Substring(10)) });
                    }
                    else
                    {
                        waiting.DeliverResult(Result.Canceled, null);
                    }
                    break;
                default:
                    Host.Print("error: unknown command " + words[0]);
                    break;
            }
        }

        /// <summary>The front window: the top dialog, else the front activity's content.</summary>
        static View Window(out string name)
        {
            Activity activity = Host.FrontActivity ?? throw new InvalidOperationException("no activity");
            DialogFragment dialog = activity.OpenDialogs.LastOrDefault();
            name = dialog != null ? "window: dialog " + dialog.GetType().Name : "window: activity " + activity.GetType().Name;
            return dialog != null ? dialog.View : activity.ContentView;
        }

        static IEnumerable<View> All(View view)
        {
            if (view == null)
            {
                yield break;
            }
            yield return view;
            foreach (View child in view.Reachable.SelectMany(All))
            {
                yield return child;
            }
        }

        /// <summary>The N-th view with that id in the front window, list rows included.</summary>
        static View Find(string idName, int index)
        {
            int id = Host.ResourceId("Id", idName);
            return All(Window(out _)).Where(o => o.Id == id && id != 0).ElementAtOrDefault(index) ?? throw new InvalidOperationException("no view " + idName);
        }

        static void Screen()
        {
            View root = Window(out string name);
            Host.Print(name);
            Print(root, 1);
        }

        static void Print(View view, int depth)
        {
            if (view == null)
            {
                return;
            }
            string text = Describe(view);
            Host.Print(new string(' ', depth * 2) + text);
            if (view.Visibility == ViewStates.Gone)
            {
                return;
            }
            // A spinner's first view is its closed one; its rows are numbered as `item` selects them.
            int row = view is Spinner ? -1 : 0;
            foreach (View child in view.Reachable)
            {
                if (view is AdapterView)
                {
                    Host.Print(new string(' ', depth * 2 + 2) + (row < 0 ? "selected:" : "row " + row + ":"));
                    row++;
                    Print(child, depth + 2);
                }
                else
                {
                    Print(child, depth + 1);
                }
            }
        }

        static string Describe(View view)
        {
            string text = (Host.ResourceName("Id", view.Id) ?? "-") + " " + view.GetType().Name;
            if (view is TextView textView && textView.Text != "")
            {
                text += " \"" + textView.Text + "\"";
            }
            if (view is TextView coloured && coloured.TextColor != 0)
            {
                text += " color=" + new Android.Graphics.Color(coloured.TextColor);
            }
            if (view is ImageView image && image.ImageName != null)
            {
                text += " image=" + image.ImageName;
            }
            if (view.BackgroundName != null)
            {
                text += " background=" + view.BackgroundName;
            }
            if (view.Visibility != ViewStates.Visible)
            {
                text += " " + view.Visibility.ToString().ToLowerInvariant();
            }
            if (view.Alpha != 1f)
            {
                text += " alpha=" + view.Alpha;
            }
            return text;
        }

        static void Back()
        {
            Activity activity = Host.FrontActivity;
            DialogFragment dialog = activity?.OpenDialogs.LastOrDefault();
            if (dialog != null)
            {
                if (dialog.Cancelable)
                {
                    dialog.Dismiss();
                }
                return;
            }
            activity?.Finish();
        }

        /// <summary>The scheduled alarms, soonest first.</summary>
        static List<KeyValuePair<long, PendingIntent>> Scheduled()
        {
            lock (AlarmManager.Instance.Alarms)
            {
                return AlarmManager.Instance.Alarms.OrderBy(o => o.Key).ToList();
            }
        }

        static void Alarms()
        {
            List<KeyValuePair<long, PendingIntent>> alarms = Scheduled();
            Host.Print("alarms: " + alarms.Count);
            for (int i = 0; i < alarms.Count; i++)
            {
                Intent intent = alarms[i].Value.Intent;
                string time = DateTimeOffset.FromUnixTimeMilliseconds(alarms[i].Key).LocalDateTime.ToString("ddd yyyy-MM-dd HH:mm");
                Host.Print("  " + i + ": " + time + " " + intent.Component?.Name + " \"" + intent.Action + "\" id " + alarms[i].Value.RequestCode);
            }
        }

        /// <summary>Sends the N-th alarm's broadcast now, as the alarm going off does.</summary>
        static void Fire(int index)
        {
            KeyValuePair<long, PendingIntent> alarm = Scheduled()[index];
            AlarmManager.Instance.Cancel(alarm.Value);
            Host.Print("fire: " + alarm.Value.Intent.Action);
            alarm.Value.Send();
        }

        #region Widgets

        static Type Provider => Host.AppAssembly.GetTypes().First(o => typeof(AppWidgetProvider).IsAssignableFrom(o));

        static void SendToProvider(string action, int widgetId)
        {
            var intent = new Intent(Host.ApplicationContext, Provider).SetAction(action);
            intent.PutExtra(AppWidgetManager.ExtraAppwidgetId, widgetId);
            intent.PutExtra(AppWidgetManager.ExtraAppwidgetIds, new WidgetIds { Ids = new[] { widgetId } });
            Host.ApplicationContext.SendBroadcast(intent);
        }

        void Widget(string[] words)
        {
            AppWidgetManager manager = AppWidgetManager.GetInstance(Host.ApplicationContext);
            switch (words[1])
            {
                case "add":
                    int id = NextWidgetId++;
                    var options = new Bundle();
                    options.PutInt(AppWidgetManager.OptionAppwidgetMinWidth, 40);
                    options.PutInt(AppWidgetManager.OptionAppwidgetMinHeight, 40);
                    lock (manager.Views)
                    {
                        manager.Options[id] = options;
                    }
                    Host.Print("widget: added " + id);
                    // Only the update broadcast goes out here, unlike Android, which sends the
                    // provider an enabled broadcast first when this is the first widget of that
                    // provider.
                    SendToProvider(AppWidgetManager.ActionAppwidgetUpdate, id);
                    Host.Idle();
                    ShowWidget(id);
                    break;
                case "show":
                    Host.Idle();
                    ShowWidget(int.Parse(words[2]));
                    break;
                case "update":
                    // The system's update of a widget, as after a reboot or on its period.
                    SendToProvider(AppWidgetManager.ActionAppwidgetUpdate, int.Parse(words[2]));
                    break;
                case "tap":
                    PendingIntent pendingIntent = null;
                    // Only a view the widget's layout shows can be tapped.
                    Host.Invoke(() =>
                    {
                        RemoteViews views = manager.Views[int.Parse(words[2])];
                        int viewId = Host.ResourceId("Id", words[3]);
                        if (Host.Inflate(Host.ApplicationContext, views.LayoutId).FindViewById(viewId) == null || !views.ClickIntents.TryGetValue(viewId, out pendingIntent))
                        {
                            throw new InvalidOperationException("nothing happens on " + words[3]);
                        }
                    });
                    pendingIntent.Send();
                    break;
                case "resize":
                    int resized = int.Parse(words[2]);
                    lock (manager.Views)
                    {
                        manager.Options[resized].PutInt(AppWidgetManager.OptionAppwidgetMinWidth, int.Parse(words[3]));
                        manager.Options[resized].PutInt(AppWidgetManager.OptionAppwidgetMinHeight, int.Parse(words[4]));
                    }
                    // This broadcast carries the widget id but no options bundle, unlike Android,
                    // which puts the new options into the options-changed intent.
                    SendToProvider(AppWidgetManager.ActionAppwidgetOptionsChanged, resized);
                    break;
                case "delete":
                    int deleted = int.Parse(words[2]);
                    // Only the deleted broadcast goes out, unlike Android, which also sends the
                    // provider a disabled broadcast when the last of its widgets is removed.
                    SendToProvider(AppWidgetManager.ActionAppwidgetDeleted, deleted);
                    Host.Idle();
                    lock (manager.Views)
                    {
                        manager.Views.Remove(deleted);
                        manager.Options.Remove(deleted);
                    }
                    Host.Print("widget: deleted " + deleted);
                    break;
            }
        }

        /// <summary>Applies the widget's RemoteViews to an inflated copy of its layout and prints it.</summary>
        static void ShowWidget(int id)
        {
            Host.Invoke(() =>
            {
                RemoteViews views = AppWidgetManager.GetInstance(Host.ApplicationContext).Views[id];
                View root = Host.Inflate(Host.ApplicationContext, views.LayoutId);
                foreach (Action<View> call in views.Calls)
                {
                    call(root);
                }
                Host.Print("widget " + id + ": " + Host.ResourceName("Layout", views.LayoutId));
                Print(root, 1);
            });
        }

        #endregion
    }
}
