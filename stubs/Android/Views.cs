// Stand-in for Xamarin.Android's Android.Views, Android.Widget and Android.Util: views, the widgets that the
// app's layouts hold, and inflation of Resources/layout/<name>.axml into them (the app's own views by class name).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Path = System.IO.Path;
using Android.OS;
using Android.Util;

namespace Android.Util
{
	public interface IAttributeSet
	{
		string GetAttributeValue(string namespaceURI, string attribute);
	}
}

namespace Android.Views
{
	public class View : Java.Lang.Object
	{
		public View(Context context) { Context = context; }

		public View(Context context, IAttributeSet attrs) : this(context)
		{
			string id = attrs?.GetAttributeValue(null, "id");
			if (id != null)
			{
				Id = context.Resources.GetIdentifier(id.Substring(id.IndexOf('/') + 1), "id", null);
			}
		}

		public View(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs) { }

		public const int NoId = -1;

		public Context Context { get; }
		public int Id { get; set; } = NoId;
		public bool Enabled { get; set; } = true;
		public bool IsDirty { get; private set; } = true;

		public event EventHandler Click;

		public bool PerformClick()
		{
			Click?.Invoke(this, EventArgs.Empty);
			return Click != null;
		}

		// Only marks the view: the device draws it when it next shows the screen.
		public void Invalidate() => IsDirty = true;

		/// <summary>
		/// Only OnDraw runs here: there is no background, and a ViewGroup's children are not drawn,
		/// unlike Android's View.draw.
		/// </summary>
		public void Draw(Canvas canvas)
		{
			OnDraw(canvas);
			IsDirty = false;
		}

		protected virtual void OnDraw(Canvas canvas) { }

		internal virtual IEnumerable<View> Tree() => new[] { this };
	}

	public class ViewGroup : View
	{
		readonly List<View> children = new List<View>();

		public ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }

		public void AddView(View child) => children.Add(child);

		internal override IEnumerable<View> Tree() => base.Tree().Concat(children.SelectMany(child => child.Tree()));
	}

	public class LayoutInflater
	{
		const string AndroidNamespace = "http://schemas.android.com/apk/res/android";

		internal static View Inflate(Context context, int resource)
		{
			string name = context.Resources.GetResourceEntryName(resource);
			return Create(context, XDocument.Load(Path.Combine(Resources.Folder, "layout", name + ".axml")).Root);
		}

		static View Create(Context context, XElement element)
		{
			string name = element.Name.LocalName;
			Type type = name.Contains('.')
				? context.GetType().Assembly.GetType(name)
				: typeof(View).Assembly.GetType("Android.Widget." + name) ?? typeof(View).Assembly.GetType("Android.Views." + name);
			var view = (View)Activator.CreateInstance(type, context, new AttributeSet(element));
			if (view is ViewGroup group)
			{
				foreach (XElement child in element.Elements())
				{
					group.AddView(Create(context, child));
				}
			}
			return view;
		}

		class AttributeSet : IAttributeSet
		{
			readonly XElement element;
			public AttributeSet(XElement element) { this.element = element; }

			public string GetAttributeValue(string namespaceURI, string attribute)
			{
				return (string)element.Attribute(XName.Get(attribute, namespaceURI ?? AndroidNamespace));
			}
		}
	}
}

namespace Android.Widget
{
	using Android.Views;

	public class LinearLayout : ViewGroup
	{
		public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
	}

	public class ImageView : View
	{
		public ImageView(Context context, IAttributeSet attrs) : base(context, attrs) { }
	}

	public class TextView : View
	{
		string text;

		public TextView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			text = context.Resources.Resolve(attrs?.GetAttributeValue(null, "text")) ?? "";
		}

		public virtual string Text
		{
			get => text;
			set => text = value;
		}

		public void SetText(int resid) => Text = Context.Resources.GetString(resid);
	}

	public class Button : TextView
	{
		public Button(Context context, IAttributeSet attrs) : base(context, attrs) { }
	}

	/// <summary>Shows the time since Base (a SystemClock.ElapsedRealtime value) while running; stopped, it keeps what it showed.</summary>
	public class Chronometer : TextView
	{
		long @base = SystemClock.ElapsedRealtime();
		bool running;

		public Chronometer(Context context, IAttributeSet attrs) : base(context, attrs) { Show(); }

		public long Base
		{
			get => @base;
			set
			{
				@base = value;
				Show();
			}
		}

		public void Start()
		{
			running = true;
			Show();
		}

		public void Stop()
		{
			Show();
			running = false;
		}

		/// <summary>
		/// While running, the text is recomputed each time it is read, where Android's Chronometer
		/// updates it on a tick once a second.
		/// </summary>
		public override string Text
		{
			get
			{
				if (running)
				{
					Show();
				}
				return base.Text;
			}
			set => base.Text = value;
		}

		void Show()
		{
			TimeSpan elapsed = TimeSpan.FromMilliseconds(SystemClock.ElapsedRealtime() - @base);
			base.Text = elapsed.ToString(elapsed.TotalHours >= 1 ? @"h\:mm\:ss" : @"mm\:ss");
		}
	}
}
