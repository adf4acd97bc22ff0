// Stand-in for the Android host's views and widgets (Android.Views, Android.Widget, Android.Util):
// views with ids, text, visibility, clicks and touches; lists that build their rows from adapters;
// toasts. Nothing is drawn: no renderer is rebuilt.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.Animations;

namespace Android.Util
{
    public interface IAttributeSet
    {
        string GetAttributeValue(string name);
    }
}

namespace Android.Views.InputMethods
{
}

namespace Android.Views.Animations
{
    /// <summary>Accepted and not played: nothing is drawn.</summary>
    public class Animation : Java.Lang.Object
    {
    }

    public static class AnimationUtils
    {
        public static Animation LoadAnimation(Context context, int id)
        {
            // Any id gives a new empty Animation in this stub, where Android loads the animation
            // resource and throws Resources.NotFoundException for an id it does not know.
            return new Animation();
        }
    }
}

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

    [Flags]
    public enum WindowFeatures { NoTitle = 1 }

    [Flags]
    public enum WindowManagerFlags { Fullscreen = 1024, ShowWhenLocked = 524288, TurnScreenOn = 2097152 }

    public enum MeasureSpecMode { Unspecified = 0, Exactly = 1073741824, AtMost = -2147483648 }

    public enum MotionEventActions { Down = 0, Up = 1, Move = 2, Cancel = 3 }

    public class Window : Java.Lang.Object
    {
        public bool RequestFeature(WindowFeatures feature)
        {
            // This stub always returns true and records nothing, where Android returns whether the
            // feature is supported and throws if content has already been set.
            return true;
        }

        /// <summary>
        /// The flags are ignored in this stub, where Android adds them to the window's layout
        /// attributes.
        /// </summary>
        public void AddFlags(WindowManagerFlags flags)
        {
        }
    }

    public class MotionEvent : Java.Lang.Object
    {
        readonly float X;
        readonly float Y;

        public MotionEventActions Action { get; }

        public MotionEvent(MotionEventActions action, float x, float y)
        {
            Action = action;
            X = x;
            Y = y;
        }

        public float GetX()
        {
            return X;
        }

        public float GetY()
        {
            return Y;
        }

        public static string ActionToString(MotionEventActions action)
        {
            return "ACTION_" + action.ToString().ToUpperInvariant();
        }
    }

    public interface IViewParent
    {
        void RequestDisallowInterceptTouchEvent(bool disallowIntercept);
    }

    public class View : Java.Lang.Object
    {
        public static class MeasureSpec
        {
            public static int MakeMeasureSpec(int size, MeasureSpecMode mode)
            {
                return (size & 0x3FFFFFFF) | (int)mode;
            }

            public static int GetSize(int measureSpec)
            {
                return measureSpec & 0x3FFFFFFF;
            }
        }

        public Context Context { get; }
        public int Id { get; set; }
        public ViewStates Visibility { get; set; }
        public float Alpha { get; set; } = 1f;
        public bool Enabled { get; set; } = true;
        public bool Clickable { get; set; }
        public bool Focusable { get; set; }
        public bool Pressed { get; set; }
        public int MinimumWidth { get; set; }
        public int MinimumHeight { get; set; }
        public int Width { get; private set; }
        public int Height { get; private set; }
        public ViewGroup ParentGroup { get; internal set; }
        public IViewParent Parent => ParentGroup;
        public string BackgroundName { get; private set; }
        public XmlAttributeSet Attributes { get; internal set; }
        public Android.Content.Res.Resources Resources => Context.Resources;

        public event EventHandler Click;

        public View(Context context)
        {
            Context = context;
        }

        public View(Context context, IAttributeSet attrs) : this(context)
        {
        }

        public View(Context context, IAttributeSet attrs, int defStyle) : this(context)
        {
        }

        internal virtual void ApplyAttributes(XmlAttributeSet attributes)
        {
            string visibility = attributes.GetAttributeValue("visibility");
            if (visibility != null)
            {
                Visibility = visibility == "gone" ? ViewStates.Gone : visibility == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
            }
        }

        public bool PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
            return Click != null;
        }

        public virtual bool OnTouchEvent(MotionEvent e)
        {
            return false;
        }

        public void Measure(int widthMeasureSpec, int heightMeasureSpec)
        {
            OnMeasure(widthMeasureSpec, heightMeasureSpec);
        }

        protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            SetMeasuredDimension(GetDefaultSize(MinimumWidth, widthMeasureSpec), GetDefaultSize(MinimumHeight, heightMeasureSpec));
        }

        protected void SetMeasuredDimension(int measuredWidth, int measuredHeight)
        {
            Width = measuredWidth;
            Height = measuredHeight;
        }

        public static int GetDefaultSize(int size, int measureSpec)
        {
            return (measureSpec & unchecked((int)0xC0000000)) == 0 ? size : MeasureSpec.GetSize(measureSpec);
        }

        protected virtual void OnDraw(Android.Graphics.Canvas canvas)
        {
        }

        protected virtual void OnAttachedToWindow()
        {
        }

        protected virtual void OnDetachedFromWindow()
        {
        }

        /// <summary>Each view is measured once when it is inflated and never detached here: no later pass to ask for.</summary>
        public void RequestLayout()
        {
        }

        protected virtual void DrawableStateChanged()
        {
        }

        protected int[] GetDrawableState()
        {
            // This stub always returns an empty array, where Android returns the view's current
            // state attributes, such as pressed or enabled.
            return new int[0];
        }

        public void Invalidate()
        {
        }

        public void StartAnimation(Animation animation)
        {
        }

        public void SetBackgroundResource(int resid)
        {
            BackgroundName = Host.ResourceName("Drawable", resid) ?? Host.ResourceName("Color", resid);
        }

        public virtual View FindViewById(int id)
        {
            return Id == id ? this : null;
        }

        public T FindViewById<T>(int id) where T : View
        {
            return (T)FindViewById(id);
        }

        /// <summary>The views below this one the device can reach, in order: children and list rows.</summary>
        public virtual IEnumerable<View> Reachable => Enumerable.Empty<View>();
    }

    public class ViewGroup : View, IViewParent
    {
        readonly List<View> ChildViews = new List<View>();

        public ViewGroup(Context context) : base(context)
        {
        }

        public ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public IReadOnlyList<View> Children => ChildViews;

        public void AddView(View child)
        {
            // This stub does not check whether the child already has a parent, where Android
            // throws IllegalStateException in that case.
            child.ParentGroup = this;
            ChildViews.Add(child);
        }

        public void RemoveAllViews()
        {
            // The removed children keep their ParentGroup in this stub, where Android detaches
            // them and clears their parent.
            ChildViews.Clear();
        }

        public void RequestDisallowInterceptTouchEvent(bool disallowIntercept)
        {
        }

        public override View FindViewById(int id)
        {
            return base.FindViewById(id) ?? ChildViews.Select(o => o.FindViewById(id)).FirstOrDefault(o => o != null);
        }

        public override IEnumerable<View> Reachable => ChildViews;
    }

    public class LayoutInflater : Java.Lang.Object
    {
        public Context Context { get; }

        public LayoutInflater(Context context)
        {
            Context = context;
        }

        public View Inflate(int resource, ViewGroup root)
        {
            // Root is ignored in this stub: the inflated view is not attached, and the view itself
            // is returned, where Android attaches it to a non-null root and returns the root.
            return Host.Inflate(Context, resource);
        }

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            // Both root and attachToRoot are ignored in this stub, so the view is never attached,
            // unlike Android.
            return Host.Inflate(Context, resource);
        }
    }
}

namespace Android.Widget
{
    public enum ToastLength { Short = 0, Long = 1 }

    public class Toast : Java.Lang.Object
    {
        readonly string Text;

        Toast(string text)
        {
            Text = text;
        }

        public static Toast MakeText(Context context, string text, ToastLength duration)
        {
            // The duration is ignored in this stub.
            return new Toast(text);
        }

        public void Show()
        {
            // This stub prints the text instead of showing it on screen, as a real Toast does.
            Host.Print("toast: " + Text);
        }

        public void Cancel()
        {
        }
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class TextView : View
    {
        public TextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public string Text { get; set; } = "";
        public bool LinksClickable { get; set; }
        public int TextColor { get; private set; }

        public Java.Lang.ICharSequence TextFormatted
        {
            get { return new Android.Text.SpannableString(Text); }
            // A null value leaves Text null in this stub, where Android's TextView treats null as
            // an empty string.
            set { Text = value?.ToString(); }
        }

        internal override void ApplyAttributes(XmlAttributeSet attributes)
        {
            base.ApplyAttributes(attributes);
            Text = Host.Resolve(attributes.GetAttributeValue("text")) ?? "";
        }

        public void SetTextColor(Android.Graphics.Color color)
        {
            TextColor = color;
        }
    }

    public class Button : TextView
    {
        public Button(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class EditText : TextView
    {
        public EditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context)
        {
        }

        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ImageView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
        }

        /// <summary>What the view shows: a drawable's name, or "bitmap WxH".</summary>
        public string ImageName { get; private set; }

        public void SetImageResource(int resId)
        {
            ImageName = Host.ResourceName("Drawable", resId);
        }

        public void SetImageBitmap(Android.Graphics.Bitmap bitmap)
        {
            ImageName = bitmap == null ? null : "bitmap " + bitmap.Width + "x" + bitmap.Height;
        }
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context)
        {
        }

        public ImageButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ImageButton(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
        }
    }

    public interface IAdapter
    {
        int Count { get; }
    }

    public interface IListAdapter : IAdapter
    {
    }

    public interface ISpinnerAdapter : IAdapter
    {
    }

    /// <summary>Adapters tell their lists of changes; the lists build their rows again.</summary>
    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        internal event Action Changed;

        public abstract int Count { get; }
        public abstract Java.Lang.Object GetItem(int position);
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);

        public virtual View GetDropDownView(int position, View convertView, ViewGroup parent)
        {
            return GetView(position, convertView, parent);
        }

        public virtual void NotifyDataSetChanged()
        {
            Changed?.Invoke();
        }
    }

    public class ArrayAdapter : BaseAdapter
    {
        readonly System.Collections.IList Items;

        public ArrayAdapter(Context context, int textViewResourceId, System.Collections.IList objects)
        {
            Items = objects;
        }

        public override int Count => Items.Count;

        public override Java.Lang.Object GetItem(int position)
        {
            // This stub always returns null, where Android's ArrayAdapter returns the item at the
            // position.
            return null;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // This stub gives no row view, so a ListView built from it gets only null rows, where
            // Android's ArrayAdapter inflates and fills a row.
            return null;
        }
    }

    public abstract class BaseExpandableListAdapter : Java.Lang.Object
    {
        internal event Action Changed;

        public abstract int GroupCount { get; }
        public abstract int GetChildrenCount(int groupPosition);
        public abstract Java.Lang.Object GetChild(int groupPosition, int childPosition);
        public abstract long GetChildId(int groupPosition, int childPosition);
        public abstract Java.Lang.Object GetGroup(int groupPosition);
        public abstract long GetGroupId(int groupPosition);
        public abstract View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent);
        public abstract View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent);
        public abstract bool IsChildSelectable(int groupPosition, int childPosition);
        public abstract bool HasStableIds { get; }

        public virtual void NotifyDataSetChanged()
        {
            Changed?.Invoke();
        }

        public virtual void NotifyDataSetInvalidated()
        {
            Changed?.Invoke();
        }
    }

    public class AdapterView : ViewGroup
    {
        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id)
            {
                Parent = parent;
                View = view;
                Position = position;
                Id = id;
            }

            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }

        public class ItemSelectedEventArgs : ItemClickEventArgs
        {
            public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id) : base(parent, view, position, id)
            {
            }
        }

        public AdapterView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public event EventHandler<ItemClickEventArgs> ItemClick;
        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        /// <summary>The rows the list shows, built from its adapter.</summary>
        public List<View> Rows { get; } = new List<View>();

        public override IEnumerable<View> Reachable => Rows;

        public int SelectedItemPosition { get; protected set; } = -1;

        public void RaiseItemClick(int position)
        {
            // The position is passed as the id here, where Android passes the adapter's GetItemId
            // for that position.
            ItemClick?.Invoke(this, new ItemClickEventArgs(this, Rows.ElementAtOrDefault(position), position, position));
        }

        protected void RaiseItemSelected(int position)
        {
            ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, Rows.ElementAtOrDefault(position), position, position));
        }
    }

    public class ListView : AdapterView
    {
        IListAdapter ListAdapter;

        public ListView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public IListAdapter Adapter
        {
            get { return ListAdapter; }
            set
            {
                if (ListAdapter is BaseAdapter old)
                {
                    old.Changed -= Build;
                }
                ListAdapter = value;
                if (ListAdapter is BaseAdapter adapter)
                {
                    adapter.Changed += Build;
                }
                Build();
            }
        }

        void Build()
        {
            Host.Post(() =>
            {
                Rows.Clear();
                var adapter = ListAdapter as BaseAdapter;
                for (int i = 0; adapter != null && i < adapter.Count; i++)
                {
                    Rows.Add(adapter.GetView(i, null, this));
                }
            });
        }
    }

    public class Spinner : AdapterView
    {
        ISpinnerAdapter SpinnerAdapter;

        public Spinner(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ISpinnerAdapter Adapter
        {
            get { return SpinnerAdapter; }
            set
            {
                SpinnerAdapter = value;
                SelectedItemPosition = value.Count > 0 ? 0 : -1;
                Build();
            }
        }

        /// <summary>The closed spinner's view, then the drop-down rows.</summary>
        void Build()
        {
            Rows.Clear();
            var adapter = SpinnerAdapter as BaseAdapter;
            if (adapter == null || SelectedItemPosition < 0)
            {
                return;
            }
            Rows.Add(adapter.GetView(SelectedItemPosition, null, this));
            for (int i = 0; i < adapter.Count; i++)
            {
                Rows.Add(adapter.GetDropDownView(i, null, this));
            }
        }

        /// <summary>Selects a position and tells the listeners, as a tap on a drop-down row does.</summary>
        public void SetSelection(int position)
        {
            if (position < 0 || position >= SpinnerAdapter.Count)
            {
                return;
            }
            SelectedItemPosition = position;
            Build();
            RaiseItemSelected(position);
        }
    }

    public class ExpandableListView : AdapterView
    {
        public class ChildClickEventArgs : EventArgs
        {
            public ChildClickEventArgs(ExpandableListView parent, View view, int groupPosition, int childPosition, long id)
            {
                Parent = parent;
                View = view;
                GroupPosition = groupPosition;
                ChildPosition = childPosition;
                Id = id;
            }

            public ExpandableListView Parent { get; }
            public View View { get; }
            public int GroupPosition { get; }
            public int ChildPosition { get; }
            public long Id { get; }
            public bool Handled { get; set; } = true;
        }

        BaseExpandableListAdapter ListAdapter;
        readonly HashSet<int> Expanded = new HashSet<int>();

        public ExpandableListView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public event EventHandler<ChildClickEventArgs> ChildClick;

        /// <summary>Group rows, each followed by its children's rows while it is expanded.</summary>
        public List<List<View>> Groups { get; } = new List<List<View>>();

        public void SetAdapter(BaseExpandableListAdapter adapter)
        {
            ListAdapter = adapter;
            adapter.Changed += Build;
            Build();
        }

        public bool ExpandGroup(int groupPosition)
        {
            bool added = Expanded.Add(groupPosition);
            Build();
            return added;
        }

        void Build()
        {
            Host.Post(() =>
            {
                Rows.Clear();
                Groups.Clear();
                for (int group = 0; group < ListAdapter.GroupCount; group++)
                {
                    var rows = new List<View> { ListAdapter.GetGroupView(group, Expanded.Contains(group), null, this) };
                    int count = Expanded.Contains(group) ? ListAdapter.GetChildrenCount(group) : 0;
                    for (int child = 0; child < count; child++)
                    {
                        rows.Add(ListAdapter.GetChildView(group, child, child == count - 1, null, this));
                    }
                    Groups.Add(rows);
                    Rows.AddRange(rows);
                }
            });
        }

        public void RaiseChildClick(int groupPosition, int childPosition)
        {
            View row = Groups.ElementAtOrDefault(groupPosition)?.ElementAtOrDefault(childPosition + 1);
            // The child position is passed as the id here, where Android passes the adapter's
            // GetChildId.
            ChildClick?.Invoke(this, new ChildClickEventArgs(this, row, groupPosition, childPosition, childPosition));
        }
    }

    /// <summary>
    /// A layout for another process: its calls are kept and applied to an inflated copy of the
    /// layout when the widget is shown.
    /// </summary>
    public class RemoteViews : Java.Lang.Object
    {
        public readonly int LayoutId;
        public readonly List<Action<View>> Calls = new List<Action<View>>();
        public readonly Dictionary<int, Android.App.PendingIntent> ClickIntents = new Dictionary<int, Android.App.PendingIntent>();

        public RemoteViews(string packageName, int layoutId)
        {
            LayoutId = layoutId;
        }

        public void SetOnClickPendingIntent(int viewId, Android.App.PendingIntent pendingIntent)
        {
            ClickIntents[viewId] = pendingIntent;
        }

        public void SetTextViewText(int viewId, string text)
        {
            Calls.Add(root => { if (root.FindViewById(viewId) is TextView view) { view.Text = text; } });
        }

        public void SetTextColor(int viewId, Android.Graphics.Color color)
        {
            Calls.Add(root => (root.FindViewById(viewId) as TextView)?.SetTextColor(color));
        }
    }
}
