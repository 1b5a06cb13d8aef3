/*
 * Tests the rules the jobs rest on one at a time: scoring, the area sum, the search for an
 * objective, move candidates, trades, sorting and palette colours. They call ALClass, BoardClass
 * and Theme directly, on boards that SetBoard lays out tile by tile. Each test first launches the
 * app, and uses that activity's resources as the expected colours. JobTests uses SetBoard as well,
 * to put a known tile under the board drawing.
 */
using System.Linq;
using Android.App;
using Xunit;
using static AttractionAL.Theme.memberColors;

namespace AttractionAL.Tests
{
	/// <summary>
	/// The rules the jobs rest on, on boards that the tests set up.
	/// </summary>
	public class RuleTests
	{
		readonly Activity main = Device.Launch(typeof(MainActivity).Assembly);
		readonly ALClass al = new ALClass();

		/// <summary>A blank 20×20 board holding just the given tiles.</summary>
		internal static void SetBoard(params (int x, int y, cellMember tile)[] tiles)
		{
			// A new array replaces the static board, so no earlier test's tiles remain.
			BoardClass.maingrid = new cellMember[20, 20];
			for (int x = 0; x < 20; x++)
			{
				for (int y = 0; y < 20; y++)
				{
					// A blank is shape none, letter '\0' and colour none, the same three values
					// the first test expects from newCellMember for a blank.
					BoardClass.maingrid[x, y] = new cellMember(shapes.none, '\0', none);
				}
			}
			foreach ((int x, int y, cellMember tile) in tiles)
			{
				// Tiles are placed in the order given, so a later tile at the same cell overwrites
				// an earlier one.
				BoardClass.maingrid[x, y] = tile;
			}
		}

		/// <summary>
		/// With no colour or shape given, the tile is a red square.
		/// </summary>
		static cellMember Tile(char letter, Theme.memberColors color = Red, shapes shape = shapes.Square) => new cellMember(shape, letter, color);

		static (int, int) Point(point p) => (p.x, p.y);
		static (int, int)[] Points(params point[] points) => points.Select(Point).ToArray();

		[Fact]
		public void NewCellMemberDrawsEveryLetterAndLeavesBlanksEmpty()
		{
			// With 10000 draws, each of the 52 letters is expected to turn up at least once among
			// the tiles that are not blank.
			cellMember[] members = Enumerable.Range(0, 10000).Select(_ => BoardClass.newCellMember()).ToArray();
			Assert.All(members.Where(m => m.shape == shapes.none), m => Assert.Equal(('\0', none), (m.designation, m.color)));
			// Colour indices 0 to 9 cover the ten colours whose palettes
			// GetRGBReadsEachPalettesOwnColours checks.
			Assert.All(members.Where(m => m.shape != shapes.none), m => Assert.InRange((int)m.color, 0, 9));
			string letters = new string(members.Where(m => m.shape != shapes.none).Select(m => m.designation).Distinct().OrderBy(c => c).ToArray());
			Assert.Equal("ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz", letters);
		}

		[Fact]
		public void EvaluatePositionScoresColourShapeAndLabel()
		{
			SetBoard((1, 0, Tile('c', Blue, shapes.Circle)), (2, 0, Tile('a')), (3, 0, Tile('z')));
			// Pastel red #FF6961 and blue #779ECB in tens: (26,10,10) and (12,16,20).
			values unlike = al.EvaluatePosition(Tile('a'), 1, 0).proximity;
			// The tile is compared with the one at (1,0). Colour: |26-12|+|10-16|+|10-20| =
			// 14+6+10 = 30. Label: 'a' against 'c' gives 2.
			Assert.Equal((30, 4, 2), (unlike.color, unlike.shape, unlike.label));
			// The valuation weighs the label by 2 and the shape by 3: 30 + 4 + 12 = 46.
			Assert.Equal(30 + 2 * 2 + 4 * 3, unlike.getValuation());
			// Upper case runs 0..25 and lower case 1..26, so 'a' stands beside 'A'.
			Assert.Equal(1, al.EvaluatePosition(Tile('A'), 2, 0).proximity.label);
			// 'A' is 0 and 'z' is 26, so the label difference is 26.
			Assert.Equal(26, al.EvaluatePosition(Tile('A'), 3, 0).proximity.label);
			// A blank cell scores 0, while a cell off the board scores above 255.
			Assert.Equal(0, al.EvaluatePosition(Tile('a'), 4, 0).proximity.getValuation());
			Assert.True(al.EvaluatePosition(Tile('a'), -1, 0).proximity.getValuation() > 255);
		}

		[Fact]
		public void EvaluateAreaSumsTheTrimmedWindowLeavingOutItsCentre()
		{
			SetBoard((0, 0, Tile('A')), (1, 1, Tile('B')), (2, 2, Tile('Z')));
			// Around (0,0) the window is trimmed to (0,0)..(1,1), and the centre's 'A' is left
			// out. The blanks add 0, and 'B' against 'C' gives label 1 × 2 = 2; with the centre
			// included, 'A' would add 4 more.
			Assert.Equal(2, al.EvaluateArea(Tile('C'), 0, 0));
			Assert.Equal(4, al.EvaluateArea(Tile('C'), 1, 0, 1, 1));
			// A blank tile being placed scores 0.
			Assert.Equal(0, al.EvaluateArea(new cellMember(shapes.none, '\0', none), 1, 0));
		}

		[Fact]
		public void FindObjectiveTakesTheMostOrLeastAlikeTileInSight()
		{
			SetBoard((10, 10, Tile('A')), (12, 12, Tile('B')), (4, 4, Tile('z', Blue, shapes.Circle)), (19, 19, Tile('A')));
			// The view reaches 8 cells each way, clipped to the board, so from (10,10) it covers
			// 2..18. (19,19) is out of sight, and 'B' at (12,12), one label away, is the most
			// alike tile.
			Assert.Equal((12, 12), Point(al.FindObjective(10, 10, 10, 10)));
			// With true, the least alike tile in sight is taken: the blue circle 'z' at (4,4).
			Assert.Equal((4, 4), Point(al.FindObjective(10, 10, 10, 10, true)));
			ALClass.viewRange range = al.getViewRange(15, 18);
			// From (15,18): x runs 15-8=7 to 23, clipped to 19; y runs 18-8=10 to 26, clipped to
			// 19.
			Assert.Equal(new[] { (7, 10), (19, 19) }, Points(range.TopLeft, range.BottomRight));

			SetBoard((0, 0, Tile('A')));
			// With no other tile on the board, the result is (-1,-1).
			Assert.Equal((-1, -1), Point(al.FindObjective(0, 0, 0, 0)));
		}

		[Fact]
		public void DesirableMovesStepTowardsOrAwayBestFirst()
		{
			SetBoard((5, 5, Tile('A')), (6, 5, Tile('z', Blue, shapes.Circle)), (6, 4, Tile('B')));
			// The objective lies to the right, so the candidates toward it are in column 6, with y
			// from 4 to 6; the candidates away from it are in column 4.
			Assert.Equal(new[] { (6, 6), (6, 4), (6, 5) }, Points(al.getDesirableMoves(new point(8, 5), 5, 5)));
			Assert.Equal(new[] { (4, 5), (4, 4), (4, 6) }, Points(al.getDesirableMoves(new point(8, 5), 5, 5, true)));
			// An adjacent objective leaves every candidate empty, which tryMoveLoop passes over.
			Assert.All(al.getDesirableMoves(new point(6, 5), 5, 5), Assert.Null);
			// A default point gives no candidates at all, where an adjacent objective gives nulls.
			Assert.Empty(al.getDesirableMoves(new point(), 5, 5));
		}

		[Fact]
		public void TradeIsRefusedWhereTheOtherTileWouldBeWorseOff()
		{
			SetBoard((5, 5, Tile('A')), (6, 5, Tile('A')), (7, 5, Tile('z', Blue, shapes.Circle)));
			// Trading the tile at (6,5) with the one at (5,5) would put the latter beside the blue
			// circle at (7,5), so the trade is refused. With the circle moved to (4,5), the same
			// trade takes it away from the circle and is accepted.
			Assert.False(al.requestTrade(6, 5, new point(5, 5)));
			SetBoard((5, 5, Tile('A')), (6, 5, Tile('A')), (4, 5, Tile('z', Blue, shapes.Circle)));
			Assert.True(al.requestTrade(6, 5, new point(5, 5)));
		}

		[Fact]
		public void SortByValueIsAscendingAndKeepsEqualValuesInOrder()
		{
			// The result holds indices in order of value: 0 is at index 3 and 3 at index 1, then
			// both 5s, with index 0 before index 2 as in the input.
			Assert.Equal(new[] { 3, 1, 0, 2 }, al.sortByValue(new[] { 5, 3, 5, 0 }).Cast<int>());
		}

		[Fact]
		public void GetRGBReadsEachPalettesOwnColours()
		{
			var palettes = new (Theme.memberColors color, int pastel, int neon)[]
			{
				(Red, Resource.Color.red, Resource.Color.neon_red), (Green, Resource.Color.green, Resource.Color.neon_green),
				(Blue, Resource.Color.blue, Resource.Color.neon_blue), (Yellow, Resource.Color.yellow, Resource.Color.neon_yellow),
				(Pink, Resource.Color.pink, Resource.Color.neon_pink), (Purple, Resource.Color.purple, Resource.Color.neon_purple),
				(Aqua, Resource.Color.aqua, Resource.Color.neon_turquoise), (Orange, Resource.Color.orange, Resource.Color.neon_carrot),
				(Violet, Resource.Color.violet, Resource.Color.light_wisteria), (Maroon, Resource.Color.maroon, Resource.Color.neon_maroon),
			};
			// The palette is static, so the finally block restores pastel even if an assertion
			// fails.
			try
			{
				foreach ((Theme.memberColors color, int pastel, int neon) in palettes)
				{
					Theme.currentColorType = Theme.colorType.pastel;
					Assert.Equal(main.Resources.GetColor(pastel), Theme.getRGB(color));
					Theme.currentColorType = Theme.colorType.neon;
					Assert.Equal(main.Resources.GetColor(neon), Theme.getRGB(color));
				}
				// The loop ends in the neon palette, so colour none gives black there.
				Assert.Equal(Android.Graphics.Color.Black, Theme.getRGB(none));
			}
			finally
			{
				Theme.currentColorType = Theme.colorType.pastel;
			}
		}
	}
}
