// Stand-in for Mono.Android (Xamarin.Android's binding of the Android SDK): what Android's
// resource system and layout inflater do - names of the app's Resource constants, and views
// built from the app's Resources/layout/*.axml files by element name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Runtime;
using Android.Widget;

namespace Android.Runtime
{
	/// <summary>The app's generated Resource class (Layout, Id, Drawable ...), read by reflection.</summary>
	internal static class ResourceTable
	{
		private static readonly Dictionary<string, Dictionary<string, int>> byName = new Dictionary<string, Dictionary<string, int>>();
		private static readonly Dictionary<string, Dictionary<int, List<string>>> byValue = new Dictionary<string, Dictionary<int, List<string>>>();
		private static readonly object sync = new object();

		private static Type ResourceType(Assembly asm)
		{
			Type[] types;
			try
			{
				types = asm.GetTypes();
			}
			catch (ReflectionTypeLoadException ex)
			{
				types = ex.Types.Where(t => t != null).ToArray();
			}
			Type best = null;
			foreach (Type t in types)
			{
				if (t.Name != "Resource" || t.IsNested || t.GetNestedType("Layout") == null)
					continue;
				if (best == null || t.Namespace == asm.GetName().Name)
					best = t;
			}
			return best;
		}

		private static void Load(Assembly asm, string kind)
		{
			string key = asm.FullName + "+" + kind;
			if (byName.ContainsKey(key))
				return;
			var names = new Dictionary<string, int>();
			var values = new Dictionary<int, List<string>>();
			Type res = asm == null ? null : ResourceType(asm);
			Type nested = res == null ? null : res.GetNestedType(kind);
			if (nested != null)
			{
				foreach (FieldInfo f in nested.GetFields(BindingFlags.Public | BindingFlags.Static))
				{
					if (f.FieldType != typeof(int))
						continue;
					int v = (int)f.GetValue(null);
					names[f.Name] = v;
					List<string> same;
					if (!values.TryGetValue(v, out same))
						values[v] = same = new List<string>();
					same.Add(f.Name);
				}
			}
			byName[key] = names;
			byValue[key] = values;
		}

		internal static string Name(Assembly asm, string kind, int value)
		{
			List<string> all = Names(asm, kind, value);
			return all.Count == 0 ? null : all[0];
		}

		/// <summary>Every name with this value (the app may give one value several names).</summary>
		internal static List<string> Names(Assembly asm, string kind, int value)
		{
			if (asm == null)
				return new List<string>();
			lock (sync)
			{
				Load(asm, kind);
				List<string> n;
				return byValue[asm.FullName + "+" + kind].TryGetValue(value, out n) ? n : new List<string>();
			}
		}

		internal static int? Value(Assembly asm, string kind, string name)
		{
			if (asm == null)
				return null;
			lock (sync)
			{
				Load(asm, kind);
				int v;
				return byName[asm.FullName + "+" + kind].TryGetValue(name, out v) ? v : (int?)null;
			}
		}

		/// <summary>The layout's name; of names sharing the value, the one with a layout file.</summary>
		internal static string LayoutName(Assembly asm, int value)
		{
			List<string> all = Names(asm, "Layout", value);
			string dir = Path.Combine(ResourcesDir(asm), "layout");
			foreach (string n in all)
				if (File.Exists(Path.Combine(dir, n + ".axml")) || File.Exists(Path.Combine(dir, n + ".xml")))
					return n;
			return all.Count == 0 ? null : all[0];
		}

		internal static string IdName(Assembly asm, int value)
		{
			return Name(asm, "Id", value);
		}

		/// <summary>The app's Resources folder: next to the app assembly, else in the base folder.</summary>
		internal static string ResourcesDir(Assembly asm)
		{
			var dirs = new List<string>();
			if (asm != null && !string.IsNullOrEmpty(asm.Location))
				dirs.Add(Path.GetDirectoryName(asm.Location));
			dirs.Add(AppDomain.CurrentDomain.BaseDirectory);
			foreach (string d in dirs)
			{
				string r = Path.Combine(d, "Resources");
				if (Directory.Exists(Path.Combine(r, "layout")))
					return r;
			}
			return Path.Combine(dirs[0], "Resources");
		}
	}
}

namespace Android.Views
{
	internal static class LayoutLoader
	{
		private const string AndroidNs = "http://schemas.android.com/apk/res/android";

		internal static View Inflate(Context context, int resource)
		{
			Assembly asm = context.AppAssembly;
			string name = ResourceTable.LayoutName(asm, resource);
			if (name == null)
				throw new InvalidOperationException("Resources$NotFoundException: Resource ID #0x" + resource.ToString("x") + " is no layout of the app.");
			return InflateNamed(context, asm, name);
		}

		private static View InflateNamed(Context context, Assembly asm, string name)
		{
			string dir = Path.Combine(ResourceTable.ResourcesDir(asm), "layout");
			string file = Path.Combine(dir, name + ".axml");
			if (!File.Exists(file))
				file = Path.Combine(dir, name + ".xml");
			if (!File.Exists(file))
				throw new InvalidOperationException("Resources$NotFoundException: layout file " + Path.Combine(dir, name + ".axml") + " not found.");
			XDocument doc = XDocument.Load(file);
			return Build(context, asm, doc.Root);
		}

		private static string Attr(XElement e, string name)
		{
			XAttribute a = e.Attribute(XName.Get(name, AndroidNs)) ?? e.Attribute(name);
			return a == null ? null : a.Value;
		}

		private static View Create(Context c, string element)
		{
			switch (element)
			{
				case "TextView": return new TextView(c);
				case "EditText":
				case "AutoCompleteTextView": return new EditText(c);
				case "Button": return new Button(c);
				case "CheckBox": return new CheckBox(c);
				case "ToggleButton": return new ToggleButton(c);
				case "RadioButton": return new RadioButton(c);
				case "RadioGroup": return new RadioGroup(c);
				case "ImageView": return new ImageView(c);
				case "LinearLayout": return new LinearLayout(c);
				case "AbsoluteLayout": return new AbsoluteLayout(c);
				case "Spinner": return new Spinner(c);
				case "ListView": return new ListView(c);
				case "GridView": return new GridView(c);
				case "WebView": return new Android.Webkit.WebView(c);
			}
			return null;
		}

		private static View Build(Context c, Assembly asm, XElement e)
		{
			string element = e.Name.LocalName;
			int dot = element.LastIndexOf('.');
			if (dot >= 0)
				element = element.Substring(dot + 1);
			if (element == "include")
			{
				string layout = e.Attribute("layout") == null ? null : e.Attribute("layout").Value;
				if (layout == null || !layout.StartsWith("@layout/"))
					throw new InvalidOperationException("<include> needs layout=\"@layout/name\"");
				View inc = InflateNamed(c, asm, layout.Substring(8));
				ApplyAttributes(c, asm, inc, e);
				return inc;
			}
			View v = Create(c, element);
			if (v == null)
			{
				if (e.HasElements || element.EndsWith("Layout") || element.EndsWith("ScrollView") || element == "merge" || element == "TableRow")
					v = new LayoutContainer(c, element);
				else
					v = new PlainView(c, element);
			}
			ApplyAttributes(c, asm, v, e);
			ViewGroup g = v as ViewGroup;
			if (g != null && !(v is AdapterView))
			{
				foreach (XElement child in e.Elements())
					g.AddView(Build(c, asm, child));
				RadioGroup rg = v as RadioGroup;
				if (rg != null)
					rg.InitFromChildren();
			}
			return v;
		}

		private static void ApplyAttributes(Context c, Assembly asm, View v, XElement e)
		{
			string id = Attr(e, "id");
			if (id != null)
			{
				int slash = id.IndexOf('/');
				string idName = slash >= 0 ? id.Substring(slash + 1) : id;
				int? value = ResourceTable.Value(asm, "Id", idName);
				if (value == null)
					throw new InvalidOperationException("Layout id " + id + " has no Resource.Id." + idName + " constant.");
				v.Id = value.Value;
				v.LayoutIdName = idName;
			}
			string text = Text(asm, Attr(e, "text"));
			TextView tv = v as TextView;
			if (tv != null && text != null)
				tv.SetInitialText(text);
			string visibility = Attr(e, "visibility");
			if (visibility == "gone")
				v.Visibility = ViewStates.Gone;
			else if (visibility == "invisible")
				v.Visibility = ViewStates.Invisible;
			if (Attr(e, "enabled") == "false")
				v.Enabled = false;
			if (Attr(e, "focusable") == "false")
				v.Focusable = false;
			CompoundButton cb = v as CompoundButton;
			if (cb != null && Attr(e, "checked") == "true")
				cb.SetInitialChecked(true);
			ToggleButton tb = v as ToggleButton;
			if (tb != null)
			{
				tb.TextOn = Text(asm, Attr(e, "textOn"));
				tb.TextOff = Text(asm, Attr(e, "textOff"));
			}
			Spinner sp = v as Spinner;
			if (sp != null && Attr(e, "prompt") != null)
				sp.Prompt = Text(asm, Attr(e, "prompt"));
		}

		/// <summary>A literal, or "@string/name" from Resources/values/*.xml.</summary>
		private static string Text(Assembly asm, string value)
		{
			if (value == null || !value.StartsWith("@string/"))
				return value;
			string name = value.Substring(8);
			string dir = Path.Combine(ResourceTable.ResourcesDir(asm), "values");
			if (Directory.Exists(dir))
			{
				foreach (string f in Directory.GetFiles(dir, "*.xml"))
				{
					XElement s = XDocument.Load(f).Root.Elements("string").FirstOrDefault(x => (string)x.Attribute("name") == name);
					if (s != null)
						return s.Value;
				}
			}
			return value;
		}
	}
}
