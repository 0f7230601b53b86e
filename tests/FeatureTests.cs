using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Media;
using System.Xml.Serialization;
using NinjaTrader.Data;
using NinjaTrader.Gui;
using NinjaTrader.Host;
using NinjaTrader.NinjaScript;
using NinjaTrader.NinjaScript.Indicators.OBVIVAN;
using Xunit;

/// <summary>One test for each feature of the indicator, run as the host joins it.</summary>
public class FeatureTests
{
	/// <summary>
	/// Refusal path: Apply reports false, the state stays at SetDefaults, no bar series are added,
	/// and the single output line carries the vendor contact details. The plot and the eight pivot
	/// lists already exist at that point.
	/// </summary>
	[Fact]
	public void StartStopsAtTheRefusedLicence()
	{
		ChartHost chart = new ChartHost(Charts.Bars("day", Charts.Day, Charts.Waves), 5);
		EvvaTro indicator = new EvvaTro();
		Assert.False(chart.Apply(indicator));
		Assert.Equal("EvvaTro", indicator.Name);
		Assert.Equal("CrossoverLine", indicator.Plots.Single().Name);
		Assert.Equal(8, indicator.Field<IList>("MASTERLIST").Count);
		Assert.Equal(State.SetDefaults, indicator.State);
		Assert.Empty(indicator.BarsArray);
		string refusal = Assert.Single(chart.Output);
		Assert.Contains("https://vendor.example", refusal);
		Assert.Contains("register@vendor.example", refusal);
	}

	[Fact]
	public void SetTimePicksTheSeriesAndBucket()
	{
		EvvaTro indicator = new EvvaTro();
		// FIFTEEN maps to series 6 with 15-minute buckets, so every arrow lands on a quarter hour,
		// such as 10:00, 10:15 or 10:30.
		Charts.Run(indicator, Charts.Waves16, 5, i => { i.UseFixedTime = true; i.eCalvilioTimeToCheck = eCalvilioTimeSearch1.FIFTEEN; });
		Assert.Equal(6, indicator.Field<int>("nBarsInProgress"));
		Assert.Equal(15, indicator.Field<int>("tChartTimeFrameInMinutes"));
		Assert.NotEmpty(indicator.Pivots(5));
		Assert.All(indicator.Drawn("ArrowUp", "ArrowDown"), a => Assert.Equal(0, a.Time.Minute % 15));
	}

	[Fact]
	public void SwingsAreProjectedByEachDayOffset()
	{
		EvvaTro indicator = new EvvaTro();
		Charts.Run(indicator, Charts.Waves16);
		// The wave data peaks at 10:10 on the first day. The 7- and 14-day offsets project that
		// high forward, and at +14 days both offsets hit the same time, so it appears twice.
		DateTime high = Charts.Start.AddHours(10).AddMinutes(10);
		List<EvvaTro.CalvilioPivotPoint> pivots = indicator.Pivots(3);
		Func<DateTime, IEnumerable<int>> at = time => pivots.Where(p => p.Time == time).Select(p => p.PivotType);
		Assert.Equal(new[] { -1 }, at(high.AddDays(7)));
		Assert.Equal(new[] { -1, -1 }, at(high.AddDays(14)));
		Assert.Equal(new[] { 1 }, at(high.AddDays(7).AddMinutes(30)));
		Assert.All(pivots, p => Assert.Equal(p.PivotType == -1 ? 10 : 40, p.Time.Minute));
		// The smallest offset is 7 days, so no projection can fall in the first week.
		Assert.DoesNotContain(pivots, p => p.Time < Charts.Start.AddDays(7));
	}

	[Fact]
	public void ShiftSignalTimeMovesTheDrawnTimesByABar()
	{
		EvvaTro indicator = new EvvaTro();
		// With 5-minute bars, one bar back moves highs from :10 to :05 and lows from :40 to :35.
		Charts.Run(indicator, Charts.Waves16, 5, i => i.ShiftSignalTime = true);
		Assert.All(indicator.Drawn("ArrowDown"), a => Assert.Equal(5, a.Time.Minute));
		Assert.All(indicator.Drawn("ArrowUp"), a => Assert.Equal(35, a.Time.Minute));
		Assert.NotEmpty(indicator.Drawn("ArrowUp"));
	}

	[Fact]
	public void DrawsArrowsLabelsAndLinesAtThePivots()
	{
		EvvaTro indicator = new EvvaTro();
		ChartHost chart = Charts.Run(indicator, Charts.Waves16);
		Bars bars = indicator.BarsArray[0];
		DateTime now = indicator.DrawnAt();
		var up = indicator.Drawn("ArrowUp");
		var down = indicator.Drawn("ArrowDown");
		Assert.All(up, a =>
		{
			Assert.Equal(40, a.Time.Minute);
			Assert.Same(Brushes.Green, a.Brush);
			// Arrows sit 5 ticks of 0.25 beyond the bar, for example 1.25 below the low for an up
			// arrow.
			Assert.Equal(bars.GetLow(bars.GetBar(a.Time)) - 5 * 0.25, a.Y, 6);
		});
		Assert.All(down, a =>
		{
			Assert.Equal(10, a.Time.Minute);
			Assert.Same(Brushes.Red, a.Brush);
			Assert.Equal(bars.GetHigh(bars.GetBar(a.Time)) + 5 * 0.25, a.Y, 6);
		});
		var arrows = up.Concat(down).OrderBy(a => a.Time).ToList();
		// The earliest arrow lies within the last 200 hours.
		Assert.True(arrows.First().Time > now.AddHours(-200) && arrows.First().Time < now.AddHours(-199));
		Assert.Equal(21, arrows.Count(a => a.Time >= now));
		Assert.All(indicator.Drawn("Text"), t => Assert.Equal(t.Time.ToString("H:mm"), t.Text));
		Assert.Equal(arrows.Count, indicator.Drawn("Text").Count);

		var last = arrows.Last(a => a.Time < now);
		var next = arrows.First(a => a.Time >= now);
		// The last output line is the time of the next pivot ahead.
		Assert.Equal(next.Time.ToString(), chart.Output.Last());
		var line = indicator.DrawObjects["Line"];
		// The line runs from the last past pivot to the next one at the last arrow's height,
		// dashed and 2 wide.
		Assert.Equal(new object[] { last.Time, next.Time, last.Y, DashStyleHelper.Dash, 2 }, new object[] { line.Time, line.EndTime, line.Y, line.DashStyle, line.Width });
		var close = indicator.DrawObjects["AClose"];
		Assert.Equal(new object[] { last.Time, next.Time, bars.GetOpen(bars.GetBar(last.Time)), Brushes.Tan }, new object[] { close.Time, close.EndTime, close.Y, close.Brush });
	}

	[Fact]
	public void TimeLinesMarkEachStartedInterval()
	{
		EvvaTro indicator = new EvvaTro();
		Charts.Run(indicator, Charts.Waves16, 5, i => i.DisplayTimeLines = true);
		var pivots = indicator.Field<List<EvvaTro.CalvilioPivotPoint>>("drawList");
		DateTime now = indicator.DrawnAt();
		for (int i = 1; i < pivots.Count; i++)
		{
			DateTime start = pivots[i - 1].Time, end = pivots[i].Time;
			// Lines exist only for intervals that began before now.
			Assert.Equal(start < now, indicator.DrawObjects.ContainsKey("hundred" + i));
			if (start >= now)
				continue;
			foreach (var line in new[] { Tuple.Create("hundred", 1.0, Brushes.Gray), Tuple.Create("twentyFive", 0.25, Brushes.Aqua), Tuple.Create("fifty", 0.5, Brushes.YellowGreen), Tuple.Create("SeventyFive", 0.75, Brushes.Aqua) })
			{
				var drawn = indicator.DrawObjects[line.Item1 + i];
				// Each line sits at its fraction of the interval. For 10:10 to 10:40, the 0.25
				// line is at 10:17:30.
				Assert.InRange((drawn.Time - start.AddTicks((long)((end - start).Ticks * line.Item2))).TotalSeconds, -1, 1);
				Assert.Equal(new object[] { line.Item3, DashStyleHelper.Solid, 1 }, new object[] { drawn.Brush, drawn.DashStyle, drawn.Width });
			}
		}
	}

	[Theory]
	[InlineData(1)]
	[InlineData(-1)]
	public void TrendColoursTheBackgroundAndSoundsAtEachChange(int sign)
	{
		EvvaTro indicator = new EvvaTro();
		ChartHost chart = Charts.Run(indicator, Charts.Bars("turn" + sign, 4 * Charts.Day, Charts.Turn(sign)), 5, i => { i.ShowTrendBackground = true; i.PlaySound = true; });
		// Bar 12 * 24 is one day into 5-minute bars.
		Brush first = indicator.BackBrushes.GetValueAt(12 * 24), last = indicator.BackBrushes.GetValueAt(indicator.BarsArray[0].Count - 1);
		Assert.Equal(sign > 0 ? "#FF008000" : "#FFFF0000", first.Color);
		Assert.Equal(sign > 0 ? "#FFFF0000" : "#FF008000", last.Color);
		Assert.Equal(0.1, first.Opacity);
		Assert.Equal(sign > 0 ? indicator.BuySoundFile : indicator.SellSoundFile, chart.Sounds.First());
		Assert.Equal(sign > 0 ? indicator.SellSoundFile : indicator.BuySoundFile, chart.Sounds.Last());
		// Consecutive sounds always differ, so a sound plays only when the trend flips.
		Assert.All(chart.Sounds.Skip(1).Zip(chart.Sounds, (sound, before) => sound != before), Assert.True);
	}

	[Fact]
	public void CrossoverLinePlotsTheEmaInTheColourOfItsSlope()
	{
		EvvaTro indicator = new EvvaTro();
		Charts.Run(indicator, Charts.Waves16, 5, i => { i.ColorSwitchStrength = 50; i.CrossoverLineWidth = 3; i.CrossoverLineStyle = DashStyleHelper.Dash; });
		Series<double> ema = null;
		indicator.TriggerCustomEvent(o => ema = indicator.EMA(50), 0, null);
		Assert.Equal(3, indicator.Plots[0].Width);
		Assert.Equal(DashStyleHelper.Dash, indicator.Plots[0].DashStyleHelper);
		// The check starts at bar 100, and a flat slope counts as not rising, so it gets Aqua.
		for (int i = 100; i < indicator.BarsArray[0].Count; i++)
		{
			Assert.Equal(ema.GetValueAt(i), indicator.CrossoverLine.GetValueAt(i));
			Assert.Same(ema.GetValueAt(i) > ema.GetValueAt(i - 1) ? Brushes.LimeGreen : Brushes.Aqua, indicator.PlotBrushes[0].GetValueAt(i));
		}
	}

	[Fact]
	public void RefreshTimerRedrawsWhileTheChartIsOpen()
	{
		ChartHost chart = new ChartHost(Charts.Waves16, 5);
		EvvaTro indicator = new EvvaTro();
		chart.Apply(indicator);
		indicator.UseTimeRefresh = true;
		indicator.TimeRefreshInSeconds = 1;
		chart.Load(indicator);
		indicator.DrawObjects.Clear();
		chart.Open(indicator, 2.5);
		Assert.NotEmpty(indicator.Drawn("ArrowUp"));
		indicator.DrawObjects.Clear();
		// DoEvents pumps messages so any timer tick would be delivered. After the chart closes,
		// none may redraw.
		for (DateTime end = DateTime.Now.AddSeconds(1.5); DateTime.Now < end; System.Threading.Thread.Sleep(10))
			System.Windows.Forms.Application.DoEvents();
		Assert.Empty(indicator.DrawObjects);
	}

	[Fact]
	public void GetStatsDotsEachCompletedIntervalAndKeepsItsTrades()
	{
		EvvaTro indicator = new EvvaTro();
		Charts.Run(indicator, Charts.Waves16);
		Series<double> ema = null;
		indicator.TriggerCustomEvent(o => { indicator.getStats(); ema = indicator.EMA(120); }, 0, null);
		Bars bars = indicator.BarsArray[0];
		var pivots = indicator.Field<List<EvvaTro.CalvilioPivotPoint>>("drawList");
		var trades = indicator.Field<List<EvvaTro.BaseLineInfo>>("TradeList");
		int completed = pivots.FindIndex(p => p.Time > bars.Time.GetValueAt(bars.Count - 1)) - 1;
		for (int i = 0; i < completed; i++)
		{
			int bar = bars.GetBar(pivots[i].Time);
			var dot = indicator.DrawObjects["dot" + i];
			Assert.Equal(new object[] { pivots[i].Time, bars.GetClose(bar), Brushes.Yellow }, new object[] { dot.Time, dot.Y, dot.Brush });
			bool withTrend = pivots[i].PivotType == -1 ? ema.GetValueAt(bar) > bars.GetClose(bar) : ema.GetValueAt(bar) < bars.GetClose(bar);
			var trade = trades.SingleOrDefault(t => t.Time == pivots[i].Time);
			Assert.Equal(withTrend, trade != null);
			if (trade != null)
			{
				// A high's move counts downwards. For example, close 100 at the high and 98 at the
				// next pivot gives -2 / 0.25 = -8, and Ticks is 8.
				double move = (bars.GetClose(bars.GetBar(pivots[i + 1].Time)) - bars.GetClose(bar)) * -pivots[i].PivotType;
				Assert.Equal((int)(move / 0.25), -trade.Ticks);
				Assert.Equal(pivots[i].PivotType == 1 ? "Up Trend" : "Down Trend", trade.TrendName);
			}
		}
		Assert.Contains(trades, t => t.TrendName == "Up Trend");
		Assert.Contains(trades, t => t.TrendName == "Down Trend");
		// Only completed intervals get a dot. The interval still open has none.
		Assert.False(indicator.DrawObjects.ContainsKey("dot" + (completed + 1)));
	}

	[Fact]
	public void LoadFullListToTestHarvestsWithTheGivenStrength()
	{
		EvvaTro indicator = new EvvaTro();
		Charts.Run(indicator, Charts.Waves16);
		int before = indicator.Pivots(0).Count;
		indicator.TriggerCustomEvent(o => indicator.LoadFullListToTest(8), 1, null);
		// Strength 8 adds no pivots beyond those already loaded.
		Assert.Equal(before, indicator.Pivots(0).Count);
		indicator.TriggerCustomEvent(o => indicator.LoadFullListToTest(20), 1, null);
		DateTime low = Charts.Start.AddDays(15).AddHours(23).AddMinutes(40);
		// Strength 20 adds only the projections of the low at day 15, 23:40.
		Assert.Equal(new[] { low.AddDays(7), low.AddDays(14) }, indicator.Pivots(0).Skip(before).Where(p => p.PivotType == 1).Select(p => p.Time));
	}

	[Fact]
	public void GetTimeReadsTheNameAndFallsBackToFive()
	{
		EvvaTro indicator = new EvvaTro();
		Assert.Equal(eCalvilioTimeSearch1.SIXTY, indicator.GetTime("SIXTY"));
		Assert.Equal(eCalvilioTimeSearch1.ONE, indicator.GetTime("ONE"));
		// Name matching is case-sensitive. Unknown names and null fall back to FIVE.
		Assert.Equal(eCalvilioTimeSearch1.FIVE, indicator.GetTime("sixty"));
		Assert.Equal(eCalvilioTimeSearch1.FIVE, indicator.GetTime(null));
	}

	[Fact]
	public void SavedSettingsRestoreEveryColour()
	{
		EvvaTro saved = new EvvaTro();
		var brushes = typeof(EvvaTro).GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Where(p => p.PropertyType == typeof(Brush)).ToList();
		for (int i = 0; i < brushes.Count; i++)
			brushes[i].SetValue(saved, new Brush("#FF1020" + i.ToString("X2")) { Opacity = 0.5 });
		XmlSerializer serializer = new XmlSerializer(typeof(EvvaTro));
		StringWriter workspace = new StringWriter();
		serializer.Serialize(workspace, saved);
		EvvaTro restored = (EvvaTro)serializer.Deserialize(new StringReader(workspace.ToString()));
		Assert.Equal(14, brushes.Count);
		Assert.All(brushes, p => Assert.Equal(Serialize.BrushToString((Brush)p.GetValue(saved)), Serialize.BrushToString((Brush)p.GetValue(restored))));
	}
}
