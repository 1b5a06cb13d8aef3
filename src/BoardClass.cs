/*
 * Holds the static board that every other class reads: a square grid of cellMember references,
 * plus the shared context, logic object and view. buildGrid fills the grid with random members
 * through newCellMember. setGridMember and buildGrid each take their own lock.
 */
using System;
using System.Runtime;

using Android.Content;
using Android.Views;
using Android.Graphics;
using Android.Util;

namespace AttractionAL
{
	static class BoardClass
	{
		public static Random randomSeed = new Random((int)DateTime.Now.ToBinary());
		public static int gridSize = 20;
		private static object thisGridMemberLock = new object();
		private static object thisGridRebuildLock = new object();

		/// <summary>
		/// Sized from gridSize at startup; buildGrid replaces the array at whatever size it is
		/// given.
		/// </summary>
		public static cellMember[,] maingrid = new cellMember[gridSize, gridSize];
		public static bool[,] gridActivity = new bool[gridSize, gridSize];
		public static Context mainContext;
		public static ALClass mainAL;
		public static BoardView currentBoardView;

		public static cellMember getGridMember(point MemberPoint)
		{
			return BoardClass.maingrid[MemberPoint.x, MemberPoint.y];
		}

		public static cellMember getGridMember(int x, int y)
		{
			return BoardClass.maingrid[x, y];
		}

		public static bool isBlank(int x, int y)
		{
			return BoardClass.maingrid[x, y].designation == '\0';
		}

		public static void setGridMember(point MemberPoint, cellMember newMember)
		{
			lock (thisGridMemberLock)
			{
				BoardClass.maingrid[MemberPoint.x, MemberPoint.y] = newMember;
			}
		}

		public static void buildGrid(int gridSize)
		{
			lock (thisGridRebuildLock)
			{
				BoardClass.maingrid = new cellMember[gridSize, gridSize];
				for (int j = 0; j < gridSize; j++)
				{
					for (int k = 0; k < gridSize; k++)
					{
						BoardClass.maingrid[j, k] = newCellMember();
					}
				}
			}
		}

		public static cellMember newCellMember()
		{
			int tmpShape = 0;
			Theme.memberColors tmpColor = Theme.memberColors.none;

			char tmpDesignation = '\0';

			tmpShape = BoardClass.randomSeed.Next(0, 6);
			// Shape 0 leaves a blank cell with designation '\0' and color none, which happens for
			// about one cell in six. Every other cell gets a random letter and one of the colors
			// 0..9.
			if (tmpShape != 0)	//null
			{
				// Next's upper bound is exclusive, so 91 and 123 let letters run A..Z and a..z.
				tmpDesignation = (char)(BoardClass.randomSeed.Next(2) == 1 ? BoardClass.randomSeed.Next(65, 91) : BoardClass.randomSeed.Next(97, 123));
				tmpColor = (Theme.memberColors)BoardClass.randomSeed.Next(0, 10);
			}

			return new cellMember((shapes)tmpShape, tmpDesignation, tmpColor);
		}

	}
}
