// Stand-in for the Android host's graphics (Android.Graphics, Android.Text, the support library's
// ContextCompat): colours, paints and shapes are kept as values and nothing is drawn (no renderer is
// rebuilt); bitmaps know their size, read from the image file with the MetadataExtractor package.
using System;
using System.IO;
using System.Linq;
using MetadataExtractor;
using MetadataExtractor.Formats.Jpeg;
using MetadataExtractor.Formats.Png;
using Android.Content;
using Android.Runtime;

namespace Android.Graphics
{
    public struct Color
    {
        readonly int Argb_;

        public Color(int argb)
        {
            Argb_ = argb;
        }

        public Color(int r, int g, int b, int a)
        {
            Argb_ = (a << 24) | (r << 16) | (g << 8) | b;
        }

        public static implicit operator int(Color color)
        {
            return color.Argb_;
        }

        public static Color Argb(int alpha, int red, int green, int blue)
        {
            return new Color(red, green, blue, alpha);
        }

        public static Color ParseColor(string colorString)
        {
            // Unlike Android's parseColor, which takes #RRGGBB, #AARRGGBB or a colour name, this
            // stub first resolves @color/ references through Host, also accepts hex without '#',
            // and throws on a colour name.
            return new Color(Host.ParseColor(colorString));
        }

        public static int GetAlphaComponent(int color) { return (color >> 24) & 0xFF; }
        public static int GetRedComponent(int color) { return (color >> 16) & 0xFF; }
        public static int GetGreenComponent(int color) { return (color >> 8) & 0xFF; }
        public static int GetBlueComponent(int color) { return color & 0xFF; }

        public static Color White => new Color(unchecked((int)0xFFFFFFFF));
        public static Color DimGray => new Color(unchecked((int)0xFF696969));
        public static Color Blue => new Color(unchecked((int)0xFF0000FF));
        public static Color Cyan => new Color(unchecked((int)0xFF00FFFF));
        public static Color Green => new Color(unchecked((int)0xFF008000));
        public static Color Yellow => new Color(unchecked((int)0xFFFFFF00));
        public static Color Red => new Color(unchecked((int)0xFFFF0000));
        public static Color HotPink => new Color(unchecked((int)0xFFFF69B4));
        public static Color Orchid => new Color(unchecked((int)0xFFDA70D6));

        public override string ToString()
        {
            return "#" + ((uint)Argb_).ToString("X8");
        }
    }

    public class Shader : Java.Lang.Object
    {
    }

    public class SweepGradient : Shader
    {
        /// <summary>
        /// Arguments are ignored: Android throws when positions is not null and its length differs
        /// from that of colors, while this stub never does.
        /// </summary>
        public SweepGradient(float cx, float cy, int[] colors, float[] positions)
        {
        }
    }

    public class Paint : Java.Lang.Object
    {
        public enum Style { Fill, Stroke, FillAndStroke }
        public enum Cap { Butt, Round, Square }
        public enum Align { Left, Center, Right }

        public Color Color { get; set; }
        public bool AntiAlias { get; set; }
        public float StrokeWidth { get; set; }
        /// <summary>
        /// Alpha is kept apart from Color here, whereas on Android the alpha is part of the colour
        /// and setting the colour also sets it.
        /// </summary>
        public int Alpha { get; set; } = 255;
        public float TextSize { get; set; }
        public Align TextAlign { get; set; }
        public Cap StrokeCap { get; set; }

        public void SetStyle(Style style)
        {
        }

        public Shader SetShader(Shader shader)
        {
            return shader;
        }
    }

    public class RectF : Java.Lang.Object
    {
        public float Left, Top, Right, Bottom;

        public RectF()
        {
        }

        public RectF(float left, float top, float right, float bottom)
        {
            Set(left, top, right, bottom);
        }

        public void Set(float left, float top, float right, float bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public float CenterX()
        {
            return (Left + Right) / 2;
        }

        public float CenterY()
        {
            return (Top + Bottom) / 2;
        }
    }

    public class Path : Java.Lang.Object
    {
        public void AddArc(RectF oval, float startAngle, float sweepAngle)
        {
        }
    }

    public class Matrix : Java.Lang.Object
    {
        public float Rotation;

        public bool PostRotate(float degrees)
        {
            // Only the summed angle is kept, whereas Android's matrix composes the full transform.
            Rotation += degrees;
            return true;
        }
    }

    /// <summary>Accepts drawing calls and draws nothing.</summary>
    public class Canvas : Java.Lang.Object
    {
        public void DrawArc(RectF oval, float startAngle, float sweepAngle, bool useCenter, Paint paint) { }
        public void DrawBitmap(Bitmap bitmap, float left, float top, Paint paint) { }
        public void DrawText(string text, float x, float y, Paint paint) { }
        public void DrawTextOnPath(string text, Path path, float hOffset, float vOffset, Paint paint) { }
        public int Save() { return 1; }
        public void Restore() { }
        public void Translate(float dx, float dy) { }
        public void Scale(float sx, float sy, float px, float py) { }
    }

    /// <summary>A bitmap of a size; its pixels are not kept.</summary>
    public class Bitmap : Java.Lang.Object
    {
        public int Width { get; }
        public int Height { get; }
        public bool IsRecycled { get; private set; }

        public Bitmap(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public void Recycle()
        {
            IsRecycled = true;
        }

        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter)
        {
            return new Bitmap(dstWidth, dstHeight);
        }

        /// <summary>A quarter turn swaps width and height.</summary>
        public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height, Matrix m, bool filter)
        {
            // Only whole quarter turns swap the sides. Android sizes a bitmap turned by any other
            // angle to the bounding box of the rotated area, and it rejects a zero or negative
            // width or height.
            bool turned = ((int)Math.Round(m.Rotation / 90f)) % 2 != 0;
            return turned ? new Bitmap(height, width) : new Bitmap(width, height);
        }
    }

    public static class BitmapFactory
    {
        public class Options : Java.Lang.Object
        {
            public bool InJustDecodeBounds { get; set; }
            public int InSampleSize { get; set; } = 1;
            public int OutWidth { get; set; }
            public int OutHeight { get; set; }
        }

        public static Bitmap DecodeResource(Android.Content.Res.Resources res, int id)
        {
            string name = Host.ResourceName("Drawable", id);
            return DecodeFile(Host.ResourceFile("drawable", name + ".png"), null);
        }

        /// <summary>Reads the size from the file; null when it is not a PNG or JPEG.</summary>
        public static Bitmap DecodeFile(string pathName, Options opts)
        {
            // Only PNG and JPEG give a size. Formats Android also decodes, such as GIF, WebP or
            // BMP, give null here.
            int[] size = pathName != null && File.Exists(pathName) ? ImageSize(pathName) : null;
            if (size == null)
            {
                return null;
            }
            // InSampleSize is used as it is, whereas Android rounds it down to a power of two.
            int sample = Math.Max(1, opts?.InSampleSize ?? 1);
            if (opts != null)
            {
                opts.OutWidth = size[0] / sample;
                opts.OutHeight = size[1] / sample;
                if (opts.InJustDecodeBounds)
                {
                    return null;
                }
            }
            return new Bitmap(size[0] / sample, size[1] / sample);
        }

        /// <summary>Width and height from the JPEG frame or the PNG header.</summary>
        static int[] ImageSize(string path)
        {
            MetadataExtractor.Directory[] directories;
            try
            {
                directories = ImageMetadataReader.ReadMetadata(path).ToArray();
            }
            catch (ImageProcessingException)
            {
                return null;
            }
            foreach (MetadataExtractor.Directory directory in directories)
            {
                int widthTag = directory is JpegDirectory ? JpegDirectory.TagImageWidth : PngDirectory.TagImageWidth;
                int heightTag = directory is JpegDirectory ? JpegDirectory.TagImageHeight : PngDirectory.TagImageHeight;
                if ((directory is JpegDirectory || directory is PngDirectory) && directory.TryGetInt32(widthTag, out int width) && directory.TryGetInt32(heightTag, out int height))
                {
                    return new[] { width, height };
                }
            }
            return null;
        }
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object
    {
        public int IntrinsicWidth { get; }
        public int IntrinsicHeight { get; }
        public bool IsStateful => false;

        public Drawable(int width, int height)
        {
            IntrinsicWidth = width;
            IntrinsicHeight = height;
        }

        public void SetBounds(int left, int top, int right, int bottom)
        {
        }

        public void Draw(Canvas canvas)
        {
        }

        public bool SetState(int[] stateSet)
        {
            return false;
        }
    }
}

namespace Android.Text
{
    public enum SpanTypes { ExclusiveExclusive = 33 }

    public class SpannableString : Java.Lang.Object, Java.Lang.ICharSequence
    {
        readonly string Text;

        public SpannableString(string text)
        {
            Text = text;
        }

        public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags)
        {
        }

        public override string ToString()
        {
            return Text;
        }
    }
}

namespace Android.Text.Style
{
    public class ForegroundColorSpan : Java.Lang.Object
    {
        public ForegroundColorSpan(Android.Graphics.Color color)
        {
        }
    }
}

namespace Android.Hardware
{
}

namespace Android.Support.V4.Content
{
    public static class ContextCompat
    {
        public static int GetColor(Context context, int id)
        {
            return Host.Color(id);
        }

        public static Android.Graphics.Drawables.Drawable GetDrawable(Context context, int id)
        {
            Android.Graphics.Bitmap bitmap = Android.Graphics.BitmapFactory.DecodeResource(context.Resources, id);
            // A missing resource gives a 0 by 0 drawable here, where Android throws
            // Resources.NotFoundException.
            return new Android.Graphics.Drawables.Drawable(bitmap?.Width ?? 0, bitmap?.Height ?? 0);
        }
    }
}
