// Stand-in of the platform's chart, the host program that applies an indicator and plays bars
// through it, and of the vendor's licence server. The real host is not rebuilt: this is just enough
// of it for the indicator's own code to run.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using NinjaTrader.Cbi;
using NinjaTrader.Data;
using NinjaTrader.NinjaScript;
using NinjaTrader.NinjaScript.Indicators;

namespace NinjaTrader.Host
{
	/// <summary>Stand-in of the vendor's licence server. It always refuses.</summary>
	public static class LicenseServer
	{
		public static bool IsLicensed(string vendor, string product) { return false; }
	}

	public class ChartHost
	{
		private readonly int period;

		/// <summary>A chart of the given period in minutes over the 1-minute bars in a CSV file.</summary>
		public ChartHost(string barsFile, int minutes)
		{
			Minutes = Bars.Load(barsFile);
			period = minutes;
			Instrument = new Instrument(Path.GetFileNameWithoutExtension(barsFile));
			TickSize = 0.25;
			Output = new List<string>();
			Sounds = new List<string>();
		}

		public Bars Minutes { get; private set; }
		public Instrument Instrument { get; private set; }
		public double TickSize { get; set; }
		/// <summary>The lines printed to the output window.</summary>
		public List<string> Output { get; private set; }
		/// <summary>The sound files played, in order (there is no sound device).</summary>
		public List<string> Sounds { get; private set; }

		/// <summary>Applies the indicator: its defaults, then its vendor licence. A refusal is printed
		/// and the indicator goes no further; false is then returned.</summary>
		public bool Apply(Indicator indicator)
		{
			indicator.Host = this;
			Change(indicator, State.SetDefaults);
			if (indicator.LicenseRefusal == null)
				return true;
			Output.Add(indicator.LicenseRefusal);
			return false;
		}

		/// <summary>What follows a granted licence: Configure, then the historical bars of every series
		/// in time order (the primary first where times are equal) through OnBarUpdate. An error there
		/// is printed and ends the indicator, as on the platform. An indicator loaded before keeps its
		/// own fields, as a reloaded one does.</summary>
		public void Load(Indicator indicator)
		{
			indicator.Host = this;
			indicator.BarsArray.Clear();
			indicator.BarsArray.Add(Minutes.Aggregate(period));
			Change(indicator, State.Configure);
			List<Bars> series = indicator.BarsArray;
			var bars = series.SelectMany((b, s) => Enumerable.Range(0, b.Count).Select(i => new { s, i, time = b.Time.GetValueAt(i) }))
				.OrderBy(e => e.time).ThenBy(e => e.s).ToList();
			indicator.BarsInProgress = 0;
			Change(indicator, State.Historical);
			foreach (var bar in bars)
			{
				indicator.BarsInProgress = bar.s;
				series[bar.s].CurrentBar = bar.i;
				try
				{
					indicator.OnBarUpdate();
				}
				catch (Exception e)
				{
					Output.Add(string.Format("Error on calling 'OnBarUpdate' method on bar {0}: {1}", bar.i, e.Message));
					Change(indicator, State.Terminated);
					return;
				}
			}
		}

		/// <summary>Keeps the chart open for the given seconds, pumping Windows Forms messages so that
		/// the indicator's timers fire, then closes it.</summary>
		public void Open(Indicator indicator, double seconds)
		{
			if (indicator.State == State.Terminated)
				return;
			DateTime end = DateTime.Now.AddSeconds(seconds);
			while (DateTime.Now < end)
			{
				System.Windows.Forms.Application.DoEvents();
				Thread.Sleep(10);
			}
			Change(indicator, State.Terminated);
		}

		private static void Change(Indicator indicator, State state)
		{
			indicator.State = state;
			indicator.OnStateChange();
		}
	}
}
