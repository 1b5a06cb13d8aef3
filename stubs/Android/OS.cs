// Stand-in for Xamarin.Android's Android.OS, Android.Runtime and Java.Lang, with the one placeholder type each
// that the namespaces Android.Content.PM, Android.Views.InputMethods and Android.Provider need to be imported.
using System;

namespace Java.Lang
{
	public class Object { }
}

namespace Android.OS
{
	public class Bundle { }

	public interface IBinder { }

	public class Messenger { }

	public static class SystemClock
	{
		/// <summary>Milliseconds since the machine booted.</summary>
		public static long ElapsedRealtime() => Environment.TickCount64;
	}
}

namespace Android.Runtime
{
	[AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
	public sealed class GeneratedEnumAttribute : Attribute { }

	public static class ResourceIdManager
	{
		// The app's ids are its own; there are no library resources whose ids need updating.
		public static void UpdateIdValues() { }
	}
}

namespace Android.Content.PM
{
	public enum ScreenOrientation { Unspecified = -1, Landscape = 0, Portrait = 1 }
}

namespace Android.Views.InputMethods
{
	public class InputMethodManager { }
}

namespace Android.Provider
{
	public static class Settings { }
}
