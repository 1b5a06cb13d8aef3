/*
 * Settings screen whose only wired control is the about button, which opens About_Screen.
 */
using System;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Util;
using Android.Content.PM;
using Android.Views.InputMethods;

using AttractionAL.Services;

namespace AttractionAL
{	
	[Activity (Label = "Attraction AL", MainLauncher = false, Icon = "@drawable/ic_menu_computerchip")]
	public class Settings_Class : Activity
	{
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			SetContentView (Resource.Layout.settings_screen);
			// The handler is attached after SetContentView, since FindViewById needs the settings
			// layout loaded.
			FindViewById<Button> (Resource.Id.about_Button).Click += abBtn_Click;
		}

		public void abBtn_Click (object sender, EventArgs e) {

			// An explicit intent names the target activity type.
			var intent = new Intent (this, typeof (About_Screen));
			this.StartActivity (intent);
		}

	}//end of Settings_Class class
}//end of namespace AttractionAL
