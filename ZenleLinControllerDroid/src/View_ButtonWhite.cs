/*
 * An image button that measures itself as a square one fifth of the smaller measure-spec size,
 * whatever its content. For example, spec sizes 500 and 800 give 100 by 100.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Support.V4.Content;
using Android.Views;
using Android.Widget;

namespace ZenleLin_Controller_Droid
{
    class View_ButtonWhite : ImageButton
    {
        public View_ButtonWhite(Context context) : base(context)
        {
        }

        public View_ButtonWhite(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public View_ButtonWhite(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            int width = MeasureSpec.GetSize(heightMeasureSpec);
            int height = MeasureSpec.GetSize(widthMeasureSpec);
            // Spec modes are ignored, so the size is always a fifth of the smaller size, even
            // under an exact spec.
            int size = (int) (Java.Lang.Math.Min(width, height)*0.2f);
            SetMeasuredDimension(size, size);
        }
    }
}
