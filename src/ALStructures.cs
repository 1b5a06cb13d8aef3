/*
 * Plain data types shared by the board and the scoring logic.
 */
namespace AttractionAL
{
	public class values
	{
		public int color;
		public int label;
		public int shape;

		public int getValuation()
		{
			// Weights shape above label above color: color 5, label 3 and shape 1 give 5 + 6 + 3 =
			// 14.
			return this.color + (this.label * 2) + (this.shape * 3);
		}
	}

	public class MemberValuation
	{
		public values proximity = new values();
		public values fullvalue = new values();
	}

	public class cellMember
	{
		public shapes shape;
		public Theme.memberColors color;
		public char designation = 'a';

		public cellMember(shapes newShape, char newDesignation, Theme.memberColors newColor)
		{
			this.shape = newShape;
			this.designation = newDesignation;
			this.color = newColor;
		}

		public cellMember(bool max)
		{
			//Easy way to show (almost) maximum values in Values for comparison
			if (max)
			{
				this.shape = (shapes)255;
				this.designation = (char)255;
				this.color = (Theme.memberColors)255;
			}
		}
	}//End of cellMember

	public class point
	{
		/// <summary>
		/// The default (-1, -1) lies off the board, so isOnTheBoard rejects an unset point.
		/// </summary>
		public int x = -1;
		public int y = -1;
		public point()
		{ }

		public point(int _x, int _y)
		{
			x = _x;
			y = _y;
		}
	}
}
