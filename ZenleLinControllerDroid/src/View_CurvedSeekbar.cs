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
 * A curved seekbar class that allows controlling of level by rotating a seekbar, simulating a proper dial
 * which the app could give to you. 
 */


namespace ZenleLin_Controller_Droid
{
    /// <summary>
    /// A single ring whose progress 0..Max maps onto SweepAngle degrees, starting at StartAngle +
    /// ChosenRotation measured clockwise from 12 o'clock. With the gradient on it is a thick
    /// rainbow ring with a thumb; with it off, a thin faint track with a progress arc.
    /// </summary>
    public class View_CurvedSeekbar : View
    {

        /// <summary>
        /// Progress value that marks a touch which should not change the dial.
        /// </summary>
        private static int INVALID_PROGRESS_VALUE = -1;

        /// <summary>
        /// onProgressChanged gets fromUser true from touches and false from setProgress;
        /// onStopTrackingTouch is always passed false.
        /// </summary>
        public interface OnCurvedSeekBarChangeListener
        {
            void onProgressChanged(View_CurvedSeekbar seekBar, int progress, bool fromUser);

            void onStartTrackingTouch(View_CurvedSeekbar seekBar);

            void onStopTrackingTouch(View_CurvedSeekbar seekBar, int progress, bool fromUser);
        }


        /// <summary>
        /// Android arcs put 0 degrees at 3 o'clock; -90 moves the start to 12.
        /// </summary>
        private readonly int AngleOffset = -90; //Means it starts 12 clock
        /// <summary>
        /// Must match positions in length. Blue at both ends lets the colours meet without a seam
        /// where the gradient wraps. SweepGradient starts at 3 o'clock regardless of ArcStart or
        /// rotation.
        /// </summary>
        private int[] colors = { AndroidColor.Blue, AndroidColor.Cyan, AndroidColor.Green, AndroidColor.Yellow, AndroidColor.Red, AndroidColor.HotPink, AndroidColor.Orchid, AndroidColor.Blue };
        private float[] positions = { 0f, 0.166f, 0.333f, 0.499f, 0.666f, 0.777f, 0.888f, 1f }; //Positions of colors, must start at 0 and end at 1

        private int Max = 100; // The Maximum value that this Seekbar can be set to


        private int Progress = 0; //Current progress of DIal


        private int ProgressWidth = 4; //Stroke thickness of the progress arc

        private int ArcWidth = 2; //The thicknesss of the first arc drawn in the background. 2 is used for a birghtness slider
        //as there is no gradient behind it. 20 is used for the color slider in which there is a gradient and this Arc
        //must be the outer edges of gradient

        private int StartAngle = 0; //The angle (in degrees) where the progress arc is drawn from
        private int SweepAngle = 360; //The angle (in degrees) that is added to the starting angle

        private int ChosenRotation = 0; //Angle where the progress starts


        private bool RoundedEdges = false; //Toggles rounded edges
        private bool TouchInside = true; //Toggles whether touches are valid within the radius or not
        private bool mClockwise = true; //On clockwise touch
        private bool StartedTrackingTouch = false; //Whether touch has started

        private Paint ArcPaint; //Paintbrush of seekbar arc
        private Paint ProgressPaint; //Paintbrush of progress arc
        private RectF ArcRect = new RectF(); //Boundaries of the seekbar arc
        private Drawable Thumb; //The visual clue that the dial has been touched

        private int ArcRadius = 0; //Radius of the seekbat arc
        private float ProgressSweep = 0; //Ending angle of the srokev until sweep either 360 or SweepAngle

        private int TranslateX; //How many pixels in direction X should the canvas translate... For easy rotation
        private int TranslateY; //direction Y

        private int ThumbXPos; //Position in X which the thumb should head to as progress increases
        private int ThumbYPos; //Position in Y which the thumb should head to as progress increases

        private double TouchAngle; //The angle at whcih the user touches the screen

        private float TouchIgnoreRadius; //The point at which the dig is touched outside the boundary
        private float TouchIgnoreOuterRadius; //The point at which the dig is touched outside the boundary

        private bool DrawProgress = true; //Toggles progress stroke - disabled for clock dial and left in for a possible thermometer control :)
        private bool DrawColorGradient = true; //Toggles gradient arc - Deciding on this for some color dial components.

        private OnCurvedSeekBarChangeListener onCurvedSeekBarChangeListener; //On change of stroke, listens for this, and does calculations on it. 
        private bool mEnabled = true;

        public View_CurvedSeekbar(Context context) : base(context) //Contructor of view, if no attributes are linked during initialisation this retrieves them
        {
            init(context, null, 0);
        }

        public View_CurvedSeekbar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            init(context, attrs, Resource.Attribute.SeekArcStyle);
        }

        public View_CurvedSeekbar(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            init(context, attrs, defStyle);
        }

        private void init(Context context, IAttributeSet attrs, int defStyle)
        {

            float density = context.Resources.DisplayMetrics.Density;

            int ArcColor = ContextCompat.GetColor(context, Resource.Color.arc_bgGray); //Sets up stroke colors
            int ProgressColor = ContextCompat.GetColor(context, Resource.Color.arc_ProgressGray);


            int Halfheight = 0; //Defines bounds of Thumb
            int Halfwidth = 0;


            Thumb = ContextCompat.GetDrawable(context, Resource.Drawable.seekarc_thumb); //Controls size, location and drawable object of thumb

            ProgressWidth = (int)(ProgressWidth * density); //Width of progress arc

            Halfheight = Thumb.IntrinsicHeight / 2; //Finds width and height of thumb
            Halfwidth = Thumb.IntrinsicWidth / 2;

            // Centred on the origin so that the canvas translation in OnDraw puts the thumb's
            // centre on the arc.
            Thumb.SetBounds(-Halfwidth, -Halfheight, Halfwidth, Halfheight); //Sets bounds to probale smallest dimension

            if (attrs != null) //If context attributes exists
            {
                TypedArray a = context.ObtainStyledAttributes(attrs, Resource.Styleable.SeekArc, defStyle, 0); //Create array to store all seekbars attributes

                Max = a.GetInteger(Resource.Styleable.SeekArc_max, Max); //Sets maximum progress
                Progress = a.GetInteger(Resource.Styleable.SeekArc_progress, Progress); //Sets progress
                StartAngle = a.GetInt(Resource.Styleable.SeekArc_startAngle, StartAngle); //Sets starting point which prgress arc will be drawn from
                SweepAngle = a.GetInt(Resource.Styleable.SeekArc_sweepAngle, SweepAngle); //Angle of which the arc will be drawn clockwise from the startingAngle
                ChosenRotation = a.GetInt(Resource.Styleable.SeekArc_rotation, ChosenRotation); //Uses rotation value to specify where drawing starts from
                RoundedEdges = a.GetBoolean(Resource.Styleable.SeekArc_roundedEdges, RoundedEdges); //Sets edges to various squarish / reounded edges. Used for strokes / lines
                TouchInside = a.GetBoolean(Resource.Styleable.SeekArc_touchInside, TouchInside); //Sets tocuhing mode to within radius or outside
                mClockwise = a.GetBoolean(Resource.Styleable.SeekArc_clockwise, mClockwise); //On clockwise
                mEnabled = a.GetBoolean(Resource.Styleable.SeekArc_enabled, mEnabled); //Is dial enabled? (if disabled, output to bulb does not change)
                ArcColor = a.GetColor(Resource.Styleable.SeekArc_arcColor, ArcColor); //Arc colour
                ProgressColor = a.GetColor(Resource.Styleable.SeekArc_progressColor, ProgressColor); //Progress colour
                DrawProgress = a.GetBoolean(Resource.Styleable.SeekArc_progressEnabled, DrawProgress); //Progress on or off (kept getting asked this)
                DrawColorGradient = a.GetBoolean(Resource.Styleable.SeekArc_gradientEnabled, DrawColorGradient); //Toggles gradient, will be disabled on the Brightness dial for example.

                a.Recycle(); //Closes typed array
            }

            // Clamps the attribute value to 0..Max before the sweep is derived from it.
            Progress = (Progress > Max) ? Max : Progress; //Ensures progress isnt out of bounds
            Progress = (Progress < 0) ? 0 : Progress;


            SweepAngle = (SweepAngle > 360) ? 360 : SweepAngle; //Ensures sweep angle isn't out of bounds
            SweepAngle = (SweepAngle < 0) ? 0 : SweepAngle;

            // Example: Progress 25, Max 100 and SweepAngle 360 give a 90 degree sweep.
            ProgressSweep = (float)Progress / Max * SweepAngle; //Works out arc sweep angle depending on where the Progress window lies between BOund bars

            // Unlike the sweep clamp, a start angle above 360 resets to 0 rather than to 360.
            StartAngle = (StartAngle > 360) ? 0 : StartAngle; //Ensures progress isnt out of bounds
            StartAngle = (StartAngle < 0) ? 0 : StartAngle;

            ArcPaint = new Paint();
            // FromArgb splits the packed ARGB integer into components so it can be rebuilt as an
            // Android colour.
            Color ArcArgb = Color.FromArgb(ArcColor); //Converts colours to android colours, puts them in seperate array

            ArcPaint.Color = AndroidColor.Argb(ArcArgb.A, ArcArgb.R, ArcArgb.G, ArcArgb.B);
            ArcPaint.AntiAlias = true; //Smoothness and fun stuff
            ArcPaint.SetStyle(Paint.Style.Stroke); //Stroke of arc is brush style
            // Set after the colour, so it replaces the colour's own alpha: fully opaque for the
            // rainbow ring, a faint track (45 of 255) otherwise.
            ArcPaint.Alpha = (DrawColorGradient == true) ? 255 : 45; //Arc opacity of 100% if gradient, other

            // ProgressPaint is created only here. When DrawProgress is false it stays null, and
            // the draw and measure paths and the setters check the flag before using it.
            if (DrawProgress) //If progress stroke is on
            {
                ProgressPaint = new Paint(); //Do the same conversion as Thumb and Arc but for Progress
                Color ProgressArgb = Color.FromArgb(ProgressColor);

                ProgressPaint.Color = AndroidColor.Argb(ProgressArgb.A, ProgressArgb.R, ProgressArgb.G, ProgressArgb.B);
                ProgressPaint.AntiAlias = true;
                ProgressPaint.SetStyle(Paint.Style.Stroke);
            }



            if (RoundedEdges) //If round edges is true, make all strokes round edged, otherwise make all strokes square corners
            {
                ArcPaint.StrokeCap = Paint.Cap.Round;
                if (DrawProgress)
                {
                    ProgressPaint.StrokeCap = Paint.Cap.Round;
                }
            }
        }

        protected override void OnDraw(Canvas canvas)
        {
            if (!mClockwise)
            {
                // Mirrors around the ring's centre. getTouchDegrees negates x in the same case, so
                // touches match the mirrored drawing.
                canvas.Scale(-1, 1, ArcRect.CenterX(), ArcRect.CenterY()); //Draws anti clockwise - No need for this with Circular clock :)
            }

            //Lots of work here
            //Very abstraction focused as all the angles need to be adjusted with weird angle offsets due to the way that android
            //draws everything, and provides their angle system, for no reason at all. meant to be .... tut.
            int ArcStart = StartAngle + AngleOffset + ChosenRotation; //Because it visually starts drawing from the position 3 o clock no matter what
            int ArcSweep = SweepAngle; //Sweep angle sets the amount of rotation that the arcs will make

            if (DrawColorGradient) ArcPaint.SetShader(new SweepGradient(ArcRect.CenterX(), ArcRect.CenterY(), colors, positions)); //Want color spectre around sides of seekbars
            canvas.DrawArc(ArcRect, ArcStart, ArcSweep, false, ArcPaint); //Draws a clockwise dial that grows along the path (for seekbar, otherwise path stays same)

            if (DrawProgress)
            {
                // Drawn over the track from the same start, so it covers the part from the start
                // up to the current progress.
                canvas.DrawArc(ArcRect, ArcStart, ProgressSweep, false, ProgressPaint); //Same here (for seekbar)
            }

            // mEnabled is this class's own flag, not the View's Enabled property.
            if (mEnabled && DrawColorGradient) //This is used for the color dial. Currently only draws it if the gradient is enabled to display when color/w toggle is active
            {
                // This is the last drawing step, so the translation is not undone.
                canvas.Translate(TranslateX - ThumbXPos, TranslateY - ThumbYPos); //Draws the thumb on the color dial but not on the brightness dial
                Thumb.Draw(canvas);
            }

        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            int height = MeasureSpec.GetSize(heightMeasureSpec); //How big the dial is
            int width = MeasureSpec.GetSize(widthMeasureSpec); //How wide the dial is

            //Gives a variable which holds the shortest dimension of the device, as a SeekArc i am making a circular
            //seekbar through using arc. Therefore it ust be circular fitting within the screens boundaries, though rotatable,
            //this allows this to be possible.

            int ViewSize = Math.Min(width, height);

            // For ViewSize 1000: a 125 px stroke with the gradient, 25 px without.
            ArcPaint.StrokeWidth = (DrawColorGradient == true) ? ViewSize * 0.125f : ViewSize * 0.025f; //Thicker stroke for the color dial
            ArcWidth = (int)ArcPaint.StrokeWidth;

            if (DrawProgress)
            {
                // One pixel thinner than the track so the progress arc stays within it.
                ProgressPaint.StrokeWidth = ArcPaint.StrokeWidth - 1; //All widths must be same in order to overlap and draw to form the progress dial..
                                                                      //Created by coupling two arcs together
            }


            TranslateX = (int)(width * 0.5f); //The canvas must translate by the radius amont in the X and Direction in order to keep
            TranslateY = (int)(height * 0.5f); //The seekbar in a central position to the user, the dial is drawn from the middle of the screen

            // For ViewSize 1000: the gradient ring gets padding 500 + 125 = 625, diameter 375 and
            // radius 187; the brightness ring gets padding 375 + 25 = 400, diameter 600 and radius
            // 300.
            float ArcPadding = DrawColorGradient ? ViewSize * 0.5f : ViewSize * 0.375f; //Makes padding around arc, a pixel amount depending on if its the clock or bulb dial
            ArcPadding = ArcPadding + ArcPaint.StrokeWidth; //Adds thickness to this

            int ArcDia = ViewSize - (int)ArcPadding; //Diameter = Size - padding

            ArcRadius = ArcDia / 2; //Radius = diameter / 2;

            float ArcTop = height / 2 - ArcRadius; //Calculates top left of dial to start circumference
            float ArcLeft = width / 2 - ArcRadius;

            ArcRect.Set(ArcLeft, ArcTop, ArcLeft + ArcDia, ArcTop + ArcDia); //Sets bounds of dial's drawn circumference

            // Computed here as well as in updateThumbPosition because ArcRadius is only known
            // after measuring, and both must use the same formula. The +90, with the subtraction
            // in OnDraw, puts a 0 degree sweep at 12 o'clock to match ArcStart.
            int ThumbStart = (int)ProgressSweep + StartAngle + ChosenRotation + 90;
            ThumbXPos = (int)(ArcRadius * Math.Cos(Java.Lang.Math.ToRadians(ThumbStart))); //Calculates width of thumb, so the cetnre of the thumb touches the end of path
            ThumbYPos = (int)(ArcRadius * Math.Sin(Java.Lang.Math.ToRadians(ThumbStart)));

            // Must follow the radius and stroke width updates above, since the touch band is
            // derived from both.
            setTouchInSide(TouchInside); //Calculate the outer and inner boundaries of touch

            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            if (mEnabled)
            {
                // While the dial is enabled, this keeps a scrolling parent from taking over the
                // drag; Up, Cancel and any other action release it.
                Parent.RequestDisallowInterceptTouchEvent(true);
                switch (e.Action)
                {
                    case MotionEventActions.Down:

                        // updateOnTouch returns true when the touch is ignored. A Down outside the
                        // ring band returns false, so Android sends no more events of that gesture
                        // here.
                        if (!updateOnTouch(e)) //If the touch was accepted
                        {
                            StartedTrackingTouch = true;
                            onStartTrackingTouch(); //Start tracking.
                            return true;
                        }
                        return false;



                    case MotionEventActions.Move:

                        if (!StartedTrackingTouch) //If tracking hasn't start, but the finger is actually moving...
                        {
                            StartedTrackingTouch = true;
                            onStartTrackingTouch();
                        }

                        // Once Pressed is set the band check is skipped, so a drag that started on
                        // the ring keeps working after the finger leaves it.
                        return !updateOnTouch(e);

                    case MotionEventActions.Up:

                        StartedTrackingTouch = false;
                        onStopTrackingTouch();

                        // Clearing Pressed re-arms the band check for the next Down.
                        Pressed = false;
                        Parent.RequestDisallowInterceptTouchEvent(false);
                        return false;

                    case MotionEventActions.Cancel:

                        StartedTrackingTouch = false;
                        onStopTrackingTouch();

                        Pressed = false;
                        Parent.RequestDisallowInterceptTouchEvent(false);
                        return false;
                }

                // Any other action, such as an extra pointer, ends tracking just as Up does.
                StartedTrackingTouch = false;
                onStopTrackingTouch();

                Pressed = false;
                Parent.RequestDisallowInterceptTouchEvent(false);
                return false;
            }
            return false;
        }

        protected override void DrawableStateChanged()
        {
            base.DrawableStateChanged();
            if (Thumb != null && Thumb.IsStateful)
            {
                int[] state = GetDrawableState();
                Thumb.SetState(state); //Sets the thumb state - whether the drawn thumb is active or not
            }
            Invalidate(); //Forces refresh
        }

        private void onStartTrackingTouch()
        {
            if (onCurvedSeekBarChangeListener != null)
            {
                onCurvedSeekBarChangeListener.onStartTrackingTouch(this); //Listens for touch start
            }
        }

        private void onStopTrackingTouch()
        {
            if (onCurvedSeekBarChangeListener != null)
            {
                onCurvedSeekBarChangeListener.onStopTrackingTouch(this, Progress, false); //Listens for touch stop
            }
        }

        /// <summary>
        /// Returns true when the touch was ignored and false when progress was updated. Setting
        /// Pressed also changes the drawable state, which updates the thumb.
        /// </summary>
        private bool updateOnTouch(MotionEvent e)
        {
            if (!Pressed && ignoreTouch(e.GetX(), e.GetY()))
            {
                return true;
            }
            Pressed = true; //Turns on

            TouchAngle = getTouchDegrees(e.GetX(), e.GetY()); //Gets the touch angle based on positions

            int DialProgress = getProgressForAngle(TouchAngle); //Gets progress based on that angle

            onProgressRefresh(DialProgress, true);

            return false;

        }

        //Dial ignores touch outside the radius for the clock dial to work, affecting its circular shape
        private bool ignoreTouch(float xPos, float yPos)
        {
            bool ignore = false;

            float xPass = xPos - TranslateX;
            float yPass = yPos - TranslateY;


            float distanceFromCentre = (float)Math.Sqrt(xPass * xPass + yPass * yPass);


            // Only touches within the ring band set in setTouchInSide count; the centre and the
            // area outside the ring are ignored.
            if (distanceFromCentre < TouchIgnoreRadius || distanceFromCentre > TouchIgnoreOuterRadius) //If distance is outside either of the radii, dont count as touch
            {
                ignore = true;
            }
            return ignore;
        }

        //Gets touch angle based on the position of finger and arc of SeekArc so that touch above dial does not move things
        private double getTouchDegrees(float xPos, float yPos)
        {
            // Uses the same trig as the clock, 0 at 12 o'clock rising clockwise, then shifts by
            // rotation and start angle. The result can be negative or beyond SweepAngle, and
            // getProgressForAngle rejects those values.
            float xPass = xPos - TranslateX;
            float yPass = yPos - TranslateY;

            xPass = (mClockwise) ? xPass : -xPass;

            //math trig
            double touchAngle = Java.Lang.Math.ToDegrees((Math.Atan2(yPass, xPass) + Math.PI / 2 - Java.Lang.Math.ToRadians(ChosenRotation)));
            if (touchAngle < 0)
            {
                touchAngle = 360 + touchAngle;
            }

            touchAngle -= StartAngle;

            return touchAngle;
        }

        /// <summary>
        /// Example with Max 100, SweepAngle 270 and StartAngle 45: a touch at 300 degrees gives 255
        /// x 100/270 = 94. At 20 degrees it gives -25 -&gt; -9, rejected. At 350 degrees it gives
        /// 305 -&gt; 113, above Max, rejected. Rejected touches leave the dial where it was.
        /// </summary>
        private int getProgressForAngle(double angle)
        {
            int DialProgress = (int)Math.Round(valuePerDegree() * angle); //Finds progress based on angle of touch

            DialProgress = (DialProgress < 0) ? INVALID_PROGRESS_VALUE : DialProgress; //If -1 dont do anything
            DialProgress = (DialProgress > Max) ? INVALID_PROGRESS_VALUE : DialProgress; //If greater than max, don't do anything
            return DialProgress;
        }

        private float valuePerDegree()
        {
            return (float)Max / SweepAngle; //Ensures that sweep angle given stops at Max as it sholdd and doesnt loop back where start angle is
        } //Because sweep angle is specified, doesnt necessarilty have to be 360 degrees getting full value range possibility, leaves gap

        private void onProgressRefresh(int progress, bool fromUser)
        {
            updateProgress(progress, fromUser); //Update progress on...
        }

        private void updateThumbPosition()
        {
            int ThumbStart = (int)(StartAngle + ProgressSweep + ChosenRotation + 90f);
            ThumbXPos = (int)(ArcRadius * Math.Cos(Java.Lang.Math.ToRadians(ThumbStart))); //Puts thumb in a new position based on progress of dial atm :)
            ThumbYPos = (int)(ArcRadius * Math.Sin(Java.Lang.Math.ToRadians(ThumbStart)));
        }

        /// <summary>
        /// Order matters: the listener gets the clamped value before ProgressSweep, the thumb and
        /// the redraw are updated. It fires on every accepted Move, even when the value has not
        /// changed.
        /// </summary>
        private void updateProgress(int progress, bool fromUser)
        {

            if (progress == INVALID_PROGRESS_VALUE)
            {
                return; //Makes sure that the corrected value is given, otherwise it just doesn't do anymore
            }
            progress = (progress > Max) ? Max : progress;
            progress = (progress < 0) ? 0 : progress; //Keeps progress in computable bounds
            Progress = progress; //Sets up as current progress for other function use and to set as saved progress


            if (onCurvedSeekBarChangeListener != null) //If onseekarcchange listener exists / listens correctly, update the progress of the seekbar on changes
            {
                onCurvedSeekBarChangeListener.onProgressChanged(this, progress, fromUser);
            }

            // Example: progress 40 of Max 100 over a 270 degree sweep gives 108 degrees.
            ProgressSweep = (float)progress / Max * SweepAngle; //Calculates arc sweep depnding on progress - aka, where bulb brightness slider is between the two boundaries
            updateThumbPosition();
            Invalidate(); //Forced redraw
        }


        // Below halves are those getXXXX below - used to get attributes

        public void setOnSeekArcChangeListener(OnCurvedSeekBarChangeListener l)
        {
            onCurvedSeekBarChangeListener = l;
        }

        public void setProgress(int progress)
        {
            updateProgress(progress, false);
        }

        public int getProgress()
        {
            return Progress;
        }

        public int getProgressWidth()
        {
            return ProgressWidth;
        }

        public void setProgressWidth(int mProgressWidth)
        {
            ProgressWidth = mProgressWidth;
            if (DrawProgress)
            {
                ProgressPaint.StrokeWidth = mProgressWidth;
            }
        }

        public int getArcWidth()
        {
            return ArcWidth;
        }

        /// <summary>
        /// OnMeasure overwrites both ArcWidth and the paint's stroke width, so a value set here
        /// lasts only until the next measure.
        /// </summary>
        public void setArcWidth(int mArcWidth)
        {
            ArcWidth = mArcWidth;
            ArcPaint.StrokeWidth = mArcWidth;
        }


        public int getArcRotation()
        {
            return ChosenRotation;
        }

        /// <summary>
        /// These angle setters apply no range checks and request no redraw; the arc follows on the
        /// next progress update or draw.
        /// </summary>
        public void setArcRotation(int mRotation)
        {
            ChosenRotation = mRotation;
            updateThumbPosition();
        }

        public int getStartAngle()
        {
            return StartAngle;
        }

        public void setStartAngle(int mStartAngle)
        {
            StartAngle = mStartAngle;
            updateThumbPosition();
        }

        public int getSweepAngle()
        {
            return SweepAngle;
        }

        /// <summary>
        /// ProgressSweep keeps the old sweep until the next progress update.
        /// </summary>
        public void setSweepAngle(int mSweepAngle)
        {
            SweepAngle = mSweepAngle;
            updateThumbPosition();
        }

        /// <summary>
        /// Turning rounded edges off sets Square caps, which extend each end by half the stroke,
        /// rather than the Paint default Butt cap.
        /// </summary>
        public void setRoundedEdges(bool isEnabled)
        {
            RoundedEdges = isEnabled;
            if (RoundedEdges)
            {
                ArcPaint.StrokeCap = Paint.Cap.Round;
                if (DrawProgress)
                {
                    ProgressPaint.StrokeCap = Paint.Cap.Round;
                }
            }
            else
            {
                ArcPaint.StrokeCap = Paint.Cap.Square;
                if (DrawProgress)
                {
                    ProgressPaint.StrokeCap = Paint.Cap.Square;
                }
            }
        }

        /// <summary>
        /// Band example: a gradient ring with radius 187 and width 125 gives 187 - 62 - 5 = 120 to
        /// 187 + 62 + 5 = 254. A brightness ring with radius 300 and width 25 gives 300 - 12 - 10 =
        /// 278 to 322.
        /// </summary>
        public void setTouchInSide(bool isEnabled)
        {
            this.TouchIgnoreRadius = ArcRadius - ArcWidth / 2;
            this.TouchIgnoreOuterRadius = ArcRadius + ArcWidth / 2;

            if (DrawColorGradient)
            {
                TouchIgnoreRadius = TouchIgnoreRadius - 5;
                TouchIgnoreOuterRadius = TouchIgnoreOuterRadius + 5;
            }
            else
            {
                TouchIgnoreRadius = TouchIgnoreRadius - 10;
                TouchIgnoreOuterRadius = TouchIgnoreOuterRadius + 10;
            }

        }

        public void setClockwise(bool isClockwise)
        {
            mClockwise = isClockwise;
        }

        public bool isClockwise()
        {
            return mClockwise;
        }

        /// <summary>
        /// Hides the View member of the same name; touch handling and thumb drawing read only
        /// mEnabled.
        /// </summary>
        new public bool isEnabled()
        {
            return mEnabled;
        }

        new public void setEnabled(bool enabled)
        {
            mEnabled = enabled;
        }

        public int getProgressColor()
        {
            return ProgressPaint.Color;
        }

        public void setProgressColor(int color)
        {
            Color ProgressArgb = Color.FromArgb(color);

            if (DrawProgress)
            {
                ProgressPaint.Color = AndroidColor.Argb(ProgressArgb.A, ProgressArgb.R, ProgressArgb.G, ProgressArgb.B);
            }
            Invalidate();
        }

        public int getArcColor()
        {
            return ArcPaint.Color;
        }

        public void setArcColor(int color)
        {
            Color ArcArgb = Color.FromArgb(color);

            ArcPaint.Color = AndroidColor.Argb(ArcArgb.A, ArcArgb.R, ArcArgb.G, ArcArgb.B);
            Invalidate();
        }

        public int getMax()
        {
            return Max;
        }

        /// <summary>
        /// Requests no redraw and does not update ProgressSweep, and Progress is not re-clamped to
        /// the new Max.
        /// </summary>
        public void setMax(int mMax)
        {
            this.Max = mMax;
        }
    }




}
