using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using NinjaTrader.Host;
using NinjaTrader.NinjaScript.DrawingTools;
using NinjaTrader.NinjaScript.Indicators.OBVIVAN;
using Xunit;

// One chart at a time: the Windows Forms timer and its message pump belong to one thread.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Makes 1-minute bars of a known shape and runs EvvaTro over them the way the host joins it.</summary>
static class Charts
{
	public const int Day = 1440;
	public static readonly DateTime Start = new DateTime(2026, 11, 2);
	private static readonly HashSet<string> made = new HashSet<string>();

	/// <summary>Every hour a swing high at :10 and a swing low at :40 (a 60-minute triangle of 8 points),
	/// on a daily sine of 20 points that rises a little each day, so that coarser series swing daily.</summary>
	public static double Waves(int minute)
	{
		return Triangle(minute) + 20 * Math.Sin(2 * Math.PI * minute / Day) + 0.001 * minute;
	}

	/// <summary>The hourly swings on a trend of 3 points an hour that turns after two days; sign 1 rises first.</summary>
	public static Func<int, double> Turn(int sign)
	{
		return m => Triangle(m) + sign * 0.05 * (m < 2 * Day ? m : 4 * Day - m);
	}

	private static double Triangle(int minute)
	{
		int d = ((minute - 10) % 60 + 60) % 60;
		return 1000 + 4 * (1 - Math.Min(d, 60 - d) / 15.0);
	}

	/// <summary>A CSV file of 1-minute bars from Start, the bar closing at minute m at price(m), open at
	/// the close and a tick each way.</summary>
	public static string Bars(string name, int minutes, Func<int, double> price)
	{
		string path = Path.Combine(Path.GetTempPath(), "evvatro-" + name + ".csv");
		if (made.Add(path))
			File.WriteAllLines(path, Enumerable.Range(1, minutes).Select(m => string.Format(
				"{0:yyyy-MM-dd HH:mm},{1},{2},{3},{1}", Start.AddMinutes(m), price(m), price(m) + 0.25, price(m) - 0.25)));
		return path;
	}

	public static string Waves16 { get { return Bars("waves", 16 * Day, Waves); } }

	/// <summary>Applies EvvaTro to a chart, where the licence is refused, then gives it the settings and
	/// begins behind the check: loads the bars, then closes the chart.</summary>
	public static ChartHost Run(EvvaTro indicator, string bars, int minutes = 5, Action<EvvaTro> set = null)
	{
		ChartHost chart = new ChartHost(bars, minutes);
		Assert.False(chart.Apply(indicator));
		if (set != null)
			set(indicator);
		chart.Load(indicator);
		Assert.DoesNotContain(chart.Output, line => line.StartsWith("Error"));
		chart.Open(indicator, 0);
		return chart;
	}

	public static List<DrawingObject> Drawn(this EvvaTro indicator, params string[] kinds)
	{
		return indicator.DrawObjects.Values.Where(d => kinds.Contains(d.Kind)).OrderBy(d => d.Time).ToList();
	}

	/// <summary>The time of the primary bar that drew: the second to last.</summary>
	public static DateTime DrawnAt(this EvvaTro indicator)
	{
		return indicator.BarsArray[0].Time.GetValueAt(indicator.BarsArray[0].Count - 2);
	}

	public static T Field<T>(this EvvaTro indicator, string name)
	{
		return (T)typeof(EvvaTro).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(indicator);
	}

	public static List<EvvaTro.CalvilioPivotPoint> Pivots(this EvvaTro indicator, int list)
	{
		return indicator.Field<List<List<EvvaTro.CalvilioPivotPoint>>>("MASTERLIST")[list];
	}
}
