/*
 * Draws the whole board as a square of cells, each a dark gray tile with the member's shape filled
 * in its theme color and its letter in black on top. OnDraw keeps the canvas in a static field,
 * and reDraw then walks every grid cell through drawMember. drawMember reads the cell size that
 * reDraw sets, so drawing works only during a draw pass.
 */
using System.Runtime;

using Android.Content;
using Android.Views;
using Android.Graphics;
using Android.Util;

namespace AttractionAL
{
	public class BoardView : View
	{
		protected int boardsize;
		protected int memberSize;
		/// <summary>
		/// Static and set only in OnDraw, so reDraw and drawMember need a draw pass to have run
		/// first.
		/// </summary>
		protected static Canvas _canvas;

		public BoardView(Context thiscontext) : base(thiscontext) { }
		public BoardView(Context thiscontext, IAttributeSet attrs) : base(thiscontext, attrs) { }
		public BoardView(Context thiscontext, IAttributeSet attrs, int defStyle) : base(thiscontext, attrs, defStyle) { }

		protected override void OnDraw(Canvas thiscanvas)
		{
			_canvas = thiscanvas;
			reDraw();
		}

		/// <summary>
		/// The cell size is the shorter canvas side minus 10, divided by gridSize with integer
		/// division: a 1080 by 1920 canvas gives 1070 / 20 = 53.
		/// </summary>
		public void reDraw()
		{
			if (_canvas.Width > _canvas.Height)
			{
				boardsize = _canvas.Height;
			}
			else
			{
				boardsize = _canvas.Width;
			}
			boardsize = boardsize - 10;//for effect;
			memberSize = boardsize / BoardClass.gridSize;
			for (int i = 0; i < BoardClass.gridSize; i++)
			{
				for (int j = 0; j < BoardClass.gridSize; j++)
				{
					drawMember(i, j);
				}
			}
		}

		public void drawMember(int x, int y)
		{
			int left = 10;
			int top = 10;
			// With memberSize 53: triPos is 17 and places the octagon corners at thirds, midpoint
			// and radius are 26, and the square inset pnt is 5.
			int triPos = memberSize / 3;
			int midpoint = memberSize / 2;
			int radius = midpoint;
			int pnt = (int)(memberSize * 0.1);
			Rect textRect = new Rect();

			cellMember drawMember = BoardClass.getGridMember(x, y);
			Paint myPaint = new Paint();

			char[] TempChar = { drawMember.designation };

			// Cells start 10 pixels in from the top-left corner, with x running along columns and
			// y along rows.
			int x1 = (x * memberSize) + left;
			int y1 = (y * memberSize) + top;
			Android.Graphics.Rect Rectangle = new Rect(x1, y1, x1 + memberSize, y1 + memberSize);
			Android.Graphics.Point[] tripoints = {new Android.Graphics.Point(x1, y1+memberSize),
										new Android.Graphics.Point(x1 + midpoint, y1),
										new Android.Graphics.Point(x1 + memberSize, y1 + memberSize) };
			Android.Graphics.Point[] diamondpoints = {new Android.Graphics.Point(x1, y1 + midpoint),
												new Android.Graphics.Point(x1 + midpoint, y1),
												new Android.Graphics.Point(x1 + memberSize, y1 + midpoint),
												new Android.Graphics.Point(x1 + midpoint, y1 + memberSize) };
			Android.Graphics.Point[] octapoints = {new Android.Graphics.Point(x1 + 1, y1 + triPos),
												new Android.Graphics.Point(x1 + triPos, y1 + 1),
												new Android.Graphics.Point(x1 + (triPos * 2), y1 + 1),
												new Android.Graphics.Point(x1 + memberSize - 1, y1 + triPos),
												new Android.Graphics.Point(x1 + memberSize - 1, y1 + (triPos * 2)),
												new Android.Graphics.Point(x1 + (triPos * 2), y1 + memberSize - 1),
												new Android.Graphics.Point(x1 + triPos, y1 + memberSize - 1),
												new Android.Graphics.Point(x1 + 1, y1 + (triPos * 2))};


			myPaint.Color = Android.Graphics.Color.DarkGray;
			_canvas.DrawRect(Rectangle, myPaint);

			myPaint.Color = Theme.getRGB(drawMember.color);
			myPaint.TextSize = (int)(memberSize * 0.9);
			myPaint.SetTypeface(Android.Graphics.Typeface.Default);
			myPaint.GetTextBounds(TempChar, 0, 1, textRect);
			// A shape that matches no case draws nothing here, leaving only the tile and the
			// letter.
			switch (drawMember.shape)
			{
				case shapes.Circle:
					_canvas.DrawCircle(x1 + radius, y1 + radius, radius, myPaint);
					break;
				case shapes.Triangle:
					_canvas.DrawPath(this.CreateShape(tripoints), myPaint);
					break;
				case shapes.Square:
					_canvas.DrawRect(x1 + pnt, y1 + pnt, x1 + memberSize - pnt, y1 + memberSize - pnt, myPaint);
					break;
				case shapes.Octagon:
					_canvas.DrawPath(this.CreateShape(octapoints), myPaint);
					break;
				case shapes.Diamond:
					_canvas.DrawPath(this.CreateShape(diamondpoints), myPaint);
					break;
			}
			myPaint.Color = Android.Graphics.Color.Black;
			_canvas.DrawText(TempChar, 0, 1, x1 + radius - ((textRect.Width() / 2)+2), y1 + (memberSize - ((textRect.Height() / 2 ) - 8 )), myPaint);
			// Marks this cell as drawn in the shared gridActivity array.
			BoardClass.gridActivity[x, y] = true;
		}

		/// <summary>
		/// Builds an open path that starts at the first point and runs through the rest in order.
		/// </summary>
		private Path CreateShape(Android.Graphics.Point[] points)
		{
			Path path = new Path();
			path.MoveTo(points[0].X, points[0].Y);
			for (int index = 1; index < points.Length; index++)
			{
				path.LineTo(points[index].X, points[index].Y);
			}
			return path;
		}
	}
}
