// Stand-in of the trading platform's scripting API: the plain types, enums and attributes that
// src/EvvaTro.cs names, with only the members it calls. The platform itself is not here.
using System;
using System.Globalization;
using System.IO;
using System.Windows.Media;

namespace NinjaTrader.Core
{
	public static class Globals
	{
		/// <summary>Stands for the platform's install folder: here, the folder the program runs from.</summary>
		public static string InstallDir { get { return AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar); } }
	}
}

namespace NinjaTrader.Custom
{
	/// <summary>The resource type that the Display attributes name; nothing reads it here.</summary>
	public class Resource { }
}

namespace NinjaTrader.Cbi
{
	public class MasterInstrument
	{
		public string Name { get; set; }
	}

	public class Instrument
	{
		public Instrument(string name) { MasterInstrument = new MasterInstrument { Name = name }; }
		public MasterInstrument MasterInstrument { get; private set; }
	}
}

namespace NinjaTrader.Gui.Chart
{
	public enum ScaleJustification { Right }
}

namespace NinjaTrader.Gui.Tools
{
	public class SimpleFont
	{
		public SimpleFont(string family, double size) { Family = family; Size = size; }
		public string Family { get; set; }
		public double Size { get; set; }
		public bool Bold { get; set; }
	}
}

namespace NinjaTrader.Gui
{
	public enum DashStyleHelper { Solid, Dash }

	public enum PlotStyle { Line }

	public class Stroke
	{
		public Stroke(Brush brush, DashStyleHelper dashStyle, int width) { Brush = brush; DashStyleHelper = dashStyle; Width = width; }
		public Brush Brush { get; set; }
		public DashStyleHelper DashStyleHelper { get; set; }
		public int Width { get; set; }
	}

	/// <summary>Writes a brush as text for a saved workspace, and reads it back.</summary>
	public static class Serialize
	{
		public static string BrushToString(Brush brush)
		{
			return brush.Color + " " + brush.Opacity.ToString(CultureInfo.InvariantCulture);
		}

		public static Brush StringToBrush(string text)
		{
			string[] parts = text.Split(' ');
			Brush brush = new Brush(parts[0]) { Opacity = double.Parse(parts[1], CultureInfo.InvariantCulture) };
			brush.Freeze();
			return brush;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class CategoryOrderAttribute : Attribute
	{
		public CategoryOrderAttribute(string category, int order) { Category = category; Order = order; }
		public string Category { get; private set; }
		public int Order { get; private set; }
	}

	[AttributeUsage(AttributeTargets.Property)]
	public class PropertyEditorAttribute : Attribute
	{
		public PropertyEditorAttribute(string key) { Key = key; }
		public string Key { get; private set; }
		public string Filter { get; set; }
	}
}

namespace NinjaTrader.NinjaScript
{
	public enum State { SetDefaults, Configure, Historical, Terminated }

	public enum Calculate { OnEachTick }

	[AttributeUsage(AttributeTargets.Property)]
	public class NinjaScriptPropertyAttribute : Attribute { }

	public class Plot
	{
		public Plot(NinjaTrader.Gui.Stroke stroke, NinjaTrader.Gui.PlotStyle style, string name)
		{
			Brush = stroke.Brush;
			DashStyleHelper = stroke.DashStyleHelper;
			Width = stroke.Width;
			PlotStyle = style;
			Name = name;
		}

		public string Name { get; set; }
		public Brush Brush { get; set; }
		public NinjaTrader.Gui.DashStyleHelper DashStyleHelper { get; set; }
		public NinjaTrader.Gui.PlotStyle PlotStyle { get; set; }
		public int Width { get; set; }
	}
}
