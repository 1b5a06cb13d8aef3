/*
 * Shows the about layout and closes when its main linear layout is tapped.
 */
using Android.App;
using Android.Widget;
using Android.OS;
using Android.Views;
using Android.Content;

namespace AttractionAL
{
    [Activity(Label = "About_Screen")]
    public class About_Screen : Activity
    {
		LinearLayout _thislinear;
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            
            SetContentView(Resource.Layout.about_screen);
            SetTitle(Resource.String.AboutTitle);
			_thislinear = FindViewById<LinearLayout>(Resource.Id.About_linearLayout);
			// The handler ignores its sender and arguments and just finishes the activity,
			// returning to the screen that opened it.
			_thislinear.Click += (e,i) => btnClose_method();
        }

		protected void btnClose_method()
		{
			this.Finish();
		}
    }
}
