/*
 * Drives the app as the device would: each xUnit test gets a new instance, so the field below
 * launches MainActivity afresh, and then the test taps views by id, pumps the UI thread's queue
 * and checks the screen, the board, the worker thread and the music service. The test thread is
 * the UI thread, so a tap's click handler runs at once, while work posted from other threads runs
 * only when PumpUntil calls Device.Pump. Dispose ends any run a test left going.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.OS;
using Android.Widget;
using AttractionAL.Services;
using Xunit;

// The app's state is static (BoardClass), so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AttractionAL.Tests
{
	/// <summary>
	/// One test a job, through MainActivity as the device launches it.
	/// </summary>
	public class JobTests : IDisposable
	{
		/// <summary>
		/// Launch clears the queue, the back stack and the services, and makes the calling test
		/// thread the UI thread, so no test sees another test's activities.
		/// </summary>
		readonly MainActivity main = (MainActivity)Device.Launch(typeof(MainActivity).Assembly);

		Button StartStop => main.FindViewById<Button>(Resource.Id.btnStartStop);
		Button ReStart => main.FindViewById<Button>(Resource.Id.btnReStart);

		/// <summary>Pumps the UI thread until the condition holds, for ten seconds at most.</summary>
		static bool PumpUntil(Func<bool> condition)
		{
			// The sleep sits in the loop's step, so it runs only after a try that failed; a
			// condition that already holds returns after one pump, with no wait.
			for (int tries = 0; tries < 1000; tries++, Thread.Sleep(10))
			{
				Device.Pump();
				if (condition())
				{
					return true;
				}
			}
			return false;
		}

		// Leaves no worker running into the next test, even when this one failed.
		public void Dispose()
		{
			// The flag is cleared before the join; where no run was started, _ALThread is null and
			// the ?. skips the join.
			BoardClass.mainAL.setActive(false);
			((Thread)typeof(MainActivity).GetField("_ALThread", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main))?.Join();
		}

		[Fact]
		public void LaunchShowsBoardButtonsAndSettingsIcon()
		{
			// Launch returns the front activity, so the instance held here is the one on top of
			// the stack.
			Assert.Same(main, Device.Front);
			Assert.NotNull(main.FindViewById<ImageView>(Resource.Id.settingsIcon));
			Assert.Same(main.FindViewById<BoardView>(Resource.Id.board_canvas), BoardClass.currentBoardView);
			Assert.Equal("Go", StartStop.Text);
			Assert.True(StartStop.Enabled && ReStart.Enabled);
			// Blanks are cellMember objects too, so a fresh board has no null cell anywhere in its
			// 400.
			Assert.Equal(new[] { 20, 20 }, new[] { BoardClass.maingrid.GetLength(0), BoardClass.maingrid.GetLength(1) });
			Assert.DoesNotContain(null, BoardClass.maingrid.Cast<cellMember>());
		}

		[Fact]
		public void BoardDrawsCellsShapesAndLettersInThePalette()
		{
			// Only cell (0,0) holds a tile, a red square 'A'; every other cell is blank.
			RuleTests.SetBoard((0, 0, new cellMember(shapes.Square, 'A', Theme.memberColors.Red)));
			// 480 px gives 23 px cells from 10 px in: cell (0,0) is 10..32, its square 12..30, cell (1,0) blank.
			Bitmap bitmap = Bitmap.CreateBitmap(480, 480, Bitmap.Config.Argb8888);
			BoardClass.currentBoardView.Draw(new Canvas(bitmap));
			// (11,11) lies in cell (0,0) but outside its square, which runs from 12 to 30, and
			// (44,20) lies in blank cell (1,0), which runs from 33 to 55; both show the dark grey
			// of the cell.
			Assert.Equal(Color.DarkGray, new Color(bitmap.GetPixel(11, 11)));
			Assert.Equal(Color.DarkGray, new Color(bitmap.GetPixel(44, 20)));
			// (14,14) is inside the square, so it must match the pastel red read from the colour
			// resources.
			Assert.Equal(main.Resources.GetColor(Resource.Color.red), new Color(bitmap.GetPixel(14, 14)));
			// Among the 23 by 23 pixels of cell (0,0), from 10 to 32 on both axes, at least one
			// must be black: the test takes this as the letter.
			Assert.Contains(Enumerable.Range(10, 23).SelectMany(x => Enumerable.Range(10, 23).Select(y => new Color(bitmap.GetPixel(x, y)))), color => color.Equals(Color.Black));
			// The palette is static, so the finally block puts it back to pastel even when an
			// assertion fails; otherwise later tests would draw in neon.
			try
			{
				Theme.currentColorType = Theme.colorType.neon;
				// Drawing over the same bitmap repaints the square, so (14,14) now shows neon red.
				BoardClass.currentBoardView.Draw(new Canvas(bitmap));
				Assert.Equal(main.Resources.GetColor(Resource.Color.neon_red), new Color(bitmap.GetPixel(14, 14)));
			}
			finally
			{
				Theme.currentColorType = Theme.colorType.pastel;
			}
		}

		[Fact]
		public void StartRunsTheWorkerAndStopEndsIt()
		{
			Chronometer chronometer = main.FindViewById<Chronometer>(Resource.Id.chronometer1);
			// A base one hour back would read 1:00:00, so the 00:00 checked after the tap shows
			// that the tap reset the chronometer's base.
			chronometer.Base = SystemClock.ElapsedRealtime() - 3600000;
			cellMember[] before = BoardClass.maingrid.Cast<cellMember>().ToArray();

			Assert.True(Device.Tap(Resource.Id.btnStartStop));
			// Device.Tap ran the click handler on this thread, so the chronometer is already reset
			// before any pump.
			Assert.Equal("00:00", chronometer.Text);
			Assert.True(PumpUntil(() => StartStop.Text == "Stop"));
			// The regenerate button stays disabled for as long as the run goes on.
			Assert.False(ReStart.Enabled);
			Thread.Sleep(1100);
			// A running chronometer recomputes its text on each read, so after more than a second
			// it has moved past 00:00.
			Assert.NotEqual("00:00", chronometer.Text);

			Assert.True(Device.Tap(Resource.Id.btnStartStop));
			// The tap handler sets Stopping at once; Go comes only once PumpUntil has pumped the
			// queue.
			Assert.Equal("Stopping", StartStop.Text);
			Assert.True(PumpUntil(() => StartStop.Text == "Go"));
			Assert.True(ReStart.Enabled);
			string stoppedAt = chronometer.Text;
			Thread.Sleep(1100);
			// Once stopped, the chronometer keeps the text it had.
			Assert.Equal(stoppedAt, chronometer.Text);

			cellMember[] after = BoardClass.maingrid.Cast<cellMember>().ToArray();
			// The run moved tiles but made no new ones: the cells are in another order, yet as a
			// set they hold the same members.
			Assert.NotEqual(before, after);
			Assert.True(before.ToHashSet().SetEquals(after));

			// A second tap at once stops the run it started; a tap while stopping starts no other run.
			Device.Tap(Resource.Id.btnStartStop);
			Device.Tap(Resource.Id.btnStartStop);
			// The second tap caught the run it had just started, so the button reads Stopping.
			Assert.Equal("Stopping", StartStop.Text);
			Device.Tap(Resource.Id.btnStartStop);
			Assert.True(PumpUntil(() => StartStop.Text == "Go"));
			// After the third tap, made while stopping, Go returns and the flag is off, so no
			// other run was started.
			Assert.False(BoardClass.mainAL.isActive());
		}

		[Fact]
		public void RegenerateBuildsANewBoardOnlyWhileIdle()
		{
			cellMember[,] grid = BoardClass.maingrid;
			Assert.True(Device.Tap(Resource.Id.btnReStart));
			// A new array means the board was rebuilt, not edited in place.
			Assert.NotSame(grid, BoardClass.maingrid);

			Device.Tap(Resource.Id.btnStartStop);
			Assert.True(PumpUntil(() => StartStop.Text == "Stop"));
			grid = BoardClass.maingrid;
			// Tap returns false because the button is disabled while the run goes on; Tap itself
			// checks Enabled.
			Assert.False(Device.Tap(Resource.Id.btnReStart));
			// The handler itself refuses too, whatever the button's state.
			ReStart.PerformClick();
			// The board is the same array as before, so neither the refused tap nor the direct
			// click rebuilt it.
			Assert.Same(grid, BoardClass.maingrid);
		}

		[Fact]
		public void SettingsIconOpensAboutAndATapClosesIt()
		{
			Assert.True(Device.Tap(Resource.Id.settingsIcon));
			// Starting an activity creates it and pushes it at once, so About_Screen is already in
			// front without a pump.
			About_Screen about = Assert.IsType<About_Screen>(Device.Front);
			Assert.Equal(main.Resources.GetString(Resource.String.AboutTitle), about.Title);
			Assert.Equal(main.Resources.GetString(Resource.String.AboutText), about.FindViewById<TextView>(Resource.Id.info_textView).Text);
			Assert.True(Device.Tap(Resource.Id.About_linearLayout));
			// Finishing About_Screen removes it from the stack, and MainActivity is in front
			// again.
			Assert.Same(main, Device.Front);
		}

		[Fact]
		public void SettingsAboutButtonOpensAbout()
		{
			// Launching by class name puts Settings_Class alone on a fresh stack, so About opens
			// on top of it.
			Assert.IsType<Settings_Class>(Device.Launch(typeof(MainActivity).Assembly, "Settings_Class"));
			Assert.True(Device.Tap(Resource.Id.about_Button));
			Assert.IsType<About_Screen>(Device.Front);
		}

		[Fact]
		public void MusicPlaysLoopingAndTheServiceControlsThePlayer()
		{
			// Launching started the music service, and the device keeps one instance per service
			// class.
			BackgroundAudioSecond service = Assert.Single(Device.Services.OfType<BackgroundAudioSecond>());
			// The player is a private field, so it is read by reflection.
			var player = (MediaPlayer)typeof(BackgroundAudioSecond).GetField("mPlayer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(service);
			Assert.True(player.IsPlaying && player.Looping);
			Assert.Equal((0.2f, 0.2f), (player.LeftVolume, player.RightVolume));
			Assert.Null(service.OnBind(null));

			service.PauseAudio();
			Assert.False(player.IsPlaying);
			service.ResumeAudio();
			Assert.True(player.IsPlaying);
			service.SetVolume(0.5f);
			Assert.Equal((0.5f, 0.5f), (player.LeftVolume, player.RightVolume));

			// StopService returns true only for a running service; it then calls OnDestroy and
			// takes the service off the device.
			Assert.True(main.StopService(new Intent(main, typeof(BackgroundAudioSecond))));
			Assert.False(player.IsPlaying);
			Assert.True(player.IsReleased);
			Assert.Empty(Device.Services);
		}
	}
}
