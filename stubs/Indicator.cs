// Stand-in of the platform's indicator base class (NinjaTrader.NinjaScript.Indicators.Indicator)
// and of the three built-in indicators EvvaTro reads (EMA, ATR, Swing). The chart stand-in
// (ChartHost) drives it; what the indicator draws, plots, colours and prints is kept here and
// there so that a caller can read it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using System.Xml.Serialization;
using NinjaTrader.Cbi;
using NinjaTrader.Data;
using NinjaTrader.Gui;
using NinjaTrader.Host;
using NinjaTrader.NinjaScript.DrawingTools;

namespace NinjaTrader.NinjaScript.Indicators
{
	public class Indicator
	{
		private readonly Dictionary<Tuple<Bars, Type, int>, Study> studies = new Dictionary<Tuple<Bars, Type, int>, Study>();

		public Indicator()
		{
			BarsArray = new List<Bars>();
			Plots = new List<Plot>();
			Values = new List<Series<double>>();
			PlotBrushes = new List<Series<Brush>>();
			BackBrushes = new Series<Brush>(() => BarsArray[0]);
			DrawObjects = new Dictionary<string, DrawingObject>();
		}

		public string Name { get; set; }
		public string Description { get; set; }
		public Calculate Calculate { get; set; }
		public bool IsOverlay { get; set; }
		public bool DisplayInDataBox { get; set; }
		public bool DrawOnPricePanel { get; set; }
		public bool PaintPriceMarkers { get; set; }
		public NinjaTrader.Gui.Chart.ScaleJustification ScaleJustification { get; set; }
		public bool IsSuspendedWhileInactive { get; set; }
		public bool IsAutoScale { get; set; }

		[XmlIgnore] public State State { get; internal set; }
		[XmlIgnore] public List<Plot> Plots { get; private set; }
		[XmlIgnore] public List<Series<double>> Values { get; private set; }
		[XmlIgnore] public List<Series<Brush>> PlotBrushes { get; private set; }
		/// <summary>The background brush of each primary bar.</summary>
		[XmlIgnore] public Series<Brush> BackBrushes { get; private set; }
		/// <summary>Every drawing object under its tag; drawing again under a tag replaces it.</summary>
		[XmlIgnore] public Dictionary<string, DrawingObject> DrawObjects { get; private set; }
		[XmlIgnore] public List<Bars> BarsArray { get; private set; }
		[XmlIgnore] public int BarsInProgress { get; internal set; }
		public BarsPeriod BarsPeriod { get { return BarsArray[0].BarsPeriod; } }
		public Bars Bars { get { return BarsArray[BarsInProgress]; } }
		public int CurrentBar { get { return Bars.CurrentBar; } }
		public int[] CurrentBars { get { return BarsArray.Select(b => b.CurrentBar).ToArray(); } }
		public Series<DateTime> Time { get { return Bars.Time; } }
		public Series<double> High { get { return Bars.High; } }
		public Series<double> Low { get { return Bars.Low; } }
		public Series<double> Close { get { return Bars.Close; } }
		public double TickSize { get { return Host.TickSize; } }
		public Instrument Instrument { get { return Host.Instrument; } }

		/// <summary>The background of the primary bar in progress.</summary>
		[XmlIgnore]
		public Brush BackBrush
		{
			get { return BackBrushes[0]; }
			set { BackBrushes[0] = value; }
		}

		/// <summary>Set by VendorLicense when the licence server refuses the product.</summary>
		internal string LicenseRefusal { get; private set; }
		internal ChartHost Host { get; set; }

		protected internal virtual void OnStateChange() { }
		protected internal virtual void OnBarUpdate() { }

		public void AddPlot(Stroke stroke, PlotStyle plotStyle, string name)
		{
			Plots.Add(new Plot(stroke, plotStyle, name));
			Values.Add(new Series<double>(() => BarsArray[0]));
			PlotBrushes.Add(new Series<Brush>(() => BarsArray[0]));
		}

		public void AddDataSeries(BarsPeriodType periodType, int value)
		{
			BarsArray.Add(Host.Minutes.Aggregate(value));
		}

		/// <summary>Asks the vendor's licence server for the product; a refusal stops the start.</summary>
		public void VendorLicense(string vendor, string product, string website, string email)
		{
			if (!LicenseServer.IsLicensed(vendor, product))
				LicenseRefusal = string.Format("{0} by {1} has no licence on this machine. To get one: {2} or {3}", product, vendor, website, email);
		}

		public void Print(object value) { Host.Output.Add(Convert.ToString(value)); }

		public void PlaySound(string file) { Host.Sounds.Add(file); }

		/// <summary>Puts the given series at its last bar in progress and calls back.</summary>
		public void TriggerCustomEvent(Action<object> callback, int barsIndex, object state)
		{
			BarsInProgress = barsIndex;
			Bars.CurrentBar = Bars.Count - 1;
			callback(state);
		}

		public Series<double> EMA(int period) { return Computed(period, b => new ExponentialAverage(b, period)).Values; }

		public Series<double> ATR(int period) { return Computed(period, b => new AverageTrueRange(b, period)).Values; }

		public Swing Swing(int strength) { return Computed(strength, b => new Swing(b, strength)); }

		/// <summary>One study per series in progress, kind and period, brought up to the bar in progress.</summary>
		private T Computed<T>(int period, Func<Bars, T> make) where T : Study
		{
			var key = Tuple.Create(Bars, typeof(T), period);
			Study study;
			if (!studies.TryGetValue(key, out study))
				studies[key] = study = make(Bars);
			study.Update();
			return (T)study;
		}
	}

	/// <summary>A value computed bar by bar from a series, up to its bar in progress.</summary>
	public abstract class Study
	{
		private int done = -1;
		protected readonly Bars Bars;
		protected readonly int Period;
		protected readonly List<double> Value = new List<double>();

		protected Study(Bars bars, int period)
		{
			Bars = bars;
			Period = period;
			Values = new Series<double>(() => bars, Value);
		}

		public Series<double> Values { get; private set; }

		internal void Update()
		{
			while (done < Bars.CurrentBar)
				Step(++done);
		}

		protected abstract void Step(int index);
	}

	/// <summary>Exponential moving average of the close, weight 2 / (period + 1), seeded with the first close.</summary>
	public class ExponentialAverage : Study
	{
		public ExponentialAverage(Bars bars, int period) : base(bars, period) { }

		protected override void Step(int i)
		{
			double close = Bars.GetClose(i);
			Value.Add(i == 0 ? close : Value[i - 1] + 2.0 / (Period + 1) * (close - Value[i - 1]));
		}
	}

	/// <summary>Average true range: the mean of the true ranges over the first bars, then Wilder's smoothing.</summary>
	public class AverageTrueRange : Study
	{
		public AverageTrueRange(Bars bars, int period) : base(bars, period) { }

		protected override void Step(int i)
		{
			double range = Bars.GetHigh(i) - Bars.GetLow(i);
			if (i == 0)
			{
				Value.Add(range);
				return;
			}
			double close = Bars.GetClose(i - 1);
			range = Math.Max(range, Math.Max(Math.Abs(Bars.GetHigh(i) - close), Math.Abs(Bars.GetLow(i) - close)));
			int n = Math.Min(i + 1, Period);
			Value.Add((Value[i - 1] * (n - 1) + range) / n);
		}
	}

	/// <summary>A bar whose high is above the highs of the strength bars on each side is a swing high,
	/// known strength bars later. SwingHigh holds the last swing high's value from that bar on, 0
	/// before the first; SwingLow likewise with lows.</summary>
	public class Swing : Study
	{
		private readonly List<double> lows = new List<double>();

		public Swing(Bars bars, int strength) : base(bars, strength)
		{
			SwingLow = new Series<double>(() => bars, lows);
		}

		public Series<double> SwingHigh { get { return Values; } }
		public Series<double> SwingLow { get; private set; }

		protected override void Step(int i)
		{
			Value.Add(i == 0 ? 0 : Value[i - 1]);
			lows.Add(i == 0 ? 0 : lows[i - 1]);
			int bar = i - Period;
			if (bar < Period)
				return;
			bool high = true, low = true;
			for (int k = bar - Period; k <= i; k++)
			{
				if (k == bar)
					continue;
				high &= Bars.GetHigh(bar) > Bars.GetHigh(k);
				low &= Bars.GetLow(bar) < Bars.GetLow(k);
			}
			for (int k = bar; k <= i; k++)
			{
				if (high)
					Value[k] = Bars.GetHigh(bar);
				if (low)
					lows[k] = Bars.GetLow(bar);
			}
		}
	}
}

namespace NinjaTrader.NinjaScript.DrawingTools
{
	/// <summary>What one Draw call placed on the chart. Lines and rectangles have an end; text has its words.</summary>
	public class DrawingObject
	{
		public string Kind, Tag, Text;
		public DateTime Time, EndTime;
		public double Y, EndY;
		public Brush Brush;
		public NinjaTrader.Gui.DashStyleHelper DashStyle;
		public int Width;
	}

	public static class Draw
	{
		public static DrawingObject ArrowUp(NinjaScript.Indicators.Indicator owner, string tag, bool isAutoScale, DateTime time, double y, Brush brush)
		{
			return Add(owner, new DrawingObject { Kind = "ArrowUp", Tag = tag, Time = time, Y = y, Brush = brush });
		}

		public static DrawingObject ArrowDown(NinjaScript.Indicators.Indicator owner, string tag, bool isAutoScale, DateTime time, double y, Brush brush)
		{
			return Add(owner, new DrawingObject { Kind = "ArrowDown", Tag = tag, Time = time, Y = y, Brush = brush });
		}

		public static DrawingObject Dot(NinjaScript.Indicators.Indicator owner, string tag, bool isAutoScale, DateTime time, double y, Brush brush)
		{
			return Add(owner, new DrawingObject { Kind = "Dot", Tag = tag, Time = time, Y = y, Brush = brush });
		}

		public static DrawingObject Line(NinjaScript.Indicators.Indicator owner, string tag, bool isAutoScale, DateTime startTime, double startY, DateTime endTime, double endY, Brush brush, NinjaTrader.Gui.DashStyleHelper dashStyle, int width, bool drawOnPricePanel = true)
		{
			return Add(owner, new DrawingObject { Kind = "Line", Tag = tag, Time = startTime, Y = startY, EndTime = endTime, EndY = endY, Brush = brush, DashStyle = dashStyle, Width = width });
		}

		public static DrawingObject Rectangle(NinjaScript.Indicators.Indicator owner, string tag, DateTime startTime, double startY, DateTime endTime, double endY, Brush brush)
		{
			return Add(owner, new DrawingObject { Kind = "Rectangle", Tag = tag, Time = startTime, Y = startY, EndTime = endTime, EndY = endY, Brush = brush });
		}

		public static DrawingObject Text(NinjaScript.Indicators.Indicator owner, string tag, bool isAutoScale, string text, DateTime time, double y, int yPixelOffset, Brush textBrush, NinjaTrader.Gui.Tools.SimpleFont font, System.Windows.TextAlignment alignment, Brush outlineBrush, Brush areaBrush, int areaOpacity)
		{
			return Add(owner, new DrawingObject { Kind = "Text", Tag = tag, Text = text, Time = time, Y = y, Brush = textBrush });
		}

		public static DrawingObject VerticalLine(NinjaScript.Indicators.Indicator owner, string tag, DateTime time, Brush brush, NinjaTrader.Gui.DashStyleHelper dashStyle, int width)
		{
			return Add(owner, new DrawingObject { Kind = "VerticalLine", Tag = tag, Time = time, Brush = brush, DashStyle = dashStyle, Width = width });
		}

		private static DrawingObject Add(NinjaScript.Indicators.Indicator owner, DrawingObject drawn)
		{
			owner.DrawObjects[drawn.Tag] = drawn;
			return drawn;
		}
	}
}
