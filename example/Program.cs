// Does the device's part for Attraction AL: launches the app (or the activity named as the first argument),
// then reads lines from standard input. A line naming a view id taps that view; an empty line only looks again.
// After each line it prints the activity in front and its views, and draws the board, where there is one, to board.png.
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AttractionAL;

Activity app = Device.Launch(typeof(MainActivity).Assembly, args.FirstOrDefault());
string line;
while ((line = Console.ReadLine()) != null)
{
	line = line.Trim();
	Device.Pump();
	if (line.Length > 0)
	{
		bool tapped = Device.Tap(app.Resources.GetIdentifier(line, "id", null));
		Console.WriteLine(tapped ? "tapped " + line : line + " is not on the screen or not enabled");
		// A frame for the screen to show what the tap set going.
		Thread.Sleep(20);
		Device.Pump();
	}
	Activity front = Device.Front;
	Console.WriteLine($"{front.GetType().Name}: \"{front.Title}\"");
	foreach (View view in Device.Views.Where(view => view.Id != View.NoId))
	{
		string text = view is TextView textView ? $" \"{textView.Text}\"" : "";
		Console.WriteLine($"  {view.GetType().Name} {app.Resources.GetResourceEntryName(view.Id)}{text} {(view.Enabled ? "enabled" : "disabled")}");
		if (view is BoardView)
		{
			Bitmap bitmap = Bitmap.CreateBitmap(480, 480, Bitmap.Config.Argb8888);
			view.Draw(new Canvas(bitmap));
			using FileStream file = File.Create("board.png");
			bitmap.Compress(Bitmap.CompressFormat.Png, 100, file);
		}
	}
}
// The worker thread may still be running; the device is switched off.
Environment.Exit(0);
