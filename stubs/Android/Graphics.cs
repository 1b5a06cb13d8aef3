// Stand-in for Xamarin.Android's Android.Graphics: drawing is handed on to SkiaSharp, a Canvas painting
// over a Bitmap that saves as PNG.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using SkiaSharp;

namespace Android.Graphics
{
	public struct Color
	{
		public Color(int r, int g, int b) : this(r, g, b, 255) { }

		public Color(int r, int g, int b, int a)
		{
			R = (byte)r;
			G = (byte)g;
			B = (byte)b;
			A = (byte)a;
		}

		public Color(int argb) : this((argb >> 16) & 0xff, (argb >> 8) & 0xff, argb & 0xff, (argb >> 24) & 0xff) { }

		public byte R { get; }
		public byte G { get; }
		public byte B { get; }
		public byte A { get; }

		public static Color Black => new Color(0, 0, 0);
		public static Color DarkGray => new Color(0xa9, 0xa9, 0xa9);

		/// <summary>Reads #RRGGBB or #AARRGGBB.</summary>
		public static Color ParseColor(string colorString)
		{
			// Only hex is read: a colour name, which Android's parseColor also accepts, makes
			// uint.Parse throw a FormatException here.
			uint argb = uint.Parse(colorString.TrimStart('#'), NumberStyles.HexNumber);
			return new Color((int)(colorString.Length == 7 ? argb | 0xff000000 : argb));
		}

		internal SKColor ToSKColor() => new SKColor(R, G, B, A);
	}

	public class Point
	{
		public Point(int x, int y)
		{
			X = x;
			Y = y;
		}

		public int X { get; set; }
		public int Y { get; set; }
	}

	public class Rect
	{
		public Rect() { }

		public Rect(int left, int top, int right, int bottom) => Set(left, top, right, bottom);

		public int Left { get; set; }
		public int Top { get; set; }
		public int Right { get; set; }
		public int Bottom { get; set; }

		public void Set(int left, int top, int right, int bottom)
		{
			Left = left;
			Top = top;
			Right = right;
			Bottom = bottom;
		}

		public int Width() => Right - Left;
		public int Height() => Bottom - Top;
	}

	public class Path
	{
		internal readonly SKPath path = new SKPath();

		public void MoveTo(float x, float y) => path.MoveTo(x, y);
		public void LineTo(float x, float y) => path.LineTo(x, y);
	}

	public class Typeface
	{
		internal readonly SKTypeface typeface;
		Typeface(SKTypeface typeface) { this.typeface = typeface; }

		public static Typeface Default { get; } = new Typeface(SKTypeface.Default);
	}

	public class Paint
	{
		internal readonly SKPaint paint = new SKPaint { TextSize = 12 };
		Color color = Color.Black;

		public Color Color
		{
			get => color;
			set
			{
				color = value;
				paint.Color = value.ToSKColor();
			}
		}

		public float TextSize
		{
			get => paint.TextSize;
			set => paint.TextSize = value;
		}

		public Typeface SetTypeface(Typeface typeface)
		{
			paint.Typeface = typeface.typeface;
			return typeface;
		}

		public void GetTextBounds(char[] text, int index, int count, Rect bounds)
		{
			SKRect measured = new SKRect();
			paint.MeasureText(new string(text, index, count), ref measured);
			bounds.Set((int)Math.Floor(measured.Left), (int)Math.Floor(measured.Top), (int)Math.Ceiling(measured.Right), (int)Math.Ceiling(measured.Bottom));
		}
	}

	public class Bitmap
	{
		internal readonly SKBitmap bitmap;
		Bitmap(SKBitmap bitmap) { this.bitmap = bitmap; }

		public enum Config { Argb8888 }
		public enum CompressFormat { Png }

		public static Bitmap CreateBitmap(int width, int height, Config config)
		{
			var bitmap = new SKBitmap(width, height);
			bitmap.Erase(SKColors.Transparent);
			return new Bitmap(bitmap);
		}

		public int Width => bitmap.Width;
		public int Height => bitmap.Height;

		public int GetPixel(int x, int y) => (int)(uint)bitmap.GetPixel(x, y);

		public bool Compress(CompressFormat format, int quality, Stream stream)
		{
			return bitmap.Encode(stream, SKEncodedImageFormat.Png, quality);
		}
	}

	public class Canvas
	{
		readonly SKCanvas canvas;

		public Canvas(Bitmap bitmap)
		{
			canvas = new SKCanvas(bitmap.bitmap);
			Width = bitmap.Width;
			Height = bitmap.Height;
		}

		public int Width { get; }
		public int Height { get; }

		public void DrawRect(Rect r, Paint paint) => DrawRect(r.Left, r.Top, r.Right, r.Bottom, paint);

		public void DrawRect(float left, float top, float right, float bottom, Paint paint) => canvas.DrawRect(SKRect.Create(left, top, right - left, bottom - top), paint.paint);

		public void DrawCircle(float cx, float cy, float radius, Paint paint) => canvas.DrawCircle(cx, cy, radius, paint.paint);

		public void DrawPath(Path path, Paint paint) => canvas.DrawPath(path.path, paint.paint);

		// Control characters, such as the '\0' of a blank tile, draw no glyph.
		public void DrawText(char[] text, int index, int count, float x, float y, Paint paint) => canvas.DrawText(new string(text.Skip(index).Take(count).Where(c => !char.IsControl(c)).ToArray()), x, y, paint.paint);
	}
}
