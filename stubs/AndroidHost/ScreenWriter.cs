// Part of the start (the Android stand-in's screen): draws what the user would see as text.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Android.App;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace AndroidHost
{
	internal sealed class ScreenWriter
	{
		private readonly Assembly asm;
		private readonly StringBuilder sb = new StringBuilder();

		internal ScreenWriter(Assembly asm)
		{
			this.asm = asm;
		}

		internal string Write(Activity activity)
		{
			Dialog top = HostState.TopDialog;
			ZXing.Mobile.MobileBarcodeScanner scanner;
			bool scanning;
			Android.Content.Intent camera;
			lock (HostState.Lock)
			{
				scanner = HostState.PendingScanner;
				scanning = HostState.PendingScan != null;
				camera = HostState.PendingIntent;
			}
			string under = activity == null ? "(no activity)" : activity.GetType().Name + ": " + (activity.ContentLayoutName ?? "(no content)");
			if (scanning)
			{
				sb.AppendLine("=== barcode scanner (over " + under + ") ===");
				if (scanner != null)
				{
					Line("top", scanner.TopText);
					Line("bottom", scanner.BottomText);
				}
				sb.AppendLine("answer: barcode CODE | dialog back");
			}
			else if (top != null)
				WriteDialog(top, under);
			else
			{
				sb.AppendLine("=== " + under + " ===");
				if (activity != null && activity.ContentView != null)
					WriteTree(activity.ContentView, "");
			}
			if (camera != null)
				sb.AppendLine("camera open: answer with photo");
			return sb.ToString().TrimEnd();
		}

		private void Line(string label, string value)
		{
			if (!string.IsNullOrEmpty(value))
				sb.AppendLine(label + ": " + value);
		}

		private void WriteDialog(Dialog d, string under)
		{
			string kind = d.GetType().Name;
			string title = d.Title == null ? "" : " \"" + d.Title + "\"";
			string layout = d.LayoutName == null ? "" : " layout " + d.LayoutName;
			sb.AppendLine("=== " + kind + title + layout + " (over " + under + ") ===");
			DatePickerDialog dp = d as DatePickerDialog;
			if (dp != null)
			{
				sb.AppendLine("date: " + dp.Date.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture));
				sb.AppendLine("answer: date YYYY-MM-DD | dialog positive | dialog negative | dialog back");
				return;
			}
			AlertDialog a = d as AlertDialog;
			if (a != null)
			{
				Line("message", a.Message);
				if (a.Items != null)
					for (int i = 0; i < a.Items.Length; i++)
						sb.AppendLine("  item " + i + ": " + a.Items[i]);
				if (a.PositiveText != null)
					sb.AppendLine("  positive: " + a.PositiveText);
				if (a.NegativeText != null)
					sb.AppendLine("  negative: " + a.NegativeText);
			}
			if (d.Content != null)
				WriteTree(d.Content, "");
			if (!d.Cancelable)
				sb.AppendLine("(not cancelable)");
		}

		private string IdName(View v)
		{
			if (v.Id == 0)
				return null;
			return v.LayoutIdName ?? ResourceTable.IdName(asm, v.Id) ?? "#" + v.Id;
		}

		private static string Hidden(View v)
		{
			if (v.Visibility == ViewStates.Gone)
				return " (gone)";
			if (v.Visibility == ViewStates.Invisible)
				return " (invisible)";
			return "";
		}

		/// <summary>One view: id, type, text, state.</summary>
		private string Describe(View v)
		{
			var parts = new List<string>();
			string id = IdName(v);
			if (id != null)
				parts.Add(id);
			parts.Add(v is LayoutContainer || v is PlainView ? v.ElementName : v.GetType().Name);
			CompoundButton cb = v as CompoundButton;
			if (cb != null)
				parts.Add(cb.Checked ? "[x]" : "[ ]");
			TextView tv = v as TextView;
			if (tv != null && (tv.Text.Length > 0 || !(tv is Button)))
				parts.Add("\"" + tv.Text.Replace("\n", "\\n") + "\"");
			ImageView iv = v as ImageView;
			if (iv != null && iv.ImageResource != 0)
				parts.Add("image " + (ResourceTable.Name(asm, "Drawable", iv.ImageResource) ?? "#" + iv.ImageResource));
			Android.Webkit.WebView wv = v as Android.Webkit.WebView;
			if (wv != null)
				parts.Add("url " + (wv.Url ?? "(none)"));
			RadioGroup rg = v as RadioGroup;
			if (rg != null && rg.CheckedRadioButtonId != -1)
			{
				View rb = rg.FindViewTraversal(rg.CheckedRadioButtonId);
				parts.Add("checked " + (rb != null ? IdName(rb) : ResourceTable.IdName(asm, rg.CheckedRadioButtonId) ?? "#" + rg.CheckedRadioButtonId));
			}
			if (!v.Enabled)
				parts.Add("(disabled)");
			if (v.HasFocus)
				parts.Add("(focus)");
			return string.Join(" ", parts) + Hidden(v);
		}

		private static bool IsShownWithin(View v, View row)
		{
			for (View p = v; p != null && p != row; p = p.ParentGroup)
				if (p.Visibility != ViewStates.Visible)
					return false;
			return row.Visibility == ViewStates.Visible;
		}

		private static bool Worth(View v)
		{
			return v.Id != 0 || (v is TextView && ((TextView)v).Text.Length > 0) || v is AdapterView || v is Android.Webkit.WebView;
		}

		private void WriteTree(View v, string indent)
		{
			AdapterView av = v as AdapterView;
			if (av != null)
			{
				WriteAdapterView(av, indent);
				return;
			}
			ViewGroup g = v as ViewGroup;
			if (g == null)
			{
				if (Worth(v))
					sb.AppendLine(indent + Describe(v));
				return;
			}
			if (v.Visibility != ViewStates.Visible)
			{
				if (v.Id != 0)
					sb.AppendLine(indent + Describe(v));
				return;
			}
			if (v.Id != 0 && (g is RadioGroup || !v.Enabled))
				sb.AppendLine(indent + Describe(v));
			foreach (View c in g.Children.ToArray())
				WriteTree(c, indent);
		}

		private void WriteAdapterView(AdapterView av, string indent)
		{
			IAdapter a = av.RawAdapter;
			if (av.Visibility != ViewStates.Visible || a == null)
			{
				sb.AppendLine(indent + Describe(av) + (a == null ? " (no adapter)" : ""));
				return;
			}
			try
			{
				av.DrawRows();
			}
			catch (Exception ex)
			{
				sb.AppendLine(indent + Describe(av) + " EXCEPTION drawing rows: " + ex.GetType().Name + ": " + ex.Message);
				return;
			}
			int count = a.Count;
			AbsSpinner sp = av as AbsSpinner;
			if (sp != null)
			{
				int pos = sp.SelectedPosition;
				View sel = av.RowAt(pos);
				string selText = sel == null ? "(none)" : RowText(sel);
				string prompt = sp is Spinner && ((Spinner)sp).Prompt != null ? " prompt \"" + ((Spinner)sp).Prompt + "\"" : "";
				sb.AppendLine(indent + Describe(av) + " selected " + pos + ": " + selText + prompt + " (" + count + " items)");
				for (int i = 0; i < count; i++)
				{
					View r = av.RowAt(i);
					if (r != null)
						sb.AppendLine(indent + "  item " + i + ": " + RowText(r));
				}
				return;
			}
			sb.AppendLine(indent + Describe(av) + " (" + count + " rows)");
			for (int i = 0; i < count; i++)
			{
				View r = av.RowAt(i);
				if (r == null)
				{
					if (i >= AdapterView.MaxRows)
					{
						sb.AppendLine(indent + "  ... " + (count - i) + " more rows not drawn");
						break;
					}
					continue;
				}
				sb.AppendLine(indent + "  row " + i + ": " + RowText(r));
			}
		}

		/// <summary>A row as drawn: its shown views with ids or text, in order.</summary>
		private string RowText(View row)
		{
			var parts = new List<string>();
			foreach (View d in row.Descendants())
			{
				if (d is ViewGroup && !(d is AdapterView) && d != row)
					continue;
				if (!IsShownWithin(d, row))
					continue;
				if (d == row && d is ViewGroup)
					continue;
				if (Worth(d))
					parts.Add(IdName(d) == null && d is TextView && !(d is CompoundButton) && !(d is EditText) ? "\"" + ((TextView)d).Text + "\"" : Describe(d));
			}
			return parts.Count == 0 ? "(empty)" : string.Join(" | ", parts);
		}
	}
}
