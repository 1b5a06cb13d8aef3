// Stand-in for Xamarin.Android's Android.App: activities on a back stack, started services, the action bar,
// and Device, the device's part (launching, taps, the UI thread's queue) that only the example and the tests call.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Android.App
{
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ActivityAttribute : Attribute
	{
		public string Label { get; set; }
		public bool MainLauncher { get; set; }
		public string Icon { get; set; }
		public string Theme { get; set; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ServiceAttribute : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class IntentFilterAttribute : Attribute
	{
		public IntentFilterAttribute(string[] actions) { Actions = actions; }
		public string[] Actions { get; }
	}

	public enum StartCommandResult { NotSticky = 2, Sticky = 1 }

	[Flags]
	public enum StartCommandFlags { Redelivery = 1, Retry = 2 }

	public class Activity : Context
	{
		ActionBar actionBar;
		View content;

		public Activity()
		{
			Title = GetType().GetCustomAttribute<ActivityAttribute>()?.Label ?? GetType().Name;
		}

		public string Title { get; set; }
		public ActionBar ActionBar => actionBar ??= new ActionBar(this);

		protected virtual void OnCreate(Bundle savedInstanceState) { }
		internal void Create() => OnCreate(null);

		public void SetTitle(int titleId) => Title = Resources.GetString(titleId);

		public void SetContentView(int layoutResID) => content = LayoutInflater.Inflate(this, layoutResID);

		// The window's views: the action bar's first, then the content view's.
		internal IEnumerable<View> Views => new[] { actionBar?.CustomView, content }.Where(root => root != null).SelectMany(root => root.Tree());

		public T FindViewById<T>(int id) where T : View => Views.FirstOrDefault(view => view.Id == id) as T;

		public void RunOnUiThread(Action action) => Device.RunOnUiThread(action);
		public void Finish() => Device.Finish(this);
	}

	public class ActionBar
	{
		readonly Activity activity;
		internal ActionBar(Activity activity) { this.activity = activity; }

		public View CustomView { get; private set; }

		public void SetCustomView(int resId) => CustomView = LayoutInflater.Inflate(activity, resId);

		// Display options: the stand-in draws no title bar, so they change nothing that can be seen.
		public void SetDisplayShowHomeEnabled(bool showHome) { }
		public void SetDisplayShowTitleEnabled(bool showTitle) { }
		public void SetDisplayShowCustomEnabled(bool showCustom) { }
	}

	public abstract class Service : Context
	{
		public virtual void OnCreate() { }
		public abstract IBinder OnBind(Intent intent);
		public virtual void OnStart(Intent intent, int startId) { }

		public virtual StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
		{
			OnStart(intent, startId);
			return StartCommandResult.Sticky;
		}

		public virtual void OnDestroy() { }
	}

	/// <summary>
	/// The device's part. The UI thread is the thread that launched the app: RunOnUiThread from it runs at once,
	/// from another thread it queues the action until the device pumps the queue.
	/// </summary>
	public static class Device
	{
		static Thread uiThread;
		static readonly ConcurrentQueue<Action> queue = new ConcurrentQueue<Action>();
		static readonly List<Activity> stack = new List<Activity>();
		static readonly Dictionary<Type, Service> services = new Dictionary<Type, Service>();
		static int lastStartId;

		/// <summary>Starts the app afresh with its launcher activity, or the activity of the given class name.</summary>
		public static Activity Launch(Assembly app, string activity = null)
		{
			uiThread = Thread.CurrentThread;
			queue.Clear();
			stack.Clear();
			services.Clear();
			Type type = app.GetTypes().FirstOrDefault(t => t.IsSubclassOf(typeof(Activity)) && (activity == null
				? t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true
				: t.Name == activity || t.FullName == activity))
				?? throw new ArgumentException("no such activity: " + activity);
			Start(new Intent(null, type));
			return Front;
		}

		public static Activity Front => stack.LastOrDefault();
		public static IEnumerable<Service> Services => services.Values;

		/// <summary>Every view of the activity in front, the action bar's first.</summary>
		public static IEnumerable<View> Views => Front.Views;

		/// <summary>Taps the view with this id in the front activity: a click on the UI thread, if the view is enabled.</summary>
		public static bool Tap(int id)
		{
			View view = Front?.FindViewById<View>(id);
			if (view == null || !view.Enabled)
			{
				return false;
			}
			RunOnUiThread(() => view.PerformClick());
			return true;
		}

		/// <summary>Runs, on the calling UI thread, what other threads had posted when it was called.</summary>
		public static void Pump()
		{
			for (int count = queue.Count; count > 0 && queue.TryDequeue(out Action action); count--)
			{
				action();
			}
		}

		internal static void RunOnUiThread(Action action)
		{
			if (Thread.CurrentThread == uiThread)
			{
				action();
			}
			else
			{
				queue.Enqueue(action);
			}
		}

		internal static void Start(Intent intent)
		{
			var activity = (Activity)Activator.CreateInstance(intent.ComponentType);
			stack.Add(activity);
			activity.Create();
		}

		internal static void Finish(Activity activity) => stack.Remove(activity);

		internal static ComponentName StartService(Intent intent)
		{
			if (!services.TryGetValue(intent.ComponentType, out Service service))
			{
				service = (Service)Activator.CreateInstance(intent.ComponentType);
				services.Add(intent.ComponentType, service);
				service.OnCreate();
			}
			service.OnStartCommand(intent, 0, ++lastStartId);
			return new ComponentName(intent.ComponentType.Namespace, intent.ComponentType.FullName);
		}

		internal static bool StopService(Intent intent)
		{
			if (!services.Remove(intent.ComponentType, out Service service))
			{
				return false;
			}
			service.OnDestroy();
			return true;
		}
	}
}
