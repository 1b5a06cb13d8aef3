// Stand-in for Xamarin.Android's Android.Media.MediaPlayer: it keeps the player's state and plays no sound,
// writing one line to standard output, in place of the speaker, when it starts, pauses, stops or is released.
using System;
using System.Globalization;
using System.IO;
using Android.Content;
using Android.Content.Res;

namespace Android.Media
{
	public class MediaPlayer
	{
		readonly string name;
		MediaPlayer(string name) { this.name = name; }

		/// <summary>The player for a raw resource, or null where its file is missing.</summary>
		public static MediaPlayer Create(Context context, int resid)
		{
			string name = context.Resources.GetResourceEntryName(resid);
			return Directory.GetFiles(Path.Combine(Resources.Folder, "raw"), name + ".*").Length > 0 ? new MediaPlayer(name) : null;
		}

		public bool IsPlaying { get; private set; }
		public bool Looping { get; set; }
		public float LeftVolume { get; private set; } = 1;
		public float RightVolume { get; private set; } = 1;
		public bool IsReleased { get; private set; }

		public void SetVolume(float leftVolume, float rightVolume)
		{
			LeftVolume = leftVolume;
			RightVolume = rightVolume;
		}

		public void Start()
		{
			if (!IsPlaying)
			{
				IsPlaying = true;
				Say(string.Format(CultureInfo.InvariantCulture, "started, {0}, at volume {1} left, {2} right", Looping ? "looping" : "once", LeftVolume, RightVolume));
			}
		}

		public void Pause()
		{
			IsPlaying = false;
			Say("paused");
		}

		public void Stop()
		{
			IsPlaying = false;
			Say("stopped");
		}

		public void Release()
		{
			IsReleased = true;
			Say("released");
		}

		void Say(string what) => Console.WriteLine("MediaPlayer: " + name + " " + what);
	}
}
