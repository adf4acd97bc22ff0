/*
 * Draws a circular dial for picking a sleep duration of 5 to 60 minutes. OnMeasure sizes a
 * centered ring from the smaller side of the view and places the thumb. Touch events turn the
 * finger position into a clockwise angle, map it onto the 270-degree arc and snap it to one of 56
 * steps stored in Progress. updateThumbPosition turns that step back into thumb offsets and
 * invalidates, so OnDraw repaints the arc, labels, caption and thumb. GetProgress reports the step
 * as minutes by adding 5.
 */
using System;

using Android.Content;
using Android.Util;
using Android.Views;
using Android.Graphics;
using Android.Graphics.Drawables;

using Java.Lang;
using Android.Support.V4.Content;

namespace ZenleLin_Controller_Droid
{
    class View_SleepTimer: View
    {
        /// <summary>
        /// Android arc angles run clockwise from three o'clock, so 135 starts the ring at lower
        /// left and a 270 sweep ends it at lower right, leaving the bottom quarter open.
        /// </summary>
        private const int StartAngle = 135;
        private const int SweepAngle = 270;
        private const int Segments = 55;
        /// <summary>
        /// About 4.909 degrees per step; 55 steps over the sweep give indices 0 to 55, one per
        /// minute from 5 to 60.
        /// </summary>
        private const float SegmentAngle = SweepAngle / (float)Segments;
        private Paint ArcPaint = new Paint();
        private Paint TextPaint = new Paint();
        private Drawable Thumb;
        private RectF Rect = new RectF();
        private float TranslateX;
        private float TranslateY;
        /// <summary>
        /// Segment index from 0 to 55; the default of 5 shows 10 minutes.
        /// </summary>
        private int Progress = 5;
        private int ThumbXPos;
        private int ThumbYPos;
        public int Radius;
        public int Diameter;
        /// <summary>
        /// Fraction of the smaller side that is taken off the ring's diameter.
        /// </summary>
        public float Padding = 0.15f;

        public View_SleepTimer(Context context) : base(context)
        {
            init(context, null, 0);
        }
        public View_SleepTimer(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            init(context, attrs, Resource.Attribute.SleepTimer_style);
        }
        public View_SleepTimer(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            init(context, attrs, defStyle);
        }

        private void init(Context context, IAttributeSet attrs, int defStyle)
        {
            Thumb = ContextCompat.GetDrawable(context, Resource.Drawable.Slider_Drawable);

            int thumbHalfheight = Thumb.IntrinsicHeight / 2;
            int thumbHalfWidth = Thumb.IntrinsicWidth / 2;
            // Bounds are centered on the origin, so translating the canvas to a point later draws
            // the thumb centered on that point.
            Thumb.SetBounds(-thumbHalfWidth, -thumbHalfheight, thumbHalfWidth, thumbHalfheight);

            ArcPaint.Color = Color.White;
            ArcPaint.AntiAlias = true;
            ArcPaint.SetStyle(Paint.Style.Stroke);
            ArcPaint.StrokeWidth = 2f;
            ArcPaint.Alpha = 255;

            TextPaint.Color = Color.White;
            TextPaint.AntiAlias = true;
            TextPaint.Alpha = 255;
            TextPaint.TextAlign = Paint.Align.Center;
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            int height = View.GetDefaultSize(MinimumHeight, heightMeasureSpec);
            int width = View.GetDefaultSize(MinimumWidth, widthMeasureSpec);

            int min = System.Math.Min(width, height);
            TranslateX = (float)(width * 0.5);
            TranslateY = (float)(height * 0.5);

            // Example: a 1000 by 1200 view gives min 1000, Diameter 1000 - (int)(150 + 2) = 848
            // and Radius 424, which keeps the stroke inside the view.
            Diameter = min - (int)(min * Padding + ArcPaint.StrokeWidth);
            Radius = Diameter / 2;

            float top = height / 2 - Radius;
            float left = width / 2 - Radius;
            Rect.Set(left, top, left + Diameter, top + Diameter);

            // The thumb position depends on Radius, so it is recomputed whenever the size changes.
            updateThumbPosition();

            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
        }

        protected override void OnDraw(Canvas canvas)
        {
            // Draw pretty arc with number markers

            canvas.DrawArc(Rect, StartAngle, SweepAngle, false, ArcPaint);                  // Oval to fit in widget height and width Arcs

            // Reset on every draw because the loop below leaves the size at 50 or 15.
            TextPaint.TextSize = 75f;
            // The caption baseline sits at center plus Radius, the lowest point of the circle
            // inside the open gap; index 55 gives 60 and reads as an hour.
            if (Progress + 5 == 60)
            {
                canvas.DrawText("Sleep for 1 Hour", TranslateX, TranslateY + Radius, TextPaint);
            }
            else
            {
                canvas.DrawText("Sleep for " + (Progress + 5) + " Minutes", TranslateX, TranslateY + Radius, TextPaint);    // Text to middle of dial         
            }

            // Draw dial numbers

            for (int i = 0; i <= Segments; i++)
            {
                // i runs from 0 to 55 inclusive, giving 56 marks labelled 5 to 60.
                int currentLineIndex = i + 5;                       // Start at 5

                Path path = new Path();
                // Each mark gets its own short arc centered on its step angle, so text drawn along
                // it follows the ring's curve.
                path.AddArc(Rect, StartAngle + (i * SegmentAngle) - (SegmentAngle / 2), SegmentAngle);

                // Multiples of 5 (5, 10 ... 60) get numbers and the other 44 steps get a small
                // tick.
                if (currentLineIndex % 5 == 0)
                {
                    TextPaint.TextSize = 50f;
                    // A vertical offset of text size plus 5 pushes the glyphs off the clockwise
                    // path toward the center, inside the ring.
                    canvas.DrawTextOnPath(currentLineIndex.ToString(), path, 0, TextPaint.TextSize + 5, TextPaint);     // Draw normal numbers at normal angles
                }
                else
                {
                    TextPaint.TextSize = 15f;
                    canvas.DrawTextOnPath("|", path, 0, TextPaint.TextSize + 5, TextPaint);
                }
            }

            // Draw Thumb

            canvas.Translate(TranslateX - ThumbXPos, TranslateY - ThumbYPos);
            // The canvas translation is never undone, so drawing the thumb has to stay the last
            // step; subtracting the thumb offsets places it on the arc.
            Thumb.Draw(canvas);
        }


        // This is what draws requested progress
        public override bool OnTouchEvent(MotionEvent e)
        {
            switch (e.Action)
            {
                case MotionEventActions.Down: return ProgressChanged(e);                    // Move the thumb to here and set the progress
                case MotionEventActions.Move: return ProgressChanged(e);                    // Dragging the thumb
                // Up and Cancel end the gesture, so the parent may intercept touches again before
                // the final position is applied.
                case MotionEventActions.Up: Parent.RequestDisallowInterceptTouchEvent(false); return ProgressChanged(e);
                case MotionEventActions.Cancel: Parent.RequestDisallowInterceptTouchEvent(false); return ProgressChanged(e);

                default:
                    // Other actions are not consumed.
                    Parent.RequestDisallowInterceptTouchEvent(false);
                    return false;
            }
        }

        private bool ProgressChanged(MotionEvent e)
        {
            // Coordinates relative to the dial center.
            float xPos = e.GetX() - TranslateX;
            float yPos = e.GetY() - TranslateY;

            double touchAngle = getTouchDegrees(xPos, yPos);                                                            // Get Angle from touch position

            touchAngle = (touchAngle > 360) ? 360 : touchAngle;
            touchAngle = (touchAngle < 0) ? 0 : touchAngle;

            // The touch angle runs clockwise from twelve o'clock, so the arc goes from 225 (start)
            // through 0 to 135 (end); up to 135 the distance along the arc is angle + 135, e.g.
            // straight up gives 135, halfway.
            if (touchAngle <= 135)                                                                                      // Calculate Progress
            {
                Progress = (int)touchAngle + StartAngle;                                                                // Normal Dial
            }
            else if (touchAngle > 135 && touchAngle <= 180)                                                
            {
                // Touches in the right half of the gap snap to the end of the sweep, 60 minutes.
                Progress = SweepAngle;
            }
            else if (touchAngle < 225)
            {
                // Touches in the left half of the gap snap to the start, 5 minutes.
                Progress = 0;
            }
            else
            {
                // Example: nine o'clock is 270, which is 45 degrees along the arc.
                Progress = (int)(touchAngle - 225);                                                                     // Normal Dial
            }

            // Progress briefly holds degrees; dividing by SegmentAngle and rounding gives the
            // step, e.g. 270 / 4.909 = 55, and 45 / 4.909 ≈ 9.17 becomes 9, which is 14 minutes.
            Progress = (int)System.Math.Round(Progress / SegmentAngle);                                       // Calculate nearest segment
            updateThumbPosition();

            return true;
        }

        // Simple tried and tested angle calc
        private double getTouchDegrees(float xPos, float yPos)
        {
            // Atan2 on screen coordinates (y pointing down) gives 0 at three o'clock and grows
            // clockwise; adding a quarter turn moves zero to twelve o'clock, so a touch straight
            // right returns 90.
            double angle = Java.Lang.Math.ToDegrees(Java.Lang.Math.Atan2(yPos, xPos) + (Java.Lang.Math.Pi/2));

            // The upper-left quadrant comes out between -90 and 0; adding 360 keeps the result
            // within 0 to 360.
            if (angle < 0)
            {
                angle = angle + 360;
            }

            return angle;
        }

        // Move thumb to selected location
        private void updateThumbPosition()
        {
            // OnDraw subtracts both offsets from the center, which adds 180 degrees, so minus 45
            // lines up with the arc's 135-degree start; index 0 gives -45 and draws the thumb at
            // lower left, and index 55 gives 225, lower right.
            int thumbAngle = (int)(Progress * SegmentAngle) - 45;                                                           // Angle is progress converted back to the segment angle minus an offset to position properly
            ThumbXPos = (int)(Radius * System.Math.Cos(Java.Lang.Math.ToRadians(thumbAngle)));
            ThumbYPos = (int)(Radius * System.Math.Sin(Java.Lang.Math.ToRadians(thumbAngle)));
            // Schedules OnDraw so the thumb and caption show the new value.
            Invalidate();                                                                                              // Redraw
        }

        public int GetProgress()
        {
            // Minutes from 5 to 60, the same value the caption shows.
            return Progress + 5;                                                                                     // Start at 5 instead of zero
        }
    }
}
