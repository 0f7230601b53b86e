namespace NinjaTrader.NinjaScript.Indicators.OBVIVAN
{
	/// <summary>
	/// The timeframes EvvaTro can search, one per added minute series, in the order of the
	/// AddDataSeries calls in Configure.
	/// </summary>
	public enum eCalvilioTimeSearch1
	{
		ONE,
		TWO,
		THREE,
		FIVE,
		TEN,
		FIFTEEN,
		THIRTY,
		SIXTY
	}
}
