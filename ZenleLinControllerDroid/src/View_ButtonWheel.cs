/*
 * Draws a ring of six equal arc buttons and reports which one is touched. OnMeasure sizes the ring
 * from the measured size and decodes and scales the six icons. OnDraw draws each 60 degree arc,
 * highlights the selected one, and centres its icon on the arc's middle. OnTouchEvent turns a
 * touch's angle into a ButtonSelected value and passes it to the listener. Angles start at the
 * positive x axis and grow clockwise on screen in both drawing and touch, because y grows
 * downward. Icons are freed when the view leaves its window and decoded again by the next measure.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Support.V4.Content;
using Android.Views;

namespace ZenleLin_Controller_Droid
{
    public class View_ButtonWheel : View
    {
        /// <summary>
        /// Full circle that is split evenly among mItemCount arcs.
        /// </summary>
        private static readonly int TOTAL_DEGREE = 360;
        private static readonly int START_DEGREE = 0;

        Paint mPaint;
        private RectF mOvalRect;
        /// <summary>
        /// Degrees per arc, set in init: 360 / 6 = 60.
        /// </summary>
        private int mSweepAngle;
        private int mWidth, mHeight;

        /// <summary>
        /// mCenterRadius is the middle of the stroke; mInnerRadius and mOuterRadius are its edges.
        /// OnTouchEvent uses the edges to accept only touches that land on the ring.
        /// </summary>
        public int mInnerRadius, mCenterRadius, mOuterRadius;
        private Bitmap mOnIcon;
        private Bitmap mOffIcon;
        private Bitmap mNightIcon;

        private Bitmap mModeIcon;
        private Bitmap mMinusIcon;
        private Bitmap mPlusIcon;

        Android.Graphics.Color NormalColor;
        Android.Graphics.Color HighlightColor;

        private OnButtonWheelChangeListener onButtonWheelChangeListener;
        /// <summary>
        /// Button currently pressed, or none. Its value minus one is the arc index OnDraw
        /// highlights.
        /// </summary>
        public ButtonSelected mButtonSelected;

        /// <summary>
        /// Values 1 to 6 follow the arcs in angle order from 0 degrees, so value minus one is the
        /// arc index. For example, modeButton (2) is arc 1, which covers 60 to 120 degrees.
        /// </summary>
        public enum ButtonSelected
        {
            none = 0,
            speedUpButton = 1,
            modeButton = 2,
            slowDownButton = 3,
            onButton = 4,
            nightLightButton = 5,
            offButton = 6
        }


        public void setOnButtonWheelChangeListener(OnButtonWheelChangeListener l)
        {
            this.onButtonWheelChangeListener = l;
        }

        /// <summary>
        /// Called on every press and every release, so the listener also hears none when a press
        /// ends.
        /// </summary>
        public void ButtonStateChanged()
        {
            if (onButtonWheelChangeListener != null)
            {
                onButtonWheelChangeListener.OnButtonClick(this, mButtonSelected);
            }
        }
        public interface OnButtonWheelChangeListener
        {
            void OnButtonClick(View_ButtonWheel buttonWheel, ButtonSelected buttonSelected);
        }
        /// <summary>
        /// mSweepAngle uses integer division, so this count should divide 360. OnDraw's icon switch
        /// and OnTouchEvent's fixed 60 degree bands both assume six.
        /// </summary>
        int mItemCount = 6;

        public View_ButtonWheel(Context context) : base(context)
        {
            init(context, null, 0);
        }
        public View_ButtonWheel(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // The attribute resource is passed as defStyle, but init reads neither attrs nor
            // defStyle.
            init(context, attrs, Resource.Attribute.ButtonWheel);
        }
        public View_ButtonWheel(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            init(context, attrs, defStyle);
        }

        private void init(Context context, IAttributeSet attrs, int defStyle)
        {
            mPaint = new Paint();
            mPaint.SetStyle(Paint.Style.Stroke);
            mPaint.AntiAlias = true;
            int Colour = ContextCompat.GetColor(context, Resource.Color.colorPrimary);
            // GetColor returns a packed ARGB int, so it is split into its parts to build a Color.
            NormalColor = Android.Graphics.Color.Argb(Android.Graphics.Color.GetAlphaComponent(Colour), Android.Graphics.Color.GetRedComponent(Colour),
                 Android.Graphics.Color.GetGreenComponent(Colour), Android.Graphics.Color.GetBlueComponent(Colour));
            Colour = ContextCompat.GetColor(context, Resource.Color.colorAccent);
            HighlightColor = Android.Graphics.Color.Argb(Android.Graphics.Color.GetAlphaComponent(Colour), Android.Graphics.Color.GetRedComponent(Colour),
                 Android.Graphics.Color.GetGreenComponent(Colour), Android.Graphics.Color.GetBlueComponent(Colour));

            mSweepAngle = TOTAL_DEGREE / mItemCount;
        }

        protected override void OnDraw(Canvas canvas)
        {
            // The oval is built on the first draw from the size OnMeasure stored, and kept for
            // every later draw.
            if (mOvalRect == null)
            {
                mOvalRect = new RectF(mWidth / 2 - mCenterRadius, mHeight / 2 - mCenterRadius, mWidth / 2 + mCenterRadius,
                        mHeight / 2 + mCenterRadius);
            }

            for (int i = 0; i < mItemCount; i++)
            {
                int startAngle = START_DEGREE + i * mSweepAngle;

                // none gives -1, which matches no arc, so nothing is highlighted.
                int selectedButton = (int)mButtonSelected - 1;
                mPaint.Color = selectedButton == i ? HighlightColor : NormalColor;
                // Each arc starts half a degree late and is half a degree short, leaving a thin
                // gap between neighbours. Stroke style makes the StrokeWidth set in OnMeasure the
                // ring's thickness.
                canvas.DrawArc(mOvalRect, startAngle + 0.5f, mSweepAngle - 0.5f, false, mPaint);

                //shapes and bitmaps
                int angle = startAngle + mSweepAngle / 2;
                // The icon centre sits on the centre radius at the arc's middle angle. For
                // example, arc 1's middle is 90 degrees, giving offset (0, r), straight below the
                // centre.
                int offsetIconX = (int)(mCenterRadius * System.Math.Cos(Java.Lang.Math.ToRadians(angle)));
                int offsetIconY = (int)(mCenterRadius * System.Math.Sin(Java.Lang.Math.ToRadians(angle)));

                // Icon order around the ring is plus, mode, minus, on, night, off, matching the
                // ButtonSelected order.
                switch (i)
                {
                    case 0:
                        canvas.DrawBitmap(mPlusIcon, mWidth / 2 + offsetIconX - mPlusIcon.Width / 2, mHeight / 2 + offsetIconY - mPlusIcon.Height / 2, null);
                        break;
                    case 1:
                        canvas.DrawBitmap(mModeIcon, mWidth / 2 + offsetIconX - mModeIcon.Width / 2, mHeight / 2 + offsetIconY - mModeIcon.Height / 2, null);
                        break;
                    case 2:
                        canvas.DrawBitmap(mMinusIcon, mWidth / 2 + offsetIconX - mMinusIcon.Width / 2, mHeight / 2 + offsetIconY - mMinusIcon.Height / 2, null);
                        break;
                    case 3:
                        canvas.DrawBitmap(mOnIcon, mWidth / 2 + offsetIconX - mOnIcon.Width / 2, mHeight / 2 + offsetIconY - mOnIcon.Height / 2, null);
                        break;
                    case 4:
                        canvas.DrawBitmap(mNightIcon, mWidth / 2 + offsetIconX - mNightIcon.Width / 2, mHeight / 2 + offsetIconY - mNightIcon.Height / 2, null);
                        break;
                    case 5:
                        canvas.DrawBitmap(mOffIcon, mWidth / 2 + offsetIconX - mOffIcon.Width / 2, mHeight / 2 + offsetIconY - mOffIcon.Height / 2, null);
                        break;
                }
            }
        }
        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            mHeight = MeasureSpec.GetSize(heightMeasureSpec);
            mWidth = MeasureSpec.GetSize(widthMeasureSpec);

            //-w's effect on width is to make sure that the fan does not get too thick.
            mCenterRadius = System.Math.Min(mWidth / 2, mHeight / 2) - (int)(System.Math.Min(mWidth, mHeight) * 0.1f);
            mPaint.StrokeWidth = System.Math.Min(mWidth, mHeight) * 0.1f;

            mOuterRadius = mCenterRadius + (int)(mPaint.StrokeWidth / 2f);
            mInnerRadius = mCenterRadius - (int)(mPaint.StrokeWidth / 2f);

            //-make icons fit in
            float iconSize = mPaint.StrokeWidth * 0.9f;
            // An icon is decoded only when its field is null, which is the first measure after
            // creation or after the view is detached.
            if (mOnIcon == null)
            {
                mOnIcon = BitmapFactory.DecodeResource(Resources, Resource.Drawable.icon_on);
                float width = mOnIcon.Width;
                float height = mOnIcon.Height;

                // ratio is always at least 1. The longer side becomes iconSize and the shorter
                // becomes iconSize / ratio, which keeps the aspect. For example, 100 by 50 with
                // iconSize 36 gives 36 by 18.
                float ratio = width >= height ? width / height : height / width;
                float wFinal = width >= height ? iconSize : iconSize / ratio;
                float hFinal = height >= width ? iconSize : iconSize / ratio;

                mOnIcon = Bitmap.CreateScaledBitmap(mOnIcon, (int)wFinal, (int)hFinal, true);
            }
            if (mOffIcon == null)
            {
                mOffIcon = BitmapFactory.DecodeResource(Resources, Resource.Drawable.icon_off);
                float width = mOffIcon.Width;
                float height = mOffIcon.Height;

                float ratio = width >= height ? width / height : height / width;
                float wFinal = width >= height ? iconSize : iconSize / ratio;
                float hFinal = height >= width ? iconSize : iconSize / ratio;

                mOffIcon = Bitmap.CreateScaledBitmap(mOffIcon, (int)wFinal, (int)hFinal, true);
            }
            if (mNightIcon == null)
            {
                mNightIcon = BitmapFactory.DecodeResource(Resources, Resource.Drawable.icon_night);
                float width = mNightIcon.Width;
                float height = mNightIcon.Height;

                float ratio = width >= height ? width / height : height / width;
                float wFinal = width >= height ? iconSize : iconSize / ratio;
                float hFinal = height >= width ? iconSize : iconSize / ratio;

                mNightIcon = Bitmap.CreateScaledBitmap(mNightIcon, (int)wFinal, (int)hFinal, true);
            }
            if (mPlusIcon == null)
            {
                mPlusIcon = BitmapFactory.DecodeResource(Resources, Resource.Drawable.icon_plus);
                float width = mPlusIcon.Width;
                float height = mPlusIcon.Height;

                float ratio = width >= height ? width / height : height / width;
                float wFinal = width >= height ? iconSize : iconSize / ratio;
                float hFinal = height >= width ? iconSize : iconSize / ratio;

                // Plus, mode and minus icons are scaled by a further 0.9.
                mPlusIcon = Bitmap.CreateScaledBitmap(mPlusIcon, (int)(wFinal * 0.9f), (int)(hFinal * 0.9f), true);
            }
            if (mModeIcon == null)
            {
                mModeIcon = BitmapFactory.DecodeResource(Resources, Resource.Drawable.icon_transition);
                float width = mModeIcon.Width;
                float height = mModeIcon.Height;

                float ratio = width >= height ? width / height : height / width;
                float wFinal = width >= height ? iconSize : iconSize / ratio;
                float hFinal = height >= width ? iconSize : iconSize / ratio;

                mModeIcon = Bitmap.CreateScaledBitmap(mModeIcon, (int)(wFinal * 0.9f), (int)(hFinal * 0.9f), true);
            }
            if (mMinusIcon == null)
            {
                mMinusIcon = BitmapFactory.DecodeResource(Resources, Resource.Drawable.icon_minus);
                float width = mMinusIcon.Width;
                float height = mMinusIcon.Height;

                float ratio = width >= height ? width / height : height / width;
                float wFinal = width >= height ? iconSize : iconSize / ratio;
                float hFinal = height >= width ? iconSize : iconSize / ratio;

                mMinusIcon = Bitmap.CreateScaledBitmap(mMinusIcon, (int)(wFinal * 0.9f), (int)(hFinal * 0.9f), true);
            }

            // The base call sets the measured dimensions; the radii above come from the raw spec
            // sizes, not from what the base picks.
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            // OnDetachedFromWindow frees the icons and only OnMeasure decodes them, so a view that
            // is attached again is measured again before it is drawn.
            RequestLayout();
        }

        protected override void OnDetachedFromWindow()
        {
            //Free the bitmaps held in memory
            if (mOnIcon != null && !mOnIcon.IsRecycled)
            {
                mOnIcon.Recycle();
                mOnIcon = null;
            }
            if (mOffIcon != null && !mOffIcon.IsRecycled)
            {
                mOffIcon.Recycle();
                mOffIcon = null;
            }
            if (mNightIcon != null && !mNightIcon.IsRecycled)
            {
                mNightIcon.Recycle();
                mNightIcon = null;
            }
            if (mPlusIcon != null && !mPlusIcon.IsRecycled)
            {
                mPlusIcon.Recycle();
                mPlusIcon = null;
            }
            if (mModeIcon != null && !mModeIcon.IsRecycled)
            {
                mModeIcon.Recycle();
                mModeIcon = null;
            }
            if (mMinusIcon != null && !mMinusIcon.IsRecycled)
            {
                mMinusIcon.Recycle();
                mMinusIcon = null;
            }
            // Runs after all six references are cleared, so the recycled bitmaps can be collected.
            GC.Collect();
            base.OnDetachedFromWindow();
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            int x = (int)e.GetX();
            int y = (int)e.GetY();

            //Action Down
            if (x > 0 && y > 0 && e.Action == MotionEventActions.Down)
            {
                // Moves the origin to the view's centre, using the actual Width and Height rather
                // than the measured spec sizes.
                x -= this.Width / 2;
                y -= this.Height / 2;

                //Point originIn View Coord
                double distance = System.Math.Sqrt(x * x + y * y);
                //make sure we are in the circular window
                if (distance < mInnerRadius || distance > mOuterRadius)
                {
                    mButtonSelected = ButtonSelected.none;
                    ButtonStateChanged();
                    Invalidate();
                    return false;
                }

                //Get the angle we are at
                int angle = (int)(System.Math.Atan2(y, x) * (180.0 / System.Math.PI));
                // Atan2 gives -180 to 180 degrees, and this maps it to 0 to 359. For example, a
                // touch straight above the centre gives -90, which becomes 270, the
                // nightLightButton band.
                angle = (angle + 360) % 360;

                if (angle >= 0 && angle < 60)
                {
                    mButtonSelected = ButtonSelected.speedUpButton; //+
                }
                else if (angle >= 60 && angle < 120)
                {
                    mButtonSelected = ButtonSelected.modeButton; //cycle
                }
                else if (angle >= 120 && angle < 180)
                {
                    mButtonSelected = ButtonSelected.slowDownButton; //-
                }
                else if (angle >= 180 && angle < 240)
                {
                    mButtonSelected = ButtonSelected.onButton; //On
                }
                else if (angle >= 240 && angle < 300)
                {
                    mButtonSelected = ButtonSelected.nightLightButton; //NightLight
                }
                else
                {
                    mButtonSelected = ButtonSelected.offButton; //Off
                }
                // Redraws the highlight before telling the listener which button was pressed.
                Invalidate();
                ButtonStateChanged();
                return true;
            }
            else if (e.Action == MotionEventActions.Move)
            {
                return true;
            }
            else
            {
                mButtonSelected = ButtonSelected.none;
                ButtonStateChanged();
                Invalidate();
                return true;
            }
        }
    }
}
