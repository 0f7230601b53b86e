// The start: does the host's part and no more. It loads a file of 1-minute bars into a chart of the
// given period, applies EvvaTro to it and prints what came back.
using System;
using NinjaTrader.Host;
using NinjaTrader.NinjaScript.Indicators.OBVIVAN;

static class Program
{
	static int Main(string[] args)
	{
		if (args.Length != 2)
		{
			Console.Error.WriteLine("usage: mono Example.exe BARS.csv CHART_MINUTES");
			return 2;
		}
		ChartHost chart = new ChartHost(args[0], int.Parse(args[1]));
		Console.WriteLine("Chart of {0} minutes over {1} 1-minute bars of {2}", args[1], chart.Minutes.Count, chart.Instrument.MasterInstrument.Name);
		EvvaTro indicator = new EvvaTro();
		bool applied = chart.Apply(indicator);
		foreach (string line in chart.Output)
			Console.WriteLine(line);
		Console.WriteLine(applied ? "EvvaTro applied." : "EvvaTro was not applied.");
		return applied ? 0 : 1;
	}
}
