/*
 * Maps a member's color enum to an Android color from the app's resources, choosing the pastel or
 * the neon resource by the static currentColorType. BoardView uses the result to paint shapes, and
 * ALClass uses its RGB channels to score color difference. Switching the palette therefore changes
 * both the look of the board and the scores.
 */
using System.Runtime;

using Android.Graphics;
using Android.Content.Res;

namespace AttractionAL
{
	public class Theme
	{
		/// <summary>
		/// Values 0..9 are the colors that newCellMember draws at random; none marks blank cells.
		/// </summary>
		public enum memberColors
		{
			Red = 0,
			Green = 1,
			Blue = 2,
			Yellow = 3,
			Pink = 4,
			Purple = 5,
			Aqua = 6,
			Orange = 7,
			Violet = 8,
			Maroon = 9,
			none = 10
		}

		public enum colorType
		{
			pastel = 0,
			neon = 1
		}

		/// <summary>
		/// Static, so the choice applies to every later getRGB call; it starts as pastel.
		/// </summary>
		public static colorType currentColorType = colorType.pastel;

		public static Android.Graphics.Color getRGB(memberColors colors)
		{
			Android.Graphics.Color retColor;
			// Reads resources through BoardClass.mainContext, so MainActivity.OnCreate must have
			// run first.
			Android.Content.Res.Resources thisResources = BoardClass.mainContext.Resources;

			// Each case picks one of two resource ids by palette and reads it with GetColor.
			switch (colors)
			{
				case memberColors.Red:
					if (currentColorType == colorType.pastel)
					{
						retColor = thisResources.GetColor(Resource.Color.red);
					}
					else
					{
						retColor = thisResources.GetColor(Resource.Color.neon_red);
					}
					break;
				case memberColors.Green:
					if (currentColorType == colorType.pastel)
					{
						retColor = thisResources.GetColor(Resource.Color.green);
					}
					else
					{
						retColor = thisResources.GetColor(Resource.Color.neon_green);
					}
					break;
				case memberColors.Blue:
					if (currentColorType == colorType.pastel)
					{
						retColor = thisResources.GetColor(Resource.Color.blue);
					}
					else
					{
						retColor = thisResources.GetColor(Resource.Color.neon_blue);
					}
					break;
				case memberColors.Purple:
					if (currentColorType == colorType.pastel)
					{
						retColor = thisResources.GetColor(Resource.Color.purple);
					}
					else
					{
						retColor = thisResources.GetColor(Resource.Color.neon_purple);
					}
					break;
				// Neon orange uses the neon_carrot resource; aqua and violet below likewise map to
				// neon_turquoise and light_wisteria.
				case memberColors.Orange:
					if (currentColorType == colorType.pastel)
					{
						retColor = thisResources.GetColor(Resource.Color.orange);
					}
					else
					{
						retColor = thisResources.GetColor(Resource.Color.neon_carrot);
					}
					break;
				case memberColors.Yellow:
					if (currentColorType == colorType.pastel)
					{
						retColor = thisResources.GetColor(Resource.Color.yellow);
					}
					else
					{
						retColor = thisResources.GetColor(Resource.Color.neon_yellow);
					}
					break;
				case memberColors.Maroon:
					if (currentColorType == colorType.pastel)
					{
						retColor = thisResources.GetColor(Resource.Color.maroon);
					}
					else
					{
						retColor = thisResources.GetColor(Resource.Color.neon_maroon);
					}
					break;
				case memberColors.Pink:
					if (currentColorType == colorType.pastel)
					{
						retColor = thisResources.GetColor(Resource.Color.pink);
					}
					else
					{
						retColor = thisResources.GetColor(Resource.Color.neon_pink);
					}
					break;
				case memberColors.Aqua:
					if (currentColorType == colorType.pastel)
					{
						retColor = thisResources.GetColor(Resource.Color.aqua);
					}
					else
					{
						retColor = thisResources.GetColor(Resource.Color.neon_turquoise);
					}
					break;
				case memberColors.Violet:
					if (currentColorType == colorType.pastel)
					{
						retColor = thisResources.GetColor(Resource.Color.violet);
					}
					else
					{
						retColor = thisResources.GetColor(Resource.Color.light_wisteria);
					}
					break;
				// none and any value outside the enum, such as the 255 of cellMember(true), come
				// back black.
				default:
					retColor = Color.Black;
					break;
			}
			return retColor;
		}//end of getRGB
	}
}
