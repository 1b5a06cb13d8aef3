/*
 * Moves members around the shared static board so that each drifts toward a similar member or away
 * from a dissimilar one. Similarity is scored by EvaluatePosition as color, shape and letter
 * differences, weighted through values.getValuation, where a lower score means more alike.
 * mainLoop runs on a worker thread, and each attractionLoop pass visits every non-blank cell. For
 * each one it picks a target in sight with FindObjective, ranks the adjacent steps toward or away
 * from that target with getDesirableMoves, and swaps with the first neighbor that requestTrade
 * accepts. The volatile _continue flag, set through setActive, lets the UI thread stop a run; it
 * is checked between passes, and progress reaches the screen through the MainActivity held in
 * mainContext.
 */
using Android.Views;
using Android.Graphics;
using Android.Content;
using System;
using System.Collections;
using System.Collections.Generic;

namespace AttractionAL
{
	class ALClass
	{

		/// <summary>
		/// Guards writes to _continue in setActive; reads go straight to the volatile field.
		/// </summary>
		private object thisContinueLock = new object();
		/// <summary>
		/// Set by MainActivity.OnCreate and cast back to MainActivity for every UI callback, so it
		/// must be set before mainLoop or swapMembers runs.
		/// </summary>
		public static Context mainContext;
		/// <summary>
		/// Half-width of the square that getViewRange searches: with 8, a cell sees up to 17 by 17
		/// cells, clipped at the board edges.
		/// </summary>
		public int sightrange = 8;
		/// <summary>
		/// Volatile so the worker thread's mainLoop sees a stop requested from the UI thread
		/// without taking a lock.
		/// </summary>
		private volatile bool _continue;

		/// <summary>
		/// Inclusive pair of corners for a search window; getViewRange fills both corners already
		/// clipped to the board.
		/// </summary>
		public class viewRange
		{
			public point TopLeft = new point();
			public point BottomRight = new point();
            public viewRange()
            { }
		}

		/// <summary>
		/// Clamps each coordinate into 0..gridSize-1 by changing the passed point itself and
		/// returning that same object, so callers pass a fresh point. With gridSize 20, (-3, 25)
		/// becomes (0, 19).
		/// </summary>
		public point chkRangePoint(point checkPoint)
		{
			if (checkPoint.x < 0)
			{
				checkPoint.x = 0;
			}
			if (checkPoint.y < 0)
			{
				checkPoint.y = 0;
			}
			if (checkPoint.x > BoardClass.gridSize - 1)
			{
				checkPoint.x = BoardClass.gridSize - 1;
			}
			if (checkPoint.y > BoardClass.gridSize - 1)
			{
				checkPoint.y = BoardClass.gridSize - 1;
			}
			return checkPoint;
		}

		/// <summary>
		/// Scores how different the cell at (x, y) is from cMember and puts the result in
		/// proximity; a lower getValuation means more alike. Color difference sums the absolute gap
		/// of each RGB channel after scaling it to tenths, shape difference is the gap between enum
		/// values, and label difference compares letter positions.
		/// </summary>
		public MemberValuation EvaluatePosition(cellMember cMember, int x, int y)
		{
			MemberValuation tmpValue = new MemberValuation();

			cellMember evalMember;
			// Coordinates off the board are scored against a cellMember(true), whose fields set to
			// 255 give large differences.
			if (x >= 0 && x < BoardClass.gridSize && y >= 0 && y < BoardClass.gridSize)
			{
				evalMember = BoardClass.getGridMember(x, y);
			}
			else
			{
				evalMember = new cellMember(true);
			}

			// A blank target leaves every proximity field at zero, so an empty cell scores 0, the
			// lowest possible value.
			if (evalMember.designation != '\0')
			{
				int pLabel;
				int pTmp;
				int pColor = 0;

				// Example: channel values 200 and 130 scale to 20 and 13, a gap of 7. Each channel
				// gap is at most 26, so the three summed give at most 78.
				int tmpR = Math.Abs(((int)Math.Round(Theme.getRGB(cMember.color).R / 10.0)) - ((int)Math.Round(Theme.getRGB(evalMember.color).R / 10.0)));
				int tmpG = Math.Abs(((int)Math.Round(Theme.getRGB(cMember.color).G / 10.0)) - ((int)Math.Round(Theme.getRGB(evalMember.color).G / 10.0)));
				int tmpB = Math.Abs(((int)Math.Round(Theme.getRGB(cMember.color).B / 10.0)) - ((int)Math.Round(Theme.getRGB(evalMember.color).B / 10.0)));
				pColor = tmpR + tmpG + tmpB;

				tmpValue.proximity.color = pColor;
				tmpValue.proximity.shape = Math.Abs((int)cMember.shape - (int)evalMember.shape);

				// Lowercase letters map to 1..26 ('c' gives 99-96=3). An uppercase code minus 96
				// is not positive, so it falls through to minus 65 and maps to 0..25 ('C' gives
				// 2). The upper and lower forms of a letter therefore land one apart.
				pTmp = (int)cMember.designation - 96;//"up-chart"
				if (pTmp > 0)
				{
					pLabel = pTmp;
				}
				else
				{
					pLabel = (int)cMember.designation - 65;//"down-chart"
				}
				pTmp = (int)evalMember.designation - 96;//"up-chart"
				if (pTmp > 0)
				{
					tmpValue.proximity.label = pLabel - pTmp;
				}
				else//"down-chart"
				{
					tmpValue.proximity.label = pLabel - ((int)evalMember.designation - 65);
				}
				if (tmpValue.proximity.label > 26) { System.Console.WriteLine("What?"); }
				// Only the size of the gap counts: 'c' against 'f' gives 3 in either order.
				tmpValue.proximity.label = Math.Abs(tmpValue.proximity.label);
			}

			return tmpValue;
		}

		/// <summary>
		/// Scores a single member on its own and puts the result in fullvalue instead of proximity.
		/// It uses the summed scaled channels, the raw shape value, and the letter position from
		/// the same mapping as the two-cell overload.
		/// </summary>
		public MemberValuation EvaluatePosition(cellMember cMember)
		{
			MemberValuation tmpValue = new MemberValuation();

			int Label;
			int tmp;
			int Color = 0;

			//Color
			int tmpR = Math.Abs((int)Math.Round(Theme.getRGB(cMember.color).R/10.0));
			int tmpG = Math.Abs((int)Math.Round(Theme.getRGB(cMember.color).G/10.0));
			int tmpB = Math.Abs((int)Math.Round(Theme.getRGB(cMember.color).B/10.0));
			Color = tmpR + tmpG + tmpB;

			//Color
			tmpValue.fullvalue.color = Color;
			tmpValue.fullvalue.shape = (int)cMember.shape;

			//Label
			tmp = (int)cMember.designation - 96;//"up-chart"
			if (tmp > 0)
			{
				Label = tmp;
			}
			else
			{
				Label = (int)cMember.designation - 65;//"down-chart"
            }

			tmpValue.fullvalue.label = Label;

			return tmpValue;
		}

		/// <summary>
		/// Sums the proximity valuation of evalMember against the up to eight cells around (x, y),
		/// clipped at the edges, so a corner cell sees three. The optional (thisX, thisY) names the
		/// one cell to skip and defaults to (x, y) itself. A blank evalMember scores 0, and blank
		/// neighbors add 0.
		/// </summary>
		public int EvaluateArea(cellMember evalMember, int x, int y, int thisX = -1, int thisY = -1)
		{
			int ttlvalue = 0;

			if (thisX == -1)
			{
				thisX = x;
			}
			if (thisY == -1)
			{
				thisY = y;
			}
			if (evalMember.designation != '\0')
			{
				int j, k;
				point limitLow = chkRangePoint(new point(x - 1, y - 1));
				point limitHigh = chkRangePoint(new point(x + 1, y + 1));
				for (k = limitLow.x; k <= limitHigh.x; k++)
				{
					for (j = limitLow.y; j <= limitHigh.y; j++)
					{
						if ((j != thisY) || (k != thisX))
						{
							ttlvalue = ttlvalue + EvaluatePosition(evalMember, k, j).proximity.getValuation();
						}
					}
				}
			}

			return ttlvalue;
		}

		public int EvaluateArea(point evalPos)
		{
			cellMember evalMember = BoardClass.getGridMember(evalPos);
			return EvaluateArea(evalMember, evalPos.x, evalPos.y);
		}

		/// <summary>
		/// Example with sightrange 8 at (3, 15) on a 20 grid: the corners (-5, 7) and (11, 23)
		/// clamp to (0, 7) and (11, 19).
		/// </summary>
		public viewRange getViewRange(int x, int y)
		{
			point tmpPointA = new point();
			point tmpPointB = new point();
			viewRange tmpView = new viewRange();

			tmpPointA.x = x - sightrange;
			tmpPointA.y = y - sightrange;
			tmpView.TopLeft = chkRangePoint(tmpPointA);

			tmpPointB.x = x + sightrange;
			tmpPointB.y = y + sightrange;
			tmpView.BottomRight = chkRangePoint(tmpPointB);

			return tmpView;
		}


        //Search View Quadrant for the next possible, for now...  best point
		public point FindObjective(int cX, int cY, int sX, int sY, bool isHorror = false)
		{
			point FoundPoint = new point();
			int j;
			int k;
			MemberValuation FoundValue = new MemberValuation();
			MemberValuation compareValue = new MemberValuation();
			cellMember centerMember = BoardClass.getGridMember(cX, cY);
			viewRange LimitArea = getViewRange(cX, cY);

			// Without isHorror the search seeks a minimum, so it starts from 255 in each field, a
			// valuation of 255 + 510 + 765 = 1530. With isHorror it seeks a maximum, starting from
			// the default zeros.
			if (!isHorror)
			{
				FoundValue.proximity.color = 255;
				FoundValue.proximity.label = 255;
				FoundValue.proximity.shape = 255;
			}

			for (j = LimitArea.TopLeft.x; j <= LimitArea.BottomRight.x; j++)
			{
				for (k = LimitArea.TopLeft.y; k <= LimitArea.BottomRight.y; k++)
				{
					if ((j != cX) || (k != cY))//Do not test self
					{
						if (!BoardClass.isBlank(j, k))//Do not test null position
						{
							compareValue = this.EvaluatePosition(centerMember, j, k);
							if (isHorror)
							{
								if (FoundValue.proximity.getValuation() < compareValue.proximity.getValuation())
								{
									FoundValue = compareValue;
									FoundPoint.x = j;
									FoundPoint.y = k;
								}
							}
							else
							{
								if (FoundValue.proximity.getValuation() > compareValue.proximity.getValuation())
								{
									FoundValue = compareValue;
									FoundPoint.x = j;
									FoundPoint.y = k;
								}
							}
						}
					}
				}//y
			}//x
			return FoundPoint;
		}

		public bool isOnTheBoard(point chkPoint)
		{
			bool ret = false;

			try
			{
				if ((chkPoint != null) &&
					(chkPoint.x > -1) &&
					(chkPoint.x < BoardClass.gridSize) &&
					(chkPoint.y > -1) &&
					(chkPoint.y < BoardClass.gridSize))
				{
					ret = true;
				}
			}
			catch (Exception) { }

			return ret;
		}

		/// <summary>
		/// Collects the on-board neighbor cells that step toward Objective, or away from it when
		/// isHorror is set. It then orders them by how similar their occupants are to the current
		/// member, lowest valuation first. An empty array comes back for a blank current cell or an
		/// off-board Objective.
		/// </summary>
		public point[] getDesirableMoves(point Objective, int x, int y, bool isHorror = false)
		{//returns list with most desirable moves first
			point[] retPoints = new point[0];
			int[] retValues;
			int xSlope = 0;
			int ySlope = 0;
			int memberAmt = 0;
			int i = 0;
			int j = 0;
			ArrayList pXYList = new ArrayList();
			ArrayList l;
			cellMember currentMember = BoardClass.getGridMember(x, y);

			if ((this.isOnTheBoard(Objective)) && (currentMember.designation != '\0'))
			{
				// Each slope is -1, 0 or +1 per axis, and isHorror flips the sign to step away.
				// Example at (5, 5) with Objective (8, 3): xSlope 1 and ySlope -1 give east, north
				// and northeast.
				if (Objective.x < x)
				{
					if (isHorror) { xSlope = 1; }
					else { xSlope = -1; }
				}
				if (Objective.x > x) 
				{ 
					if (isHorror) { xSlope = -1; }
					else { xSlope = 1; }
				}
				if (Objective.y < y) 
				{ 
					if (isHorror) { ySlope = 1; }
					else { ySlope = -1; }
				}
				if (Objective.y > y) 
				{ 
					if (isHorror) { ySlope = -1; }
					else { ySlope = 1; }
				}
				if (xSlope < 0) { this.safeAdd(pXYList, new point(x - 1, y)); }//west
				else if (xSlope > 0) { this.safeAdd(pXYList, new point(x + 1, y)); }//east
				if (ySlope < 0) { this.safeAdd(pXYList, new point(x, y - 1)); }//north
				else if (ySlope > 0) { this.safeAdd(pXYList, new point(x, y + 1)); }//south
				// The diagonals test with <= and >=, so a slope of 0 on one axis allows both
				// diagonals on the other axis's side: Objective (5, 2) seen from (5, 5) yields
				// north, northwest and northeast.
				if ((xSlope <= 0) && (ySlope <= 0)) { this.safeAdd(pXYList, new point(x - 1, y - 1)); } //northwest
				if ((xSlope >= 0) && (ySlope >= 0)) { this.safeAdd(pXYList, new point(x + 1, y + 1)); } //southeast
				if ((xSlope <= 0) && (ySlope >= 0)) { this.safeAdd(pXYList, new point(x - 1, y + 1)); }//southwest
				if ((xSlope >= 0) && (ySlope <= 0)) { this.safeAdd(pXYList, new point(x + 1, y - 1)); }//northeast

				memberAmt = pXYList.Count;
				retValues = new int[memberAmt];
				retPoints = new point[memberAmt];

				j = 0;
				foreach(point tmpPoint in pXYList)
				{
					// When a candidate is the Objective itself, the member is already adjacent to
					// it. retValues is dropped and retPoints is returned full of nulls, which
					// tryMoveLoop skips, so the member stays put.
					if ((tmpPoint.x == Objective.x) && (tmpPoint.y == Objective.y))
					{
						retValues = null;
						break;
					}
					retValues[j] = EvaluatePosition(currentMember, tmpPoint.x, tmpPoint.y).proximity.getValuation();
					j++;
				}
				if (retValues != null)
				{
					// l holds indexes into pXYList in ascending order of valuation, so retPoints
					// comes out in that same order.
					l = sortByValue(retValues);
					for (i = 0; i < memberAmt; i++)
					{
						retPoints[i] = (point)pXYList[(int)l[i]];
					}
				}
			}
			return retPoints;
		}

		/// <summary>
		/// Adds newPoint only when both of its coordinates lie in 0..gridSize-1.
		/// </summary>
		public void safeAdd(ArrayList pList, point newPoint)
		{
			if ((newPoint.x >= 0) && (newPoint.x < BoardClass.gridSize) &&
				(newPoint.y >= 0) && (newPoint.y < BoardClass.gridSize))
			{
				pList.Add(newPoint);
			}
		}

		/// <summary>
		/// Bucket sort that returns the indexes of values in ascending order of value; equal values
		/// keep their input order. Example: [7, 3, 7] gives [1, 0, 2]. Each value must lie in
		/// 0..MaxValue-1 to index valueIndex.
		/// </summary>
		public ArrayList sortByValue(int[] values, int MaxValue=200)
		{
			ArrayList retIndex = new ArrayList();
			int tmpindex = 0;
			ArrayList[] valueIndex = new ArrayList[MaxValue];
			for (tmpindex = 0; tmpindex < values.Length; tmpindex++)
			{
				if (valueIndex[values[tmpindex]] == null)
				{
					valueIndex[values[tmpindex]] = new ArrayList();
				}
				valueIndex[values[tmpindex]].Add(tmpindex);
			}
			for (tmpindex = 0; tmpindex < MaxValue; tmpindex++)
			{
				if (valueIndex[tmpindex] != null)
				{
					retIndex.AddRange(valueIndex[tmpindex]);
				}
			}
			return retIndex;
		}


		/// <summary>
		/// Judges a swap only from the side of the member at LocationB. It compares that member's
		/// area score where it stands with its score if moved to (mX, mY), leaving LocationB's cell
		/// out of the new neighborhood. The trade is accepted when the new score is not higher, for
		/// example 35 against 40, or a tie.
		/// </summary>
		public bool requestTrade(int mX, int mY, point LocationB)
		{
			int LocationBArea;
			int LocationAArea;
			cellMember tMemberB = BoardClass.getGridMember(LocationB);

			LocationBArea = this.EvaluateArea(tMemberB, LocationB.x, LocationB.y);
			LocationAArea = this.EvaluateArea(tMemberB, mX, mY, LocationB.x, LocationB.y);
			if (LocationAArea > LocationBArea) { return false; }//Doing nothing...  Staying in place in not good here...

			return true;
		}

		/// <summary>
		/// Returns the first non-null move, in the given order, that requestTrade accepts, or null
		/// when none does or the array is empty.
		/// </summary>
		protected point tryMoveLoop(point[] pMoves, int x, int y)

		{
			point retPoint = null;
			for (int indexArr = 0; indexArr < pMoves.Length; indexArr++)
			{
				if ((pMoves[indexArr] != null) && (requestTrade(x, y, pMoves[indexArr])))
				{
					retPoint = pMoves[indexArr];
					break;
				}
			}
			return retPoint;
		}

		/// <summary>
		/// One pass over every cell, with x in the outer loop and y in the inner one; a member
		/// swapped earlier in the pass can be visited again at its new spot. Returns true when at
		/// least one swap happened.
		/// </summary>
		protected bool attractionLoop(bool isHorror = false)
		{
			bool go = false;
			for (int x = 0; x < BoardClass.gridSize; x++)
			{
				for (int y = 0; y < BoardClass.gridSize; y++)
				{
					if (!BoardClass.isBlank(x, y))
					{
						point Objective = this.FindObjective(x, y, x, y, isHorror);
						point[] tmpPoints = this.getDesirableMoves(Objective, x, y, isHorror);
						point newMove = tryMoveLoop(tmpPoints, x, y);

						if (newMove != null)
						{
							swapMembers(newMove, new point(x, y));
							go = true;
						}
					}
				}
			}
			return go;
		}

		/// <summary>
		/// Runs on the worker thread that MainActivity starts. Each round does an attraction pass,
		/// checks for a stop, then does a horror pass. Rounds repeat while the run is still active
		/// and at least one pass swapped something. Afterward the chronometer is toggled back, the
		/// flag cleared and the buttons reset, including when a pass threw.
		/// </summary>
		public void mainLoop()
		{
			int alTries = 0;
			((MainActivity)mainContext).chronToggle();
			((MainActivity)mainContext).updateRunning();
			try
			{
				do
				{
					alTries = 0;
					if (attractionLoop(false)) { alTries++; }
					if (_continue == false) { break; }
					if (attractionLoop(true)) { alTries++; }
				} while ((_continue) && (alTries > 0));
			}
			catch (Exception e)
			{
				Console.Write("What? " + e.Message);
			}
			((MainActivity)mainContext).chronToggle();
			setActive(false); 
			((MainActivity)mainContext).updateStopped();
		}

        public bool isActive()
		{
			return this._continue;
		}

		public void setActive(bool Value)
		{
			lock (thisContinueLock)
			{
				this._continue = Value;
			}
		}

		/// <summary>
		/// Swaps the two grid references and posts a redraw to the UI thread after every swap.
		/// </summary>
		public void swapMembers(point MemberPointA, point MemberPointB)
		{
			cellMember newMemberA = BoardClass.getGridMember(MemberPointA);
			cellMember newMemberB = BoardClass.getGridMember(MemberPointB);

			BoardClass.setGridMember(MemberPointB, newMemberA);
			BoardClass.setGridMember(MemberPointA, newMemberB);

			((MainActivity)mainContext).redraw();
		}



	}//end of class

}//end of namespace AttractionAL
