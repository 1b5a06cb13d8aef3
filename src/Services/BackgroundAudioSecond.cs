using Android.App;
using Android.Content;
using Android.OS;
using Android.Media;
using Android.Runtime;
using Android.Util;
using Java.Lang;
using Android.Provider;

namespace AttractionAL.Services
{
	/// <summary>
	/// service used to play looping music in the background.
	/// </summary>
	[Service]
	[IntentFilter (new string[]{ "com.xamarin.BackgroundAudioSecond" })]
	public class BackgroundAudioSecond : Service {
		// define the media player object, that will be used to play the looping song
		private MediaPlayer mPlayer;
		private Messenger mMessenger;
		// These message codes are distinct values, so each one names exactly one action on the
		// player.
		public const int MESSAGE_VOLUME = 0;
		public const int MESSAGE_PAUSE = 1;
		public const int MESSAGE_RESUME = 2;
		// in the override oncreate() function we set up the media player
		public override void OnCreate () {
			// call the oncreate on the base class
			base.OnCreate ();
			
			// create a new media player instance, with the chumbajamba sound, the R.Raw is a pointer pointing to all raw folder assets
			mPlayer = MediaPlayer.Create (this, Resource.Raw.chumbajamba);
			// Looping keeps the single track repeating until it is paused, stopped or the service
			// is destroyed.
			mPlayer.Looping = true;   // set looping to true
			// Volume runs from 0.0 to 1.0 per channel, so 0.2 plays both channels at a fifth of
			// the stream volume.
			mPlayer.SetVolume (0.2f, 0.2f); // set the mPlayer volume
		}
		
		// this function changes the volume, because it only needs to set the volume in the media player, 
		// don't need to create a new one
		public void SetVolume (float newVolume) {
			// set the service mPlayer volume
			mPlayer.SetVolume (newVolume, newVolume);
		}	
		// this function is used to pause the audio
		public void PauseAudio () {
			// check to see if the media player is already playing
			if (mPlayer.IsPlaying) {
				// pause the media player
				mPlayer.Pause ();
			}
		}
		// this function is used to resume playing the audio
		public void ResumeAudio () {
			// Start is only called when the player is not already playing, so resuming twice
			// leaves playback as it is.
			if (!mPlayer.IsPlaying) {	// if my media player is not playing
				mPlayer.Start ();	// start the media player
			}
		}
		// stop the mPlayer from playing the audio 
		public void StopAudio () {
			mPlayer.Stop ();	// stop the audio 
		}
		// on binding no binder is provided, the bind object is null;
		public override IBinder OnBind(Intent intent) {
			// Returning null means other components cannot bind to this service, so they control
			// it only by starting or stopping it.
			return null;
		}
		// this function gets triggered when the service is started
		public override void OnStart (Intent intent, int startId) {
			// call the work on start on the base service
			base.OnStart (intent, startId);
			// start the media player 
			mPlayer.Start ();
		}
		// this function gets called when StartService calls it, i.e. this is a service started not a bound service
		// in this function we start the media player music
		public override StartCommandResult OnStartCommand(Intent intent, [GeneratedEnum] StartCommandFlags flags, int startId) {
			// call the work on start commend on the base service
			base.OnStartCommand (intent, flags, startId);
			// start the media player 
			mPlayer.Start ();
			// the service is not restarted after being destroyed
			return StartCommandResult.NotSticky;
		}
		// destroy the service, stop the audio and release the mediaplayers resources
		public override void OnDestroy () {
			// call the on destroy on the base class
			base.OnDestroy();
			
			// stop the audio playing 
			mPlayer.Stop();
			// release the mediaplayer resources
			mPlayer.Release ();
		}
	}
}
