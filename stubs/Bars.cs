// Stand-in of the platform's bar series (NinjaTrader.Data.Bars) and data series
// (NinjaTrader.NinjaScript.Series<T>): time-based minute bars built from a file of 1-minute bars,
// each stamped with its close time, read by bars ago from the bar in progress.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using NinjaTrader.NinjaScript;

namespace NinjaTrader.Data
{
	public enum BarsPeriodType { Minute }

	public class BarsPeriod
	{
		public BarsPeriodType BarsPeriodType { get; set; }
		public int Value { get; set; }
	}

	public class Bars
	{
		private readonly List<DateTime> times = new List<DateTime>();
		private readonly List<double> opens = new List<double>(), highs = new List<double>(), lows = new List<double>(), closes = new List<double>();

		public Bars(int minutes)
		{
			BarsPeriod = new BarsPeriod { BarsPeriodType = BarsPeriodType.Minute, Value = minutes };
			CurrentBar = -1;
			Time = new Series<DateTime>(() => this, times);
			High = new Series<double>(() => this, highs);
			Low = new Series<double>(() => this, lows);
			Close = new Series<double>(() => this, closes);
		}

		public BarsPeriod BarsPeriod { get; private set; }
		/// <summary>The bar in progress; -1 before the first.</summary>
		public int CurrentBar { get; set; }
		public int Count { get { return times.Count; } }
		public Series<DateTime> Time { get; private set; }
		public Series<double> High { get; private set; }
		public Series<double> Low { get; private set; }
		public Series<double> Close { get; private set; }

		/// <summary>Reads 1-minute bars from a CSV file of time,open,high,low,close lines, the time being
		/// the bar's close. A first line that is not a bar (a header) is passed over.</summary>
		public static Bars Load(string path)
		{
			Bars bars = new Bars(1);
			foreach (string line in File.ReadAllLines(path))
			{
				string[] f = line.Split(',');
				DateTime time;
				if (f.Length < 5 || !DateTime.TryParse(f[0], CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
					continue;
				bars.Add(time, Number(f[1]), Number(f[2]), Number(f[3]), Number(f[4]));
			}
			return bars;
		}

		/// <summary>Builds bars of the given minutes from these 1-minute bars. Each minute goes to the
		/// period of the day that holds its start, and the bar is stamped with that period's end.</summary>
		public Bars Aggregate(int minutes)
		{
			Bars result = new Bars(minutes);
			for (int i = 0; i < Count; i++)
			{
				DateTime start = times[i].AddMinutes(-1);
				DateTime end = start.Date.AddMinutes(((int)start.TimeOfDay.TotalMinutes / minutes + 1) * minutes);
				int last = result.Count - 1;
				if (last >= 0 && result.times[last] == end)
				{
					result.highs[last] = Math.Max(result.highs[last], highs[i]);
					result.lows[last] = Math.Min(result.lows[last], lows[i]);
					result.closes[last] = closes[i];
				}
				else
					result.Add(end, opens[i], highs[i], lows[i], closes[i]);
			}
			return result;
		}

		/// <summary>The index of the bar that holds the time: the first stamped at or after it, or the
		/// last bar for a time after the last.</summary>
		public int GetBar(DateTime time)
		{
			int index = times.BinarySearch(time);
			return Math.Min(index < 0 ? ~index : index, Count - 1);
		}

		public double GetOpen(int index) { return opens[index]; }
		public double GetHigh(int index) { return highs[index]; }
		public double GetLow(int index) { return lows[index]; }
		public double GetClose(int index) { return closes[index]; }

		private void Add(DateTime time, double open, double high, double low, double close)
		{
			times.Add(time);
			opens.Add(open);
			highs.Add(high);
			lows.Add(low);
			closes.Add(close);
		}

		private static double Number(string text) { return double.Parse(text, CultureInfo.InvariantCulture); }
	}
}

namespace NinjaTrader.NinjaScript
{
	/// <summary>One value per bar of a bar series, read and written by bars ago from its bar in
	/// progress. Reading further back than the first bar is an error.</summary>
	public class Series<T>
	{
		private readonly Func<NinjaTrader.Data.Bars> bars;
		private readonly List<T> values;

		public Series(Func<NinjaTrader.Data.Bars> bars, List<T> values = null)
		{
			this.bars = bars;
			this.values = values ?? new List<T>();
		}

		public T this[int barsAgo]
		{
			get { return values[At(barsAgo)]; }
			set { values[At(barsAgo)] = value; }
		}

		/// <summary>The value at a bar's index; the default where none was set.</summary>
		public T GetValueAt(int index) { return index < values.Count ? values[index] : default(T); }

		private int At(int barsAgo)
		{
			int current = bars().CurrentBar;
			if (barsAgo < 0 || barsAgo > current)
				throw new ArgumentOutOfRangeException("barsAgo", barsAgo, "The series is on bar " + current + ": no bar stands that far back.");
			while (values.Count <= current - barsAgo)
				values.Add(default(T));
			return current - barsAgo;
		}
	}
}
