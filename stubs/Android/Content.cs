// Stand-in for Xamarin.Android's Android.Content and Android.Content.Res: contexts, intents, and the app's
// resources, whose ids map to names through the app's own Resource class and whose values come from
// Resources/values/*.xml beside the assemblies.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.App;
using Android.Content.Res;

namespace Android.Content
{
	public abstract class Context : Java.Lang.Object
	{
		public Resources Resources => Resources.Of(GetType().Assembly);

		public void StartActivity(Type type) => StartActivity(new Intent(this, type));
		public void StartActivity(Intent intent) => Device.Start(intent);
		public ComponentName StartService(Intent service) => Device.StartService(service);
		public bool StopService(Intent service) => Device.StopService(service);
	}

	public class Intent
	{
		/// <summary>
		/// Only the class is kept and the context is ignored, unlike Android, whose intent also
		/// records the context's package.
		/// </summary>
		public Intent(Context packageContext, Type type) { ComponentType = type; }
		internal Type ComponentType { get; }
	}

	public class ComponentName
	{
		public ComponentName(string pkg, string cls)
		{
			PackageName = pkg;
			ClassName = cls;
		}

		public string PackageName { get; }
		public string ClassName { get; }
	}
}

namespace Android.Content.Res
{
	public class Resources
	{
		static readonly ConcurrentDictionary<Assembly, Resources> apps = new ConcurrentDictionary<Assembly, Resources>();
		readonly Dictionary<int, (string Type, string Name)> names = new Dictionary<int, (string Type, string Name)>();
		readonly Dictionary<string, string> values = new Dictionary<string, string>();

		internal static string Folder => Path.Combine(AppContext.BaseDirectory, "Resources");
		internal static Resources Of(Assembly app) => apps.GetOrAdd(app, assembly => new Resources(assembly));

		Resources(Assembly app)
		{
			Type resource = app.GetTypes().First(type => type.Name == "Resource" && !type.IsNested);
			foreach (Type kind in resource.GetNestedTypes())
			{
				foreach (FieldInfo field in kind.GetFields(BindingFlags.Public | BindingFlags.Static))
				{
					names[(int)field.GetValue(null)] = (kind.Name.ToLowerInvariant(), field.Name);
				}
			}
			foreach (string file in Directory.GetFiles(Path.Combine(Folder, "values"), "*.xml"))
			{
				foreach (XElement value in XDocument.Load(file).Root.Elements())
				{
					values[value.Name.LocalName + "/" + (string)value.Attribute("name")] = value.Value;
				}
			}
		}

		/// <summary>
		/// An id that is not in the Resource class throws KeyNotFoundException in this stub, where
		/// Android throws Resources.NotFoundException.
		/// </summary>
		public string GetResourceEntryName(int resid) => names[resid].Name;

		public int GetIdentifier(string name, string defType, string defPackage)
		{
			return names.FirstOrDefault(entry => entry.Value == (defType, name)).Key;
		}

		public string GetString(int id) => values["string/" + names[id].Name];
		public Graphics.Color GetColor(int id) => Graphics.Color.ParseColor(values["color/" + names[id].Name]);

		/// <summary>Reads an attribute's value: "@type/name" is looked up, anything else is taken as it stands.</summary>
		internal string Resolve(string value)
		{
			return value != null && value.StartsWith("@") ? values[value.Substring(1)] : value;
		}
	}
}
