using Android.App;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Graphics;
using System;
using Android.Graphics.Drawables;
using AndroidGraphics = Android.Graphics;
using AndroidPath = Android.Graphics.Path;
using AndroidColor = Android.Graphics.Color;
using Android.Support.V4.Content;
using Android.Content.Res;
using Color = System.Drawing.Color;
using Java.Util;

/*
 * The clock that controlls the time. 
 */

namespace ZenleLin_Controller_Droid
{
    /// <summary>
    /// Two concentric 24-hour dials drawn around the view centre: an inner hour ring and an outer
    /// minute ring. Both progresses are stored in degrees clockwise from 12 o'clock, so hour =
    /// HourProgress / 15 and minute = MinuteProgress / 6.
    /// </summary>
    public class View_Clock : View
    {
        private const int StartAngle = 0; //Clock starts at 12 o clock
        private const int SweepAngle = 360; //Only need a full clock right now, no need to change this. Was used for testing dials of differing angles
        private const int HourSegmentAngle = 15; //Hours take up 15 degrees each
        private const int MinuteSegmentAngle = 6; //Minutes and seconds take up 6 degrees each
        private int HourTouchRadius; //The point at which the hour dial can be touched
        private int IgnoreTouchRadius; //The point at which nothing can be touched. (Centre radius)
        private const float HourPadding = 0.35f; //Changable variables which alters the padding of each circle and its digits
        private const float MinutePadding = 0.10f;
        private float TextSizeSmall = 10; //Used to alter digit sizes
        private float TextSizeLarge = 25;
        //Even hours are bigger

        public int HourProgress; //Used to track current progress of dials
        public int MinuteProgress;

        private Paint ArcPaint = new Paint();
        private Paint TextPaint = new Paint();
        private RectF HourRect = new RectF(); //Used to store dial boundaries
        private RectF MinuteRect = new RectF();

        private int ArcRotation; //Where the clock starts drawn at 0 = 12 o clock
        private Drawable Thumb; //Thumb is the drawn arc that tracks interaction

        private float TranslateX; //How far the canvas should translate each pass
        private float TranslateY;

        private int HourThumbXPos; //Where the thumb is located
        private int HourThumbYPos;

        private int MinuteThumbXPos;
        private int MinuteThumbYPos;

        private int HourRadius; //Radius of each dial
        private int MinuteRadius;
        public int CenterRadius; //Radius of centre

        private int height; //Height of parent container
        private int width; //Width of parent container

        public bool ShowDigitalClock = true; //Used to toggle digital clock

        public View_Clock(Context context) : base(context)
        {
            init(context, null, 0);
        }

        public View_Clock(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            init(context, attrs, Resource.Attribute.SeekArcStyle);
        }

        public View_Clock(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            init(context, attrs, defStyle);
        }

        private void init(Context context, IAttributeSet attrs, int defStyle) //Clock constructor
        {
            Java.Util.Calendar Instance = Java.Util.Calendar.GetInstance(Java.Util.Locale.Default); //Pulls current time on phone

            // Starts at the phone's current time, e.g. 14:37 gives HourProgress 210 and
            // MinuteProgress 222.
            HourProgress = Instance.Get(CalendarField.HourOfDay) * HourSegmentAngle; //Sets progress of dials to current time, where 12 = 0, increments increase angle
            MinuteProgress = Instance.Get(CalendarField.Minute) * MinuteSegmentAngle;

            Thumb = ContextCompat.GetDrawable(context, Resource.Drawable.seekarc_thumb); //Thumb is the drawn dial arc that follows finger contact
            int Halfheight = Thumb.IntrinsicHeight / 2; //Defines bounds of Thumb
            int Halfwidth = Thumb.IntrinsicWidth / 2;
            // Bounds are centred on the origin so that translating the canvas to a point draws the
            // thumb centred on that point.
            Thumb.SetBounds(-Halfwidth, -Halfheight, Halfwidth, Halfheight);

            //Sets up paintbrush style
            ArcPaint.Color = AndroidColor.White;
            ArcPaint.AntiAlias = true;
            ArcPaint.SetStyle(Paint.Style.Stroke);
            ArcPaint.StrokeWidth = 2f;
            ArcPaint.Alpha = 255; //Opaque

            TextPaint.Color = AndroidColor.White;
            TextPaint.AntiAlias = true;
            TextPaint.Alpha = 255;
            TextPaint.TextAlign = Paint.Align.Center; //Align text to middle of dial
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec) //Used to alter size of various dial and text components,
        {
            int height = MeasureSpec.GetSize(heightMeasureSpec); //based on the view component presentation and the parent container
            int width = MeasureSpec.GetSize(widthMeasureSpec);

            // For a 1000 px square view: CenterRadius = 500 - 100 = 400.
            CenterRadius = Math.Min(width / 2, height / 2) - (int)(Math.Min(width, height) * MinutePadding); //Sets centre radius

            int ViewSize = Math.Min(width, height);
            // Integer division before the float assignment: ViewSize 1000 gives 50 and 25, and the
            // minute tick marks later use 25 - 5 = 20.
            TextSizeLarge = ViewSize / 20;
            TextSizeSmall = TextSizeLarge / 2;

            TranslateX = width * 0.5f; //Translates to middle of screen
            TranslateY = height * 0.5f;

            int HourPadd = (int)(ViewSize * HourPadding + ArcPaint.StrokeWidth); //Makes radius smaller by multiplier + thickness of dial
            int MinutePadd = (int)(ViewSize * MinutePadding + ArcPaint.StrokeWidth); //ArcPaint Stroke ensures circumference fits on screen

            int HourDiameter = ViewSize - HourPadd; //Diameter of dial
            int MinuteDiameter = ViewSize - MinutePadd;

            // HourPadding is larger than MinutePadding, so the hour ring is the inner one. For
            // ViewSize 1000: hour diameter 1000 - 352 = 648, radius 324; minute diameter 1000 -
            // 102 = 898, radius 449.
            HourRadius = HourDiameter / 2; //Radius of dial
            MinuteRadius = MinuteDiameter / 2;

            // Touches at or beyond the midpoint between the rings (386 in the example) move the
            // minute ring, nearer ones the hour ring. The 250 px dead zone is a fixed pixel
            // amount, not scaled by size or density (449 - 250 = 199 in the example); if
            // MinuteRadius is under 250 the value is negative and no touch is ignored.
            HourTouchRadius = (HourRadius + MinuteRadius) / 2; //Sets up touch point between two dials
            IgnoreTouchRadius = MinuteRadius - 250; //Touch point where nothing can be touched

            // The top and left edge of each square keep the rings centred when the view is not
            // square.
            int DialTop = height / 2 - HourRadius; //Calculates top left of dial to start circumference
            int DialLeft = width / 2 - HourRadius;
            HourRect.Set(DialLeft, DialTop, DialLeft + HourDiameter, DialTop + HourDiameter); //Sets bounds of outer dial(HourDial)

            DialTop = height / 2 - MinuteRadius;
            DialLeft = width / 2 - MinuteRadius;
            MinuteRect.Set(DialLeft, DialTop, DialLeft + MinuteDiameter, DialTop + MinuteDiameter); //and inner dial (MinuteDial)

            // Must run after the radii are set, because the thumb positions scale by them.
            updateThumbPosition(); //Position of thumb currently
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
        }

        protected override void OnDraw(Canvas canvas)
        {
            // Restored after the hour thumb so the minute thumb's translation starts from the
            // untranslated canvas; moving the restore would make the two offsets add up.
            canvas.Save(); //Saves canvas state for restoration later

            if (ShowDigitalClock) //If digital clock is enabled
            {
                TextPaint.TextSize = TextSizeLarge * 2; //Big text in folding middle section
                // TimeSpan normalises overflow: hour progress 360 (24) becomes a one-day span and
                // prints as 00, and minute progress 360 (60) rolls into the next hour.
                TimeSpan time = new TimeSpan(HourProgress / HourSegmentAngle, MinuteProgress / MinuteSegmentAngle, 0); //Creates timespan such that HH:mm can be output
                canvas.DrawText(time.ToString(@"hh\:mm"), TranslateX, TranslateY + TextPaint.TextSize / 2, TextPaint); //Gets written at effective middle of screen
            }

            //They are drawn in the shape of arcs
            canvas.DrawArc(HourRect, StartAngle, SweepAngle, false, ArcPaint); //Draws hour dial
            canvas.DrawArc(MinuteRect, StartAngle, SweepAngle, false, ArcPaint); //Draws minute dial

            for (int i = 0; i < 24; i++) //Loops through 24 hours
            {
                // Android arcs put 0 degrees at 3 o'clock, so segment 0 sits at 3 o'clock and gets
                // label 6, while segment 18 (270 degrees) is at 12 and gets label 0. The -7
                // roughly centres each 15 degree segment on its hour.
                int HourPlus = ((i + 6) > 23) ? i - 18 : i + 6; //Shifts hours so 0 is drawn at 12 o clock

                AndroidPath HourPath = new AndroidPath();
                HourPath.AddArc(HourRect, i * HourSegmentAngle - 7, HourSegmentAngle); //Draws clockwise on path of dial

                if (HourPlus % 2 == 0) //If even hour
                {
                    TextPaint.TextSize = TextSizeLarge; //Larger text
                }
                else
                {
                    TextPaint.TextSize = TextSizeSmall; //Smaller text
                }

                // A positive vertical offset puts the text on the centre side of the clockwise
                // path, inside the ring.
                canvas.DrawTextOnPath(HourPlus.ToString(), HourPath, 0, TextPaint.TextSize + 5, TextPaint); //Translated down by +5 otherwise it is drawn in the middle

            }

            for (int i = 0; i < 60; i++) //Loops through 60 minutes
            {
                // An offset of 15 minutes equals 90 degrees at 6 degrees per minute. It reuses
                // HourSegmentAngle only because that constant is also 15, so changing the hour
                // segment would shift the minute labels. The -3 centres each 6 degree segment.
                int MinutePlus = ((i + HourSegmentAngle) > 59) ? i - 45 : i + HourSegmentAngle; //Shifts minutes so 0 is drawn at 12 o clock

                AndroidPath MinutePath = new AndroidPath();
                MinutePath.AddArc(MinuteRect, i * MinuteSegmentAngle - 3, MinuteSegmentAngle);

                if (MinutePlus % 5 == 0) //Only draws number if divisible by 5
                {
                    TextPaint.TextSize = TextSizeLarge;
                    canvas.DrawTextOnPath(MinutePlus.ToString(), MinutePath, 0, TextPaint.TextSize + 5, TextPaint);
                }
                else //Makes all other digits dots of size legible at phone size ~ 5 px to 10 px
                {
                    TextPaint.TextSize = TextSizeSmall - 5;
                    canvas.DrawTextOnPath("|", MinutePath, 0, TextPaint.TextSize + 5, TextPaint);
                }

            }
            //Draw thumb for hour dial
            canvas.Translate(TranslateX - HourThumbXPos, TranslateY - HourThumbYPos);
            Thumb.Draw(canvas);
            canvas.Restore();

            //reset canvas and draw thumb for minute dial
            canvas.Translate(TranslateX - MinuteThumbXPos, TranslateY - MinuteThumbYPos);
            Thumb.Draw(canvas);
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            if (!Enabled)
            {
                return false;
            }

            switch (e.Action)
            {
                // Down returns false inside the dead zone, and Android then delivers no further
                // events of that gesture to this view.
                case MotionEventActions.Down:
                    // if the event was not handled by the thumb- we need to transfer the
                    // event to progressChange and update the progress accordingly
                    return ProgressChanged(e);

                case MotionEventActions.Move:
                    // if the event was not handled by the thumb- we need to transfer the
                    // event to progressChange and update the progress accordingly
                    return ProgressChanged(e);

                // Be nice and do not leave stuf pressed
                case MotionEventActions.Up:
                    // Hands interception back to the parent once the gesture ends.
                    Parent.RequestDisallowInterceptTouchEvent(false);
                    return ProgressChanged(e);
                case MotionEventActions.Cancel:
                    Parent.RequestDisallowInterceptTouchEvent(false);
                    return ProgressChanged(e);
            }
            // Any other action, such as an extra pointer, is not consumed.
            Parent.RequestDisallowInterceptTouchEvent(false);
            return false;
        }

        private bool ProgressChanged(MotionEvent e)
        {
            //Progresses for clock are calculated differently. Several functions taken out as its a full clock.

            float xPos = e.GetX() - TranslateX;
            float yPos = e.GetY() - TranslateY;

            float distanceFromCentre = (float)Math.Sqrt(xPos * xPos + yPos * yPos); //Distance from point to centre

            // Inside the dead zone nothing changes and the event is not consumed.
            if (distanceFromCentre < IgnoreTouchRadius)
            {
                return false; //Then means don't change progress
            }

            double touchAngle = getTouchDegrees(xPos, yPos); //Angle of touch

            // Beyond the midpoint lies the outer ring, which is the minute ring.
            if (distanceFromCentre >= HourTouchRadius) //If the point of touch is outside the middle touch radius
            {

                touchAngle = touchAngle > 360 ? 360 : touchAngle; //Making sure it outputs between a set range of 0 - 360
                touchAngle = touchAngle < 0 ? 0 : touchAngle;

                // Snaps to the nearest minute: 100 degrees gives round(16.67) = 17, so 102. A
                // touch just left of 12 (e.g. 358) rounds to 360, which is minute 0 again.
                MinuteProgress = (int)Math.Round(touchAngle / MinuteSegmentAngle) * MinuteSegmentAngle % 360; //Minute segments are 6 degrees each
                updateThumbPosition(); //Updates thumb for animation

            }
            else //If the point of touch is inside the middle touch radius
            {
                touchAngle = touchAngle > 360 ? 360 : touchAngle; //Making sure its between 0 - 360
                touchAngle = touchAngle < 0 ? 0 : touchAngle;

                // Snaps to the nearest hour: 100 degrees gives round(6.67) = 7, so 105. From about
                // 352.5 degrees up it rounds to 360, which is hour 0 again.
                HourProgress = (int)Math.Round(touchAngle / HourSegmentAngle) * HourSegmentAngle % 360; //Hour segments are 15 degrees each
                updateThumbPosition(); //Updates thumb

            }
            return true; //Progress was changed, update it

        }

        /// <summary>
        /// Converts each progress to a point relative to the centre. The +90, together with the
        /// subtraction in OnDraw, puts progress 0 at 12 o'clock and runs clockwise. Progress 0
        /// gives (0, R), drawn at (cx, cy - R). Progress 90 gives (-R, 0), drawn at (cx + R, cy),
        /// which is 3 o'clock.
        /// </summary>
        private void updateThumbPosition()
        {
            //Gets two thumbs
            int HourDial = HourProgress + 90;
            int MinuteDial = MinuteProgress + 90;

            //Updates thumb position to match stroke so it is always overlapping
            HourThumbXPos = (int)(HourRadius * Math.Cos(Java.Lang.Math.ToRadians(HourDial)));
            HourThumbYPos = (int)(HourRadius * Math.Sin(Java.Lang.Math.ToRadians(HourDial)));

            MinuteThumbXPos = (int)(MinuteRadius * Math.Cos(Java.Lang.Math.ToRadians(MinuteDial)));
            MinuteThumbYPos = (int)(MinuteRadius * Math.Sin(Java.Lang.Math.ToRadians(MinuteDial)));

            Invalidate(); //Forces redraw
        }

        /// <summary>
        /// Returns degrees clockwise from 12 o'clock, from 0 up to but not including 360: top 0,
        /// right 90, bottom 180, left 270. Atan2 plus 90 degrees lies in (-90, 270], and negative
        /// results wrap by adding 360.
        /// </summary>
        private double getTouchDegrees(float xPos, float yPos)
        {
            double touchAngle; //Calculates touch angle

            touchAngle = Java.Lang.Math.ToDegrees((Math.Atan2(yPos, xPos) + Math.PI / 2)); //Basically converts to 0 being 12 o clock, and a whole circle
            if (touchAngle < 0)         //being 360. Smart maths.
            {
                touchAngle += 360;
            }

            return touchAngle;
        }

        /// <summary>
        /// Integer division; the result is 24 when the ring was snapped to 360.
        /// </summary>
        public int GetHour()
        {
            return HourProgress / HourSegmentAngle; //Gets current hour; progress of hour dial divided by 15
        }

        public int GetMinute()
        {
            return MinuteProgress / MinuteSegmentAngle; //Gets current minute; progress of minute dial divided by 6
        }


        /// <summary>
        /// No range checks are made, so callers pass hour 0-23 and minute 0-59. Larger values carry
        /// the thumbs past a full turn, and GetHour and GetMinute then return them unchanged.
        /// </summary>
        public void SetTime(int HourPassed, int MinutePassed) //Sets progress of both dials to specified hour and minute
        {
            HourProgress = HourPassed * HourSegmentAngle; //Hour progress
            MinuteProgress = MinutePassed * MinuteSegmentAngle; //Minute progress

            updateThumbPosition(); //Moves thumbs and forces redraw
        }

    }





}
