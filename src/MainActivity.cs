/*
 * Main screen: sets up the shared board and logic objects, runs the logic on a worker thread, and
 * reflects its state in the buttons and the chronometer. OnCreate stores this activity in
 * BoardClass and ALClass, and ALClass later casts it back to call chronToggle, updateRunning,
 * updateStopped and redraw. Those public wrappers are called from the worker thread and hand their
 * work to the UI thread through RunOnUiThread, each under its own lock. The private underscored
 * methods make the actual view changes.
 */
using System;
using System.Linq;
using System.Runtime;
using System.Threading;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Android.Graphics;
using Android.Util;

using AttractionAL.Services;

namespace AttractionAL
{
	[Activity(Label = "Attraction AL", MainLauncher = true, Icon = "@drawable/ic_menu_computerchip", Theme = "@style/CustomStyle")]
	public class MainActivity : Activity
	{
		private object thisRefreshLock = new object();
		private object thisUpdateRunningLock = new object();
		private object thisUpdateStoppedLock = new object();
		private object thisChronLock = new object();

		Thread _ALThread;
		ComponentName _bgAudioService;
		/// <summary>
		/// Flipped by every _chronToggle, so the two calls in mainLoop, one at the start and one at
		/// the end, start and then stop the timer.
		/// </summary>
		private bool isChronometerRunning = false;

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			//ActionBar manipulations
			ActionBar.SetDisplayShowHomeEnabled(false);
			ActionBar.SetDisplayShowTitleEnabled(false);
			ActionBar.SetCustomView(Resource.Layout.action_bar);
			ActionBar.SetDisplayShowCustomEnabled(true);

			// Set our view from the "main" layout resource
			SetContentView(Resource.Layout.Main);

			//Instantiate Board and AttractionLogic
			BoardClass.mainContext = this;
			// The view, the logic object and both contexts are stored statically here;
			// Theme.getRGB and every ALClass callback depend on them being set.
			BoardClass.currentBoardView = FindViewById<BoardView>(Resource.Id.board_canvas);
			ALClass mainAL = new ALClass();
			ALClass.mainContext = this;
			BoardClass.mainAL = mainAL;
			//Generate a grid for Main Activity
			BoardClass.buildGrid(BoardClass.gridSize);


			FindViewById<ImageView>(Resource.Id.settingsIcon).Click += (e, i) => btnShowAbout();
			FindViewById<Button>(Resource.Id.btnStartStop).Click += (e, i) => btnStartStop_method();
			FindViewById<Button>(Resource.Id.btnReStart).Click += (e, i) => btnRestart_method();
			
			// Starts a background audio service when the screen is created.
			Intent _bgAudio = new Intent(this, typeof(BackgroundAudioSecond));
			_bgAudioService = StartService(_bgAudio);
		}

		protected void btnShowAbout()
		{
			this.StartActivity(typeof(About_Screen));
		}

		/// <summary>
		/// While a run is active, a tap only asks it to stop; the worker clears the flag itself
		/// once it exits. A tap while the old thread is still finishing does nothing but invalidate
		/// the board.
		/// </summary>
		protected void btnStartStop_method()
		{
			if (BoardClass.mainAL.isActive())
			{
				FindViewById<Button>(Resource.Id.btnStartStop).SetText(Resource.String.btnStopping);
				BoardClass.mainAL.setActive(false);
			}
			else if (_ALThread == null || !_ALThread.IsAlive)
			{
				chronReset();
				// A new thread per start, once a prior run has finished; it is marked active here,
				// before it starts, so a stop tapped at once is not lost.
				_ALThread = new Thread(new ThreadStart(BoardClass.mainAL.mainLoop));
				BoardClass.mainAL.setActive(true);
				_ALThread.Start();
			}
			FindViewById<BoardView>(Resource.Id.board_canvas).Invalidate();
		}

		/// <summary>
		/// Regenerates the board only when the logic reports itself inactive.
		/// </summary>
		protected void btnRestart_method()
		{
			if (!BoardClass.mainAL.isActive())
			{
				BoardClass.buildGrid(BoardClass.gridSize);
				FindViewById<BoardView>(Resource.Id.board_canvas).Invalidate();
			}
		}

		private void _redraw()
		{
			FindViewById<BoardView>(Resource.Id.board_canvas).Invalidate();
		}

		private void _updateStopped()
		{
			FindViewById<Button>(Resource.Id.btnReStart).Enabled = true;
			FindViewById<Button>(Resource.Id.btnStartStop).SetText(Resource.String.btnGo);
		}

		private void _updateRunning()
		{
			FindViewById<Button>(Resource.Id.btnReStart).Enabled = false;
			FindViewById<Button>(Resource.Id.btnStartStop).SetText(Resource.String.btnStop);
		}

		private void _chronToggle()
		{
			Chronometer cTimer = FindViewById<Chronometer>(Resource.Id.chronometer1);
			if (isChronometerRunning)
			{
				isChronometerRunning = false;
				cTimer.Stop();
			}
			else
			{
				isChronometerRunning = true;
				cTimer.Start();
			}
		}

		private void _chronReset()
		{
			// Setting the base to the current elapsed time makes the chronometer read zero again.
			FindViewById<Chronometer>(Resource.Id.chronometer1).Base = SystemClock.ElapsedRealtime();
		}

		/// <summary>
		/// Swaps two cells and redraws, with the whole step posted to the UI thread.
		/// </summary>
		public void uiSwapMembers(point MemberPointA, point MemberPointB)
		{
			//For Mainthread update only
			base.RunOnUiThread(() =>
			{
				cellMember tMemberA = BoardClass.getGridMember(MemberPointA);
				cellMember tMemberB = BoardClass.getGridMember(MemberPointB);

				BoardClass.setGridMember(MemberPointB, tMemberA);
				BoardClass.setGridMember(MemberPointA, tMemberB);

				this._redraw();
			});
		}

		public void chronToggle()
		{
			lock (thisChronLock)
			{
				base.RunOnUiThread(_chronToggle);
			}
		}

		public void chronReset()
		{
			lock (thisChronLock)
			{
				base.RunOnUiThread(_chronReset);
			}
		}

		public void redraw()
		{
			lock (thisRefreshLock)
			{
				base.RunOnUiThread(_redraw);
			}
		}

		public void updateRunning()
		{
			lock (thisUpdateRunningLock)
			{
				base.RunOnUiThread(_updateRunning);
			}
		}

		public void updateStopped()
		{
			lock (thisUpdateStoppedLock)
			{
				base.RunOnUiThread(_updateStopped);
			}
		}

	}//end of Class
}//end of NameSpace
