using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Media;
using NinjaTrader.Data;
using NinjaTrader.Gui;
using NinjaTrader.Host;
using NinjaTrader.NinjaScript.Indicators.OBVIVAN;
using Xunit;

/// <summary>The rules, branches and error paths that the features rest on.</summary>
public class RuleTests
{
	/// <summary>
	/// Three days of the standard wave pattern.
	/// </summary>
	private static string Waves3 { get { return Charts.Bars("waves3", 3 * Charts.Day, Charts.Waves); } }

	/// <summary>
	/// A chart period that is not a listed bucket maps to series 1 with 1-minute buckets. The
	/// average gap instead drops to the nearest lower bucket, for example 7 to 5.
	/// </summary>
	[Theory]
	[InlineData(true, 15, 6, 15)]
	[InlineData(true, 7, 1, 1)]
	[InlineData(false, 7, 4, 5)]
	[InlineData(false, 10, 5, 10)]
	[InlineData(false, 60, 8, 60)]
	[InlineData(false, 2, 2, 2)]
	public void ChartPeriodOrAverageGapPicksTheTimeframe(bool useChart, int minutes, int series, int bucket)
	{
		EvvaTro indicator = new EvvaTro();
		Charts.Run(indicator, Waves3, minutes, i => i.UseChartTimeFrame = useChart);
		Assert.Equal(series, indicator.Field<int>("nBarsInProgress"));
		Assert.Equal(bucket, indicator.Field<int>("tChartTimeFrameInMinutes"));
	}

	[Fact]
	public void DayOffsetsAreForcedOrTurnedOff()
	{
		DateTime high = Charts.Start.AddHours(10).AddMinutes(10);
		EvvaTro forced = new EvvaTro();
		// NoDaysShowed overrides the offsets to 6 and 3, ignoring the given 2. Offsets 3 + 3 and 6
		// both land on +6 days, giving two entries.
		Charts.Run(forced, Charts.Waves16, 5, i => { i.NoDaysShowed = true; i.DaysBackSearch3 = 2; });
		Assert.Equal(new[] { 6, 3 }, new[] { forced.DaysBackSearch3, forced.DaysBackSearch4 });
		Assert.Single(forced.Pivots(3), p => p.Time == high.AddDays(3));
		Assert.Equal(2, forced.Pivots(3).Count(p => p.Time == high.AddDays(6)));

		EvvaTro off = new EvvaTro();
		// A negative offset is clamped to 0, which turns that projection off.
		Charts.Run(off, Charts.Waves16, 5, i => i.DaysBackSearch1 = -3);
		Assert.Equal(0, off.DaysBackSearch1);
		Assert.DoesNotContain(off.Pivots(3), p => p.Time == high.AddDays(7));
		Assert.Single(off.Pivots(3), p => p.Time == high.AddDays(14));
	}

	[Fact]
	public void SeriesTooShortAreLeftOut()
	{
		EvvaTro early = new EvvaTro();
		// Four hours of bars are too few to draw anything.
		Charts.Run(early, Charts.Bars("hours4", 4 * 60, Charts.Waves));
		Assert.Empty(early.DrawObjects);
		Assert.Empty(early.Pivots(0));

		EvvaTro indicator = new EvvaTro();
		Charts.Run(indicator, Charts.Bars("hours7", 7 * 60, Charts.Waves));
		// Seven hours fill the short offset list but leave list 7 empty.
		Assert.Empty(indicator.Pivots(7));
		Assert.NotEmpty(indicator.Pivots(3));

		EvvaTro hourly = new EvvaTro();
		Charts.Run(hourly, Charts.Bars("hours7", 7 * 60, Charts.Waves), 5, i => { i.UseFixedTime = true; i.eCalvilioTimeToCheck = eCalvilioTimeSearch1.SIXTY; });
		Assert.Empty(hourly.DrawObjects);
	}

	[Theory]
	[InlineData(false, "-1 09:00|1 10:15|-1 10:30|-1 10:45")]
	[InlineData(true, "-1 08:45|1 10:00|-1 10:15|-1 10:30")]
	public void DrawListAveragesRunsFloorsShiftsAndSkipsRepeats(bool shift, string expected)
	{
		EvvaTro indicator = new EvvaTro { ShiftSignalTime = shift };
		// The pivots are built oldest first and then reversed, so the list is newest first.
		var pivots = new[] { "1 08:00", "-1 09:00", "1 10:10", "1 10:30", "-1 10:37", "1 10:44", "-1 10:50", "1 11:30", "-1 12:00", "1 12:30" }
			.Select(p => new EvvaTro.CalvilioPivotPoint(int.Parse(p.Split(' ')[0]), Charts.Start.Add(TimeSpan.Parse(p.Split(' ')[1])))).Reverse().ToList();
		typeof(EvvaTro).GetField("MASTERLIST", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(indicator, new List<List<EvvaTro.CalvilioPivotPoint>> { pivots });
		// Highs at 10:10 and 10:30 average to 10:20, which floors to 10:15. The high at 10:44
		// floors to 10:30, the time already taken, so it is skipped. The shifted case moves every
		// time back one 15-minute bucket.
		indicator.LoadFullDrawList(1, 15);
		Assert.Equal(expected, string.Join("|", indicator.Field<List<EvvaTro.CalvilioPivotPoint>>("drawList").Select(p => p.PivotType + " " + p.Time.ToString("HH:mm"))));
	}

	[Fact]
	public void LookBackAndTimesAheadBoundTheDrawing()
	{
		EvvaTro indicator = new EvvaTro();
		Charts.Run(indicator, Charts.Waves16, 5, i => { i.HoursLookBack = 5; i.NumberOfTimesAhead = 3; });
		DateTime now = indicator.DrawnAt();
		var arrows = indicator.Drawn("ArrowUp", "ArrowDown");
		Assert.Equal(10, arrows.Count(a => a.Time < now));
		// Three times ahead yields four arrows at or after now.
		Assert.Equal(4, arrows.Count(a => a.Time >= now));
		Assert.True(arrows.Last().Time < now.AddHours(2));
		Assert.True(arrows.First().Time > now.AddHours(-5));
	}

	[Fact]
	public void NonTradeColourMarksPastPivotsAgainstTheEma()
	{
		EvvaTro indicator = new EvvaTro();
		Charts.Run(indicator, Charts.Waves16, 5, i => i.DisplayNonTradeColor = true);
		Bars bars = indicator.BarsArray[0];
		var past = indicator.Drawn("ArrowUp", "ArrowDown").Where(a => a.Time < indicator.DrawnAt()).ToList();
		Assert.All(past, a =>
		{
			int bar = bars.GetBar(a.Time);
			double ema = indicator.CrossoverLine.GetValueAt(bar), close = bars.GetClose(bar);
			bool against = a.Kind == "ArrowUp" ? ema > close : ema < close;
			Assert.Same(against ? Brushes.Yellow : a.Kind == "ArrowUp" ? Brushes.Green : Brushes.Red, a.Brush);
		});
		Assert.Contains(past, a => a.Brush == Brushes.Yellow);
		Assert.Contains(past, a => a.Brush != Brushes.Yellow);
	}

	[Fact]
	public void AtrRectanglesFollowTheBarThatOpensAtThePredictedPivot()
	{
		EvvaTro indicator = new EvvaTro();
		ChartHost first = Charts.Run(indicator, Charts.Bars("waves9", 9 * Charts.Day, Charts.Waves));
		// The first run ends before the predicted pivot's bar opens, so there are no rectangles
		// yet.
		DateTime next = Charts.Start.AddDays(9).AddMinutes(10);
		Assert.Equal(next.ToString(), first.Output.Last());
		Assert.Empty(indicator.Drawn("Rectangle"));

		// Adding 15 minutes creates the bar that opens at the predicted time, which is second to
		// last.
		ChartHost reloaded = new ChartHost(Charts.Bars("waves9-15", 9 * Charts.Day + 15, Charts.Waves), 5);
		reloaded.Load(indicator);
		Assert.Equal("", string.Join("\n", reloaded.Output.Where(l => l.StartsWith("Error"))));
		Bars bars = indicator.BarsArray[0];
		int bar = bars.Count - 2;
		Assert.Equal(next, bars.Time.GetValueAt(bar));
		var below = indicator.DrawObjects["ATRR" + bar];
		var above = indicator.DrawObjects["ATRR1" + bar];
		double close = bars.GetClose(bar - 1), range = close - below.EndY;
		Assert.True(range > 0);
		Assert.Equal(new object[] { close, close, Brushes.Red, Brushes.Green }, new object[] { below.Y, above.Y, below.Brush, above.Brush });
		// Both rectangles start at the previous bar's close. The upper one reaches three times the
		// lower range; for example, close 100 and lower end 98 give an upper end of 106.
		Assert.Equal(close + 3 * range, above.EndY, 6);
	}

	[Fact]
	public void TimeLinesFollowTheirSettings()
	{
		EvvaTro indicator = new EvvaTro();
		Charts.Run(indicator, Charts.Waves16, 5, i =>
		{
			i.DisplayTimeLines = true;
			i.DisplayMidLine = false;
			i.EndLine = Brushes.Tan;
			i.EndLineStyle = DashStyleHelper.Dash;
			// A width of 0 is drawn as 1.
			i.EndLineWidth = 0;
			i.FirstLinePercentage = -20;
		});
		var pivots = indicator.Field<List<EvvaTro.CalvilioPivotPoint>>("drawList");
		Assert.DoesNotContain(indicator.DrawObjects.Keys, tag => tag.StartsWith("fifty"));
		var end = indicator.DrawObjects["hundred1"];
		Assert.Equal(new object[] { pivots[1].Time, Brushes.Tan, DashStyleHelper.Dash, 1 }, new object[] { end.Time, end.Brush, end.DashStyle, end.Width });
		var firstLine = indicator.DrawObjects["twentyFive1"];
		// A negative first-line percentage puts the line at one hundredth of the interval.
		Assert.InRange((firstLine.Time - pivots[0].Time.AddTicks((pivots[1].Time - pivots[0].Time).Ticks / 100)).TotalSeconds, -1, 1);
	}

	[Fact]
	public void CrossoverLineTurnedOffPlotsNothing()
	{
		EvvaTro indicator = new EvvaTro();
		Charts.Run(indicator, Waves3, 5, i => i.DisplayCrossoverLine = false);
		for (int i = 0; i < indicator.BarsArray[0].Count; i++)
		{
			Assert.Equal(0, indicator.CrossoverLine.GetValueAt(i));
			Assert.Null(indicator.PlotBrushes[0].GetValueAt(i));
		}
	}

	[Fact]
	public void ZeroSecondRefreshLeavesTheTimerStopped()
	{
		ChartHost chart = new ChartHost(Waves3, 5);
		EvvaTro indicator = new EvvaTro();
		chart.Apply(indicator);
		indicator.UseTimeRefresh = true;
		// A zero interval never starts the timer, so opening the chart redraws nothing.
		indicator.TimeRefreshInSeconds = 0;
		chart.Load(indicator);
		Assert.NotEmpty(indicator.Drawn("ArrowUp"));
		indicator.DrawObjects.Clear();
		chart.Open(indicator, 1.5);
		Assert.Empty(indicator.DrawObjects);
	}
}
