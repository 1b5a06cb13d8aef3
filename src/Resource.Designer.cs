#pragma warning disable 1591

namespace AttractionAL
{
	/// <summary>
	/// Resource Designer for the application
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public class Resource
	{
		static Resource()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		#region "Public Methods"
		
		public static void UpdateIdValues()
		{
		}
		
		#endregion
		
		#region "Classes"
		
		public class Attribute
		{
			
			static Attribute()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute()
			{
			}
		}
		
		public class Color
		{
			
			// aapt resource value: 0x7f050008
			public const int aqua = 2131034120;
			
			// aapt resource value: 0x7f050002
			public const int blue = 2131034114;
			
			// aapt resource value: 0x7f050014
			public const int dark_green = 2131034132;
			
			// aapt resource value: 0x7f050001
			public const int green = 2131034113;
			
			// aapt resource value: 0x7f050013
			public const int light_wisteria = 2131034131;
			
			// aapt resource value: 0x7f050006
			public const int maroon = 2131034118;
			
			// aapt resource value: 0x7f05000c
			public const int neon_blue = 2131034124;
			
			// aapt resource value: 0x7f05000e
			public const int neon_carrot = 2131034126;
			
			// aapt resource value: 0x7f05000b
			public const int neon_green = 2131034123;
			
			// aapt resource value: 0x7f050010
			public const int neon_maroon = 2131034128;
			
			// aapt resource value: 0x7f050011
			public const int neon_pink = 2131034129;
			
			// aapt resource value: 0x7f05000d
			public const int neon_purple = 2131034125;
			
			// aapt resource value: 0x7f05000a
			public const int neon_red = 2131034122;
			
			// aapt resource value: 0x7f050012
			public const int neon_turquoise = 2131034130;
			
			// aapt resource value: 0x7f05000f
			public const int neon_yellow = 2131034127;
			
			// aapt resource value: 0x7f050004
			public const int orange = 2131034116;
			
			// aapt resource value: 0x7f050007
			public const int pink = 2131034119;
			
			// aapt resource value: 0x7f050003
			public const int purple = 2131034115;
			
			// aapt resource value: 0x7f050000
			public const int red = 2131034112;
			
			// aapt resource value: 0x7f050009
			public const int violet = 2131034121;
			
			// aapt resource value: 0x7f050005
			public const int yellow = 2131034117;
			
			static Color()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color()
			{
			}
		}
		
		public class Drawable
		{
			
			// aapt resource value: 0x7f020000
			public const int action_bar_back = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int ic_menu_computerchip = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int selector = 2130837506;
			
			static Drawable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable()
			{
			}
		}
		
		public class Id
		{
			
			// aapt resource value: 0x7f080000
			public const int About_linearLayout = 2131230720;
			
			// aapt resource value: 0x7f080007
			public const int IconBarLayout = 2131230727;
			
			// aapt resource value: 0x7f080005
			public const int TitleLayout = 2131230725;
			
			// aapt resource value: 0x7f080006
			public const int TitleView = 2131230726;
			
			// aapt resource value: 0x7f080003
			public const int ViewIconLayout = 2131230723;
			
			// aapt resource value: 0x7f080004
			public const int WatcherIcon = 2131230724;
			
			// aapt resource value: 0x7f080013
			public const int about_Button = 2131230739;
			
			// aapt resource value: 0x7f080001
			public const int about_screen_title_textView = 2131230721;
			
			// aapt resource value: 0x7f080017
			public const int accept_button = 2131230743;
			
			// aapt resource value: 0x7f080015
			public const int audio_screen_title_textView = 2131230741;
			
			// aapt resource value: 0x7f080011
			public const int audio_settings_Button = 2131230737;
			
			// aapt resource value: 0x7f08000c
			public const int board_canvas = 2131230732;
			
			// aapt resource value: 0x7f08000b
			public const int btnReStart = 2131230731;
			
			// aapt resource value: 0x7f08000a
			public const int btnStartStop = 2131230730;
			
			// aapt resource value: 0x7f08000d
			public const int chronometer1 = 2131230733;
			
			// aapt resource value: 0x7f08000f
			public const int color_theme_Button = 2131230735;
			
			// aapt resource value: 0x7f080002
			public const int info_textView = 2131230722;
			
			// aapt resource value: 0x7f080009
			public const int mainLayout = 2131230729;
			
			// aapt resource value: 0x7f080014
			public const int relativeLayout1 = 2131230740;
			
			// aapt resource value: 0x7f080008
			public const int settingsIcon = 2131230728;
			
			// aapt resource value: 0x7f08000e
			public const int textView1 = 2131230734;
			
			// aapt resource value: 0x7f080010
			public const int textView2 = 2131230736;
			
			// aapt resource value: 0x7f080012
			public const int text_edit_Button = 2131230738;
			
			// aapt resource value: 0x7f080016
			public const int text_edit_viewer_editText = 2131230742;
			
			static Id()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id()
			{
			}
		}
		
		public class Layout
		{
			
			// aapt resource value: 0x7f030000
			public const int about_screen = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int action_bar = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int Main = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int settings_screen = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int text_screen = 2130903044;
			
			static Layout()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout()
			{
			}
		}
		
		public class Raw
		{
			
			// aapt resource value: 0x7f040000
			public const int chumbajamba = 2130968576;
			
			static Raw()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Raw()
			{
			}
		}
		
		public class String
		{
			
			// aapt resource value: 0x7f060008
			public const int AboutText = 2131099656;
			
			// aapt resource value: 0x7f060004
			public const int AboutTitle = 2131099652;
			
			// aapt resource value: 0x7f060003
			public const int ApplicationAboutTitle = 2131099651;
			
			// aapt resource value: 0x7f060001
			public const int ApplicationName = 2131099649;
			
			// aapt resource value: 0x7f060002
			public const int ApplicationTitle = 2131099650;
			
			// aapt resource value: 0x7f060005
			public const int AudioScreen = 2131099653;
			
			// aapt resource value: 0x7f060006
			public const int AudioToggle = 2131099654;
			
			// aapt resource value: 0x7f060007
			public const int AudioType = 2131099655;
			
			// aapt resource value: 0x7f060000
			public const int Hello = 2131099648;
			
			// aapt resource value: 0x7f060009
			public const int MainScreenSubTitle = 2131099657;
			
			// aapt resource value: 0x7f06000e
			public const int btnAccept = 2131099662;
			
			// aapt resource value: 0x7f06000d
			public const int btnCancel = 2131099661;
			
			// aapt resource value: 0x7f06000c
			public const int btnGo = 2131099660;
			
			// aapt resource value: 0x7f06000b
			public const int btnStop = 2131099659;
			
			// aapt resource value: 0x7f06000a
			public const int btnStopping = 2131099658;
			
			static String()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String()
			{
			}
		}
		
		public class Style
		{
			
			// aapt resource value: 0x7f070000
			public const int CustomStyle = 2131165184;
			
			// aapt resource value: 0x7f070001
			public const int MyActionBar = 2131165185;
			
			static Style()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style()
			{
			}
		}
	}
	#endregion
}
#pragma warning restore 1591
