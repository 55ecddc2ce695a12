// Stand-in for Android (Mono.Android): Android.Views, views and layouts built from the app's .axml files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Host;

namespace Android.Views
{
	public enum WindowFeatures { NoTitle = 1 }

	public class Display
	{
		public int Width => Device.Width;
		public int Height => Device.Height;
	}

	public interface IWindowManager
	{
		Display DefaultDisplay { get; }
	}

	internal sealed class WindowManager : IWindowManager
	{
		public Display DefaultDisplay => new Display();
	}

	public class View : Java.Lang.Object
	{
		public int Id { get; internal set; }
		/// <summary>The android:id name the layout gives the view.</summary>
		public string IdName { get; internal set; }
		public bool Enabled { get; set; } = true;
		public List<View> Children { get; } = new List<View>();

		public event EventHandler Click;

		/// <summary>A tap on the view, as the phone's touch screen makes it.</summary>
		public bool PerformClick()
		{
			if (Click == null) return false;
			Click(this, EventArgs.Empty);
			return true;
		}

		internal View Find(int id) => All().FirstOrDefault(v => v.Id == id);

		public IEnumerable<View> All() => new[] { this }.Concat(Children.SelectMany(c => c.All()));
	}

	public class ViewGroup : View { }

	/// <summary>Builds views from the app's layouts, embedded in its assembly as Resources/layout/NAME.axml.</summary>
	public static class LayoutInflater
	{
		static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";

		static readonly Dictionary<string, Func<View>> Kinds = new Dictionary<string, Func<View>>
		{
			["LinearLayout"] = () => new Android.Widget.LinearLayout(),
			["RelativeLayout"] = () => new Android.Widget.RelativeLayout(),
			["TextView"] = () => new Android.Widget.TextView(),
			["EditText"] = () => new Android.Widget.EditText(),
			["Button"] = () => new Android.Widget.Button(),
			["ImageView"] = () => new Android.Widget.ImageView(),
			["ListView"] = () => new Android.Widget.ListView(),
			["WebView"] = () => new Android.Webkit.WebView(),
		};

		/// <summary>The name of a constant of the app's Resource.KIND class (Layout, Id), or null.</summary>
		public static string ResourceName(Assembly app, string kind, int value)
		{
			var field = ResourceFields(app, kind).FirstOrDefault(f => (int)f.GetRawConstantValue() == value);
			return field?.Name;
		}

		/// <summary>The value of the app's Resource.KIND.NAME.</summary>
		public static int ResourceValue(Assembly app, string kind, string name)
		{
			var field = ResourceFields(app, kind).FirstOrDefault(f => f.Name == name)
				?? throw new ArgumentException($"Resource.{kind}.{name} is not in the app");
			return (int)field.GetRawConstantValue();
		}

		static IEnumerable<FieldInfo> ResourceFields(Assembly app, string kind)
		{
			var resource = app.GetTypes().First(t => t.Name == "Resource" && t.DeclaringType == null);
			var nested = resource.GetNestedType(kind) ?? throw new InvalidOperationException("Resource." + kind + " missing");
			return nested.GetFields().Where(f => f.IsLiteral);
		}

		public static View Inflate(Assembly app, int layoutId, out string layoutName)
		{
			layoutName = ResourceName(app, "Layout", layoutId)
				?? throw new Android.Content.Res.ResourceNotFoundException($"Resource ID #0x{layoutId:x}");
			string resource = "Resources/layout/" + layoutName + ".axml";
			using var stream = app.GetManifestResourceStream(resource)
				?? throw new Android.Content.Res.ResourceNotFoundException("layout " + layoutName + " has no " + resource);
			var doc = XDocument.Load(stream);
			return Build(app, doc.Root);
		}

		static View Build(Assembly app, XElement element)
		{
			// Only the tag names in Kinds can be built. Any other tag throws here, including
			// custom or fully qualified view classes that Android's inflater would load.
			if (!Kinds.TryGetValue(element.Name.LocalName, out var make))
				throw new InflateException("Binary XML file: Error inflating class " + element.Name.LocalName);
			var view = make();
			var id = (string)element.Attribute(AndroidNs + "id");
			if (id != null)
			{
				view.IdName = id.Substring(id.IndexOf('/') + 1);
				view.Id = ResourceValue(app, "Id", view.IdName);
			}
			if (view is Android.Widget.TextView text)
				text.Text = (string)element.Attribute(AndroidNs + "text") ?? "";
			// Child elements are added under any view, not only layouts. Android's inflater
			// accepts children only under a ViewGroup.
			foreach (var child in element.Elements())
				view.Children.Add(Build(app, child));
			return view;
		}
	}

	public class InflateException : Exception
	{
		public InflateException(string message) : base(message) { }
	}
}

namespace Android.Content.Res
{
	public class ResourceNotFoundException : Exception
	{
		public ResourceNotFoundException(string message) : base(message) { }
	}
}
