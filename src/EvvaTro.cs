#region Using declarations
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Media;
using System.Xml.Serialization;
using NinjaTrader.Cbi;
using NinjaTrader.Gui;
using NinjaTrader.NinjaScript;
using NinjaTrader.Gui.Tools;
using NinjaTrader.Data;
using NinjaTrader.NinjaScript.DrawingTools;
using System.Windows.Forms;
using System.Media;
#endregion
//This namespace holds Indicators in this folder and is required. Do not change it. 
namespace NinjaTrader.NinjaScript.Indicators.OBVIVAN
{
	[CategoryOrder("Time to Search in Minutes", 2)]
	[CategoryOrder("Template", 1)]

	

	public class EvvaTro : Indicator
	{
		private List<BaseLineInfo> TradeList = new List<BaseLineInfo>();
		
		
		
		/// <summary>
		/// NinjaTrader calls this once per lifecycle state. SetDefaults fills defaults and the
		/// eight pivot lists, Configure adds the minute series and picks the working one,
		/// Historical starts loading, and Terminated stops the refresh timer.
		/// </summary>
		protected override void OnStateChange(){
		
		
			if (State == State.SetDefaults)
			{
				Description									= @"";
				Name										= "EvvaTro";
				Calculate									= Calculate.OnEachTick;
				IsOverlay									= true;
				DisplayInDataBox							= true;
				DrawOnPricePanel							= true;
				PaintPriceMarkers							= true;
				ScaleJustification							= NinjaTrader.Gui.Chart.ScaleJustification.Right;
				//Disable this property if your indicator requires custom values that cumulate with each new market data event. 
				IsSuspendedWhileInactive					= true;
				
				BarsBack = 5;
				
				
				IsAutoScale										= false;
				eCalvilioTimeToCheck = eCalvilioTimeSearch1.FIVE; 

				// One list per added minute series. List k holds the pivots found on
				// BarsInProgress k+1, so the eight lists line up with the eight AddDataSeries
				// calls below.
				MASTERLIST.Add(new List<CalvilioPivotPoint>());
				MASTERLIST.Add(new List<CalvilioPivotPoint>());
				MASTERLIST.Add(new List<CalvilioPivotPoint>());
				MASTERLIST.Add(new List<CalvilioPivotPoint>());
				MASTERLIST.Add(new List<CalvilioPivotPoint>());
				MASTERLIST.Add(new List<CalvilioPivotPoint>());
				MASTERLIST.Add(new List<CalvilioPivotPoint>());
				MASTERLIST.Add(new List<CalvilioPivotPoint>());
				
				BuySoundFile = NinjaTrader.Core.Globals.InstallDir + @"\sounds\ABC123sounds\Time Scanner Buy Opportunity.wav"; 
				SellSoundFile = NinjaTrader.Core.Globals.InstallDir + @"\sounds\ABC123sounds\Time Scanner Sell Opportunity.wav"; 
				AddPlot(new Stroke(Brushes.Blue, DashStyleHelper.Solid, 1), PlotStyle.Line, "CrossoverLine");
				string sVendorLicense = "ABC123SingleIndicator"; 
				string sCompanyName = "ABC123Trader"; 
				
				string sContactEmailAddress = @"register@vendor.example"; 
				string sWebsite = @"https://vendor.example"; 
				VendorLicense(sCompanyName, sVendorLicense, sWebsite, sContactEmailAddress);
				
				
			}
			else if (State == State.Configure)
			{
				Name = "";
				Plots[0].Width											= nCrossoverLineWidth; 
				Plots[0].DashStyleHelper											= eCrossoverLineStyle; 
				
				// With this option on, searches 3 and 4 are forced to 6 and 3 days, so four day
				// offsets are projected instead of two.
				if (NoDaysShowed)
				{
					DaysBackSearch3 									= 6; 
					DaysBackSearch4 									= 3; 
				}
				// The lists are emptied before the data series are added, so a reconfigured
				// instance rebuilds its pivots from scratch instead of appending to the ones from
				// an earlier load.
				MASTERLIST[0].Clear();
				MASTERLIST[1].Clear();
				MASTERLIST[2].Clear();
				MASTERLIST[3].Clear();
				MASTERLIST[4].Clear();
				MASTERLIST[5].Clear();
				MASTERLIST[6].Clear();
				MASTERLIST[7].Clear();
				// Drawing waits again for this load's second-to-last bar.
				bInitialized = false; 
				
				// The order of these calls fixes the BarsInProgress numbers: 1, 2, 3, 5, 10, 15,
				// 30 and 60 minutes become series 1 to 8. The mappings in Configure,
				// GetAverageTime and LoadFullList all depend on this order.
				AddDataSeries(BarsPeriodType.Minute, 1);
				AddDataSeries(BarsPeriodType.Minute, 2);
				AddDataSeries(BarsPeriodType.Minute, 3);	
				AddDataSeries(BarsPeriodType.Minute, 5);   
				AddDataSeries(BarsPeriodType.Minute, 10); 
				AddDataSeries(BarsPeriodType.Minute, 15); 
				AddDataSeries(BarsPeriodType.Minute, 30); 
				AddDataSeries(BarsPeriodType.Minute, 60);   

				
				// nBarsInProgress selects the series and tChartTimeFrameInMinutes is the bucket
				// size used to round projected times. Both must name the same timeframe, for
				// example series 4 with 5 minutes.
				if (bUseChartTimeFrame)
				{
					// When the chart period is not one of the eight listed minutes, neither value
					// changes here, and the field defaults of series 1 and 1 minute stay in force.
					if (new[] { 1, 2, 3, 5, 10, 15, 30, 60 }.Contains(BarsPeriod.Value))
						tChartTimeFrameInMinutes = BarsPeriod.Value; 
					if (tChartTimeFrameInMinutes == 1)
					{
						nBarsInProgress = 1; 
					}
					if (tChartTimeFrameInMinutes == 2)
					{
						nBarsInProgress = 2; 
					}
					
					
					if (tChartTimeFrameInMinutes == 3)
					{
						nBarsInProgress = 3; 
					}
					if (tChartTimeFrameInMinutes == 5)
					{
						nBarsInProgress = 4; 
					}
					if (tChartTimeFrameInMinutes == 10)
					{
						nBarsInProgress = 5; 
					}
					if (tChartTimeFrameInMinutes == 15)
					{
						nBarsInProgress = 6; 
					}
					if (tChartTimeFrameInMinutes == 30)
					{
						nBarsInProgress = 7; 
					}
					if (tChartTimeFrameInMinutes == 60)
					{
						nBarsInProgress = 8; 
					}
					
				}
				else
				{
					
					if (eCalvilioTimeToCheck == eCalvilioTimeSearch1.ONE)
					{
						nBarsInProgress = 1; 
						tChartTimeFrameInMinutes = 1; 
					}
					if (eCalvilioTimeToCheck == eCalvilioTimeSearch1.TWO)
					{
						nBarsInProgress = 2; 
						tChartTimeFrameInMinutes = 2; 
					}
					
					if (eCalvilioTimeToCheck == eCalvilioTimeSearch1.THREE)
					{
						nBarsInProgress = 3; 
						tChartTimeFrameInMinutes = 3; 
					}
					if (eCalvilioTimeToCheck == eCalvilioTimeSearch1.FIVE)
					{
						nBarsInProgress = 4; 
						tChartTimeFrameInMinutes = 5; 
					}
					if (eCalvilioTimeToCheck == eCalvilioTimeSearch1.TEN)
					{
						nBarsInProgress = 5; 
						tChartTimeFrameInMinutes = 10; 
					}
					if (eCalvilioTimeToCheck == eCalvilioTimeSearch1.FIFTEEN)
					{
						nBarsInProgress = 6; 
						tChartTimeFrameInMinutes = 15; 
					}
					if (eCalvilioTimeToCheck == eCalvilioTimeSearch1.THIRTY)
					{
						nBarsInProgress = 7; 
						tChartTimeFrameInMinutes = 30; 
					}
					if (eCalvilioTimeToCheck == eCalvilioTimeSearch1.SIXTY)
					{
						nBarsInProgress = 8; 
						tChartTimeFrameInMinutes = 60; 
					}
					
					
				}
				
				
				// Size is set again after construction, so the font ends up at the configured size
				// either way.
				fPatternFont = new SimpleFont("Arial", nPatternTextSize) { Size = nPatternTextSize, Bold = true };
				
				// The Windows Forms timer fires on the UI thread every nTimeRefreshInSeconds
				// seconds, and its Interval is in milliseconds, so 60 becomes 60000.
				// bFirstTimeRedraw is cleared so that OnBarUpdate still draws once before the
				// timer takes over.
				if (bUseTimeRefresh)
				{
					try
					{
						
						bFirstTimeRedraw = false; 
						myTimer.Tick +=  new EventHandler(TimerEventProcessor);
						// A value of 0 or less makes the Interval setter throw. The empty catch
						// then leaves the timer stopped, and drawing only happens from
						// OnBarUpdate.
						myTimer.Interval = nTimeRefreshInSeconds * 1000;
						myTimer.Start();
						
					}
					catch
					{
						
						
					}
				}
				
				
			}
			else if (State == State.Historical)
			{
				LoadFullList();
			}
			
			if (State == State.Terminated)
			{
				myTimer.Dispose(); 
			}
			
			
		}
		
		
		/// <summary>
		/// Timer callbacks run outside the bar-update cycle. TriggerCustomEvent lines the series
		/// indexes up, so that Time[0], High[0] and CurrentBar are valid inside
		/// DrawPivotDotsANDTime.
		/// </summary>
		private void TimerEventProcessor(Object myObject,EventArgs myEventArgs)
		{
			try
			{
				
				
				TriggerCustomEvent(o => { MyCustomHandler(o); }, 0, myTimer.Interval);
				
			}
			catch
			{
				
				
			}
		}

		void MyCustomHandler(object state)
		{
			DrawPivotDotsANDTime(); 
		}
		
		protected override void OnBarUpdate()
		{
			
			// Every added series needs at least five bars before anything runs. Later code reads
			// one bar back from the primary series and uses the secondary lists, which would index
			// past the start otherwise.
			if (CurrentBars[1] < 5 || CurrentBars[2] < 5 || CurrentBars[3] < 5 || CurrentBars[4] < 5 || CurrentBars[5] < 5 || CurrentBars[6] < 5 || CurrentBars[7] < 5 || CurrentBars[8] < 5)
				return;
			
			// The trend is taken from the slope of one EMA of the primary series: a rising value
			// counts as uptrend and a falling one as downtrend. When the value is equal on both
			// bars, neither branch runs and the background and sound stay as they were.
			if (EMA(nColorSwitchStrength)[0] > EMA(nColorSwitchStrength)[1] && BarsInProgress == 0 && CurrentBars[0] > 1)
			{
				// nSoundNumber remembers the last sound: 1 after the buy file, 2 after the sell file.
				// So each file plays once when its trend first shows and again at every change.
				if (nSoundNumber != 1 && bPlaySound)
				{
					base.PlaySound (BuySoundFile); 
					nSoundNumber = 1; 
				}
				
				if (bShowTrendBackground) 
				{
					// Brushes such as Brushes.Green are frozen and cannot have their opacity
					// changed. The brush is cloned, given the opacity, then frozen again so the
					// chart's render thread can use it. For example, an opacity of 10 becomes
					// 0.10.
					BackBrush = pUptrendBackgroundColor; 
					Brush oBrush = BackBrush.Clone();
					oBrush.Opacity = nBackGroundOpacity / 100.0; 
					oBrush.Freeze(); 
					BackBrush = oBrush; 
				}
			
			}
			else if (EMA(nColorSwitchStrength)[0] < EMA(nColorSwitchStrength)[1] && BarsInProgress == 0 && CurrentBars[0] > 1)
			{
				if (nSoundNumber != 2 && bPlaySound)
				{
					base.PlaySound (SellSoundFile); 
					nSoundNumber = 2; 
				}
				if (bShowTrendBackground) 
				{
					BackBrush = pDowntrendBackgroundColor; 
					Brush oBrush = BackBrush.Clone();
					oBrush.Opacity = nBackGroundOpacity / 100.0; 
					oBrush.Freeze(); 
					BackBrush = oBrush; 
				}
			}
			
			
			// LoadFullList runs on every historical update of every series. The BarsInProgress
			// checks inside decide which list, if any, receives the pivots.
			if (State == State.Historical)
			{
				
				LoadFullList(); 
				
			}
			
			if (DisplayCrossoverLine)
			{
				if (CurrentBar > 1 &&BarsInProgress == 0)
				{
					if (EMA(nColorSwitchStrength)[0] > EMA(nColorSwitchStrength)[1])
					{
						PlotBrushes[0][0] = eCrossoverLineLong; 
					}
					else
					{
						PlotBrushes[0][0] = eCrossoverLineShort; 
					}
					
					CrossoverLine[0] = EMA(nColorSwitchStrength)[0]; 
					
				}
			}
			
		
			// bInitialized is set on the second-to-last primary bar. From then on, the draw list
			// is rebuilt on every primary update, which avoids rebuilding it over and over during
			// the historical load.
			if (CurrentBar == Bars.Count - 2 && BarsInProgress == 0)
			{
				bInitialized = true; 
			}
			
			if (bInitialized  && BarsInProgress == 0)
			{
				
				// The working timeframe is only measured from the bar spacing when neither a fixed
				// time nor the chart time frame was chosen. GetAverageTime then overwrites the two
				// fields that Configure set.
				if (!bUseFixedTime && !bUseChartTimeFrame)
				{
					GetAverageTime(0); 
				}
				
				LoadFullDrawList(nBarsInProgress,tChartTimeFrameInMinutes); 
				
				Print (tNextPivotTime.ToString()); 
				
			
				if (CurrentBar == Bars.Count - 2 && BarsInProgress == 0)
				{
					
					// When the current bar opens exactly at the predicted pivot, the 4-bar ATR is
					// stored. The next long or short drawing then uses it for its range rectangles
					// and clears bATRSet again.
					if (Time[0].Equals(tNextPivotTime))
					{
						dATRRange = ATR(4)[0]; 
						bATRSet = true; 
						nDrawATRCount = 0; 
					}
					
					// With the timer in use, OnBarUpdate only draws once, and later redraws come
					// from TimerEventProcessor.
					if (!bUseTimeRefresh)
					{
						DrawPivotDotsANDTime(); 
					}
					else
					{
						if (!bFirstTimeRedraw)
						{
							DrawPivotDotsANDTime(); 
							bFirstTimeRedraw = true; 
						}
					}
					
				}

				
			}
			
		}
		/// <summary>
		/// Called once per bar of each secondary series. When a new swing high or low is confirmed
		/// nLookBack bars back, that bar's time is projected forward by each non-zero day offset
		/// and stored as a pivot: -1 after a swing high and 1 after a swing low.
		/// </summary>
		public void LoadFullList()
		{
			
			double dSwingLowCurrent = 0.0; 
			double dSwingHighCurrent = 0.0; 
			double dSwingLowFuture = 0.0; 
			double dSwingHighFuture = 0.0; 
			int nDaysBack1 = 0; 
			int nDaysBack2 = 0; 
			int nDaysBack3 = 0; 
			int nDaysBack4 = 0; 
			
			// The swing strength is the trend strength plus 5, so the default of 3 gives 8. A
			// swing can only be confirmed that many bars after it forms, which is why
			// Time[nLookBack] is used below.
			int nLookBack = nTrendStrength + 5; 
			int nList = 0; 
			
			// The list number is BarsInProgress - 1. While a series has too few bars, nList stays
			// 0, but nothing is added anyway because the same CurrentBar > nLookBack + 2 check
			// guards the adds below.
			if (BarsInProgress == 1  & CurrentBar > nLookBack + 2)
			{
				
				nList = 0; 
			}	
			if (BarsInProgress == 2  & CurrentBar > nLookBack + 2)
			{
				nList = 1; 
			}
			
			if (BarsInProgress == 3  & CurrentBar > nLookBack + 2)
			{
				nList = 2; 
			}
			
			if (BarsInProgress == 4  & CurrentBar > nLookBack + 2)
			{
				nList = 3; 
			}
			
			if (BarsInProgress == 5  & CurrentBar > nLookBack + 2)
			{
				nList = 4; 
			}
			if (BarsInProgress == 6  & CurrentBar > nLookBack + 2)
			{
				nList = 5; 
			}
			if (BarsInProgress == 7  & CurrentBar > nLookBack + 2)
			{
				nList = 6; 
			}
			if (BarsInProgress == 8  & CurrentBar > nLookBack + 2)
			{
				nList = 7; 
			}
			
			if (BarsInProgress != 0)
			{
				nDaysBack1 = DaysBackSearch1; 
				nDaysBack2 = DaysBackSearch2; 
				nDaysBack3 = DaysBackSearch3; 
				nDaysBack4 = DaysBackSearch4; 
				
				if (CurrentBar > nLookBack + 2)
				{
					// The swing plot keeps the last swing value until a new one appears. A difference
					// between bar nLookBack and nLookBack + 1 therefore means a new swing was
					// confirmed at bar nLookBack.
					dSwingLowCurrent = Swing(nLookBack).SwingLow[nLookBack] ; 
					dSwingHighCurrent = Swing(nLookBack).SwingHigh[nLookBack] ; 
					dSwingLowFuture = Swing(nLookBack).SwingLow[nLookBack + 1]; 
					dSwingHighFuture = Swing(nLookBack).SwingHigh[nLookBack + 1]; 
					if (dSwingHighCurrent != dSwingHighFuture) //Higher Highs  Bearish candle
					{
						// A day offset of 0 means that search is turned off. The setters clamp
						// negative values to 0, so projections never move backward in time.
						if (nDaysBack1 != 0)
						{
							// For example, a swing at 09:35 with offsets of 7 and 14 days adds
							// pivots at 09:35 on the same weekday one and two weeks later, even
							// when those days fall outside a session.
							MASTERLIST[nList].Add(new CalvilioPivotPoint(-1, Time[nLookBack].AddDays(nDaysBack1)));
						}
						
						if (nDaysBack2 != 0)
						{
							MASTERLIST[nList].Add(new CalvilioPivotPoint(-1, Time[nLookBack].AddDays(nDaysBack2) ));
						}
						
						if (nDaysBack3 != 0)
						{
							MASTERLIST[nList].Add(new CalvilioPivotPoint(-1, Time[nLookBack].AddDays(nDaysBack3)  ));
						}
						
						if (nDaysBack4 != 0)
						{
							MASTERLIST[nList].Add(new CalvilioPivotPoint(-1, Time[nLookBack].AddDays(nDaysBack4)  ));
						}
						
						
						
					}
					if (dSwingLowCurrent != dSwingLowFuture)  // Lower Lows   Bullish Candle
					{
						
						if (nDaysBack1 != 0)
						{
							MASTERLIST[nList].Add(new CalvilioPivotPoint(1, Time[nLookBack].AddDays(nDaysBack1)  ));
						}
						
						if (nDaysBack2 != 0)
						{
							MASTERLIST[nList].Add(new CalvilioPivotPoint(1, Time[nLookBack].AddDays(nDaysBack2)  ));
						}
						
						
						if (nDaysBack3 != 0)
						{
							MASTERLIST[nList].Add(new CalvilioPivotPoint(1, Time[nLookBack].AddDays(nDaysBack3)  ));
						}
						if (nDaysBack4 != 0)
						{
							MASTERLIST[nList].Add(new CalvilioPivotPoint(1, Time[nLookBack].AddDays(nDaysBack4)  ));
						}
						
						
					}
					
					
				}
				
				
				
				
			}
			
			
			
			
		}
		/// <summary>
		/// Turns the raw pivots of one series into drawList. Each run of pivots of the same type
		/// that sit next to each other in time is averaged into one time. That time is rounded down
		/// to the timeframe and can be shifted by whole bars.
		/// </summary>
		public void LoadFullDrawList(int nBarsInProgress,int tChartTimeFrameInMinutes)
		{
			
			// Sorting by time is required because pivots are appended per day offset, out of
			// chronological order, and runs of the same type only make sense in time order.
			MASTERLIST[nBarsInProgress - 1] = MASTERLIST[nBarsInProgress - 1].OrderBy(o=>o.Time).ToList();  
			
			
			// Reading index 1 needs at least two stored pivots. With fewer there is nothing to
			// draw, and the draw list is left empty.
			if (MASTERLIST[nBarsInProgress - 1].Count < 2)
			{
				drawList.Clear(); 
				return; 
			}
			// Index 1 starts the first run and the loop goes on from index 2, so element 0
			// never takes part in any average and element 1 counts once.
			int nRunType = MASTERLIST[nBarsInProgress - 1][1].PivotType; 
			int n = 1; 
			// Times are averaged as OLE Automation dates, which are days as a double. For example,
			// 10:00 and 10:20 on the same day average to 10:10.
			double dTotalTime = MASTERLIST[nBarsInProgress - 1][1].Time.ToOADate(); 
			
			
			int nMinuteOffset = 0; 
			int nMinutesPastHour =0; 
			
			
			drawList.Clear(); 
			
			// The loop stops two short of the end, and a run is only written out when a pivot of
			// the other type appears. The last run therefore never reaches drawList.
			for ( int i = 2; i < MASTERLIST[nBarsInProgress - 1].Count - 2; i++)
			{
				if (MASTERLIST[nBarsInProgress - 1][i].PivotType == nRunType)
				{
					
					dTotalTime = dTotalTime + MASTERLIST[nBarsInProgress - 1][i].Time.ToOADate(); 
					
					
					n = n + 1; 
				}
				else
				{
					dTotalTime = dTotalTime / n; 
					DateTime dt = DateTime.FromOADate(dTotalTime); 
					
					// Fix time to Zero 
					DateTime tRoundedTime = new DateTime(dt.Year,dt.Month,dt.Day,dt.Hour,dt.Minute,0); 
					
					nMinutesPastHour = tRoundedTime.Minute; 
					// Rounding to the timeframe: take the hour, then add the minutes floored to a
					// multiple of the bucket. For example, 10:37 with 15 minutes gives
					// floor(37/15) = 2, so 30, and the result is 10:30.
					tRoundedTime = tRoundedTime.AddMinutes(-1 * nMinutesPastHour); 
					
					// Find nearest  tChartTimeFrameInMinutes 
					nMinuteOffset = (int) Math.Floor(  (double) nMinutesPastHour / tChartTimeFrameInMinutes   ) * tChartTimeFrameInMinutes; 
					tRoundedTime = tRoundedTime.AddMinutes(  nMinuteOffset); 
					
					if (bShiftSignalTime)
					{
						// The shift is measured in bars of the working timeframe. The default of
						// -1 with 15 minutes moves 10:30 to 10:15.
						tRoundedTime = tRoundedTime.AddMinutes(  nShiftDotBackForward * tChartTimeFrameInMinutes); 
					}
					
					
					// A rounded time equal to the previous one written is skipped. This stops two
					// neighbouring runs that land in the same bucket from producing a duplicate
					// marker.
					if (tLastTimeStamp != tRoundedTime)
					{
						drawList.Add(new CalvilioPivotPoint(nRunType, tRoundedTime));
					}
					
					
					nRunType = MASTERLIST[nBarsInProgress - 1][i].PivotType;
					dTotalTime =  MASTERLIST[nBarsInProgress - 1][i].Time.ToOADate();
					tLastTimeStamp = tRoundedTime; 
					n = 1; 
				}
				
				
			}
			
			
		}
		
		/// <summary>
		/// Draws an arrow, and optionally a time label, for each projected pivot within
		/// nHoursLookBack hours before the current bar, up to nNumberOfTimesAhead future times.
		/// Tags are built from the list index, so each redraw replaces the earlier objects instead
		/// of adding new ones.
		/// </summary>
		public void DrawPivotDotsANDTime()
		{
			int n = 0; 
			bool bPriceDrawn = false; 
			
			// Sorted so that the first entry at or after Time[0] is the next pivot, which becomes
			// tNextPivotTime.
			drawList = drawList.OrderBy(o=>o.Time).ToList();  
			
			
			if (Time[0] >= tNextPivotTime)
			{
				dHighFibPrice = High[0]; 
				dLowFibPrice = Low[0]; 
				
				
			}
			
			// Element 0 and the last element are skipped. Drawing reads drawList[i + 1] as the end
			// of each interval, so the last element can only act as an end.
			int nLastIndex = drawList.Count - 1; 
			for (int i = 1; i < nLastIndex; i++)
			{
				if (drawList[i].Time > Time[0].AddHours(-1 *nHoursLookBack))
				{
					
					if (drawList[i].Time >= Time[0] )
					{
						if (!bPriceDrawn)
						{
							tNextPivotTime = drawList[i].Time; 
							bPriceDrawn = true; 
						}
						
						// Once the limit of future times is reached, the loop's end moves to just
						// after this index. The current pivot is still drawn, and then the loop ends.
						if (n == nNumberOfTimesAhead )
						{
							
							nLastIndex = i + 1; 		
						}
						n = n + 1 ; 
						
					}
					
					// bDrawLine is only true for pivots already in the past. The dashed "Line" tag
					// is shared, so only the last past pivot drawn keeps its line to the next
					// pivot.
					if (Time[0] >=  drawList[i].Time )
					{
						bDrawLine = true; 
					}
					else
					{
						bDrawLine = false; 
					}
					
					
					if (drawList[i].PivotType == 1 )
					{
						
						// This converts the pivot time to a bars-ago offset on the primary series,
						// so the EMA and Close can be read at the pivot bar.
						nBarLocation = CurrentBar - Bars.GetBar(drawList[i].Time); 
						
						
						if (Time[0] > drawList[i].Time)
						{
							// A long pivot whose bar closed under the EMA counts as against the
							// trend, and is drawn in the non-trade colour only when that option is
							// on.
							if (EMA(nColorSwitchStrength)[nBarLocation] > Close[nBarLocation] && bDisplayNonTradeColor)
							{
								Draw.ArrowUp(this, "pointer" + i.ToString() + sTagName, false, drawList[i].Time, BarsArray[0].GetLow(BarsArray[0].GetBar(drawList[i].Time)) - nAvgDotOffset * TickSize, eTransparentBrushColor);
								if (bUseStopLoss )
								{
									dATR = ATR(4)[0]; 
								}
								
								dATR = ATR(4)[0]; 
								
								tATRTimeStart = drawList[i].Time;
								tATRTimeEnd = drawList[i + 1].Time; 
								dClosePrice = BarsArray[0].GetOpen(BarsArray[0].GetBar(drawList[i].Time)); 
								nCurrentBar = CurrentBar; 
								
								Draw.Line(this, "AClose", false, tATRTimeStart, dClosePrice, tATRTimeEnd, dClosePrice, Brushes.Tan, DashStyleHelper.Solid, 2);
								
								
							}
							else
							{
								Draw.ArrowUp(this, "pointer" + i.ToString() + sTagName, false, drawList[i].Time, BarsArray[0].GetLow(BarsArray[0].GetBar(drawList[i].Time)) - nAvgDotOffset * TickSize, eLongBrushColor);
								
								if (bUseStopLoss)
								{
									dATR = ATR(4)[0]; 
								}
								
								
								
								tATRTimeStart = drawList[i].Time;
								tATRTimeEnd = drawList[i + 1].Time; 
								dClosePrice = BarsArray[0].GetOpen(BarsArray[0].GetBar(drawList[i].Time)); 
								
								Draw.Line(this, "AClose", false, tATRTimeStart, dClosePrice, tATRTimeEnd, dClosePrice, Brushes.Tan, DashStyleHelper.Solid, 2);
								
								
								if (bATRSet)
								{
									// Rectangles use ATR(4) as taken when the bar hit the
									// predicted pivot. For a long, one spans one ATR below
									// Close[1] and the other three ATRs above it. The CurrentBar
									// in the tag makes each set unique.
									Draw.Rectangle(this , "ATRR" + CurrentBar.ToString(), tATRTimeStart, Close[1], tATRTimeEnd, Close[1] - dATRRange, Brushes.Red);
									
									Draw.Rectangle(this , "ATRR1" + CurrentBar.ToString(), tATRTimeStart, Close[1], tATRTimeEnd, Close[1] + dATRRange * 3, Brushes.Green);
								}
								
								nDrawATRCount  = nDrawATRCount + 1;
								
								if (bATRSet)
								{
									bATRSet = false; 
								}
								
							}
						}
						else
						{
							Draw.ArrowUp(this, "pointer" + i.ToString() + sTagName, false, drawList[i].Time, BarsArray[0].GetLow(BarsArray[0].GetBar(drawList[i].Time)) - nAvgDotOffset * TickSize, eLongBrushColor);
						}
						
						
						nFibCount = nFibCount + 1; 
						if (bDrawLine)
						{
							double  dLinePrice = BarsArray[0].GetLow(BarsArray[0].GetBar(drawList[i].Time)) - nAvgDotOffset * TickSize; 
							Draw.Line(this, "Line", false, drawList[i].Time, dLinePrice, drawList[i + 1].Time, dLinePrice, eLongBrushColor, DashStyleHelper.Dash, 2, true);
							bDrawLine = false; 
						}
						
						
						if (bDisplaySignalTime)
						{
							// The label shows the pivot time in 24-hour H:mm form, for example
							// 9:05 or 14:30, and is offset in ticks below the bar low.
							Draw.Text(this, "tradetime" + i.ToString() + sTagName, false, string.Format("{0:H:mm}",drawList[i].Time), drawList[i].Time, BarsArray[0].GetLow(BarsArray[0].GetBar(drawList[i].Time)) - nTimeOffset * TickSize, 0, eTimeBrushColor, fPatternFont, System.Windows.TextAlignment.Center, Brushes.Transparent, eTimeBrushColor, 0); 
							
						}
					}
					
					
					
					if ( drawList[i].PivotType == -1  )
					{
						
						nBarLocation = CurrentBar - Bars.GetBar(drawList[i].Time); 
						
						if (Time[0] > drawList[i].Time)
						{
							// Mirrors the long case: a short pivot whose bar closed above the EMA
							// counts as against the trend.
							if (EMA(nColorSwitchStrength)[nBarLocation] < Close[nBarLocation] && bDisplayNonTradeColor )
							{
								Draw.ArrowDown(this, "pointer" + i.ToString() + sTagName, false, drawList[i].Time, BarsArray[0].GetHigh(BarsArray[0].GetBar(drawList[i].Time)) + nAvgDotOffset * TickSize, eTransparentBrushColor);
								if (bUseStopLoss)
								{
									dATR = ATR(4)[0]; 
								}
								dATR = ATR(4)[0]; 
								
								tATRTimeStart = drawList[i].Time;
								tATRTimeEnd = drawList[i + 1].Time; 
								dClosePrice = BarsArray[0].GetOpen(BarsArray[0].GetBar(drawList[i].Time)); 
								
								Draw.Line(this, "AClose", false, tATRTimeStart, dClosePrice, tATRTimeEnd, dClosePrice, Brushes.Tan, DashStyleHelper.Solid, 2);
							}
							else
							{
								Draw.ArrowDown(this, "pointer" + i.ToString() + sTagName, false, drawList[i].Time, BarsArray[0].GetHigh(BarsArray[0].GetBar(drawList[i].Time)) + nAvgDotOffset * TickSize, eShortBrushColor);
								
								if (bUseStopLoss)
								{
									dATR = ATR(4)[0]; 
								}
								dATR = ATR(4)[0]; 
								
								tATRTimeStart = drawList[i].Time;
								tATRTimeEnd = drawList[i + 1].Time; 
								dClosePrice = BarsArray[0].GetOpen(BarsArray[0].GetBar(drawList[i].Time)); 
								
								
								Draw.Line(this, "AClose", false, tATRTimeStart, dClosePrice, tATRTimeEnd, dClosePrice, Brushes.Tan, DashStyleHelper.Solid, 2);
								if (bATRSet)
								{
									// For a short, the rectangles span one ATR above Close[1] and
									// three ATRs below it.
									Draw.Rectangle(this , "ATRR" + CurrentBar.ToString(), tATRTimeStart, Close[1], tATRTimeEnd, Close[1] + dATRRange , Brushes.Red);
									Draw.Rectangle(this , "ATRR1" + CurrentBar.ToString(), tATRTimeStart, Close[1], tATRTimeEnd, Close[1] - dATRRange * 3, Brushes.Green);
								}
								nDrawATRCount  = nDrawATRCount + 1;
								if (bATRSet)
								{
									bATRSet = false; 
								}
								
							}
							
							nFibCount = nFibCount + 1; 
							
							
							if (bDrawLine)
							{
								double dLinePrice = Bars.GetHigh(Bars.GetBar(drawList[i].Time)) + nAvgDotOffset * TickSize; 
								Draw.Line(this, "Line", false, drawList[i].Time, dLinePrice , drawList[i + 1].Time, dLinePrice, eShortBrushColor, DashStyleHelper.Dash, 2, true);
								bDrawLine = false; 
							}
						}
						else
						{
							Draw.ArrowDown(this, "pointer" + i.ToString() + sTagName, false, drawList[i].Time, BarsArray[0].GetHigh(BarsArray[0].GetBar(drawList[i].Time)) + nAvgDotOffset * TickSize , eShortBrushColor);
						}
						
						if (bDisplaySignalTime)
						{
							Draw.Text(this, "tradetime" + i.ToString() + sTagName, false, string.Format("{0:H:mm}",drawList[i].Time), drawList[i].Time, Bars.GetHigh(Bars.GetBar(drawList[i].Time)) + nTimeOffset * TickSize , 0, eTimeBrushColor, fPatternFont, System.Windows.TextAlignment.Center, Brushes.Transparent, eTimeBrushColor, 0); 
							
						}
						
					}
					
					nDrawObjectCount = i; 
				}
				
				
				
				
			}
			
			if (bDisplayTimeLines)
			{
				drawTimeLines(); 
			}
			
			
		}
		
		/// <summary>
		/// Picks the working series from the average gap in minutes over the last BarsBack primary
		/// bars. The argument is the starting sum, and callers pass 0.
		/// </summary>
		public void GetAverageTime(double nMinuteCheck)
		{
			if (CurrentBar > 0)
			{	
				
				double dGapMinutes; 
				//First, check that overall time is more than the search value
				for (int i = 0 ; i < BarsBack; i++)
				{
					TimeSpan TimeDifference = Time[i].Subtract(Time[i + 1]);  				
					// Minutes and Hours ignore TimeSpan.Days, so a gap across a weekend adds only
					// its sub-day remainder to the sum.
					dGapMinutes =  TimeDifference.Minutes + TimeDifference.Hours * 60; 
					nMinuteCheck = nMinuteCheck + dGapMinutes; 
					
				}
				
				// BarsBack has a Range attribute of at least 1, so this division never divides by
				// zero.
				nMinuteCheck = nMinuteCheck / BarsBack; 
				dAverageTime = nMinuteCheck; 
				
				// The checks run from coarse to fine, and each smaller threshold overwrites the
				// one before. An average of 7 minutes passes the 60, 30, 15 and 10 checks and ends
				// on series 4 with 5 minutes.
				if (nMinuteCheck >= 60)
				{
					
					nBarsInProgress = 8; 
					tChartTimeFrameInMinutes = 60; 
				}
				
				if (nMinuteCheck < 60 )
				{
					nBarsInProgress = 7; 
					tChartTimeFrameInMinutes = 30; 
					
				}
				if (nMinuteCheck < 30 )
				{
					nBarsInProgress = 6; 
					tChartTimeFrameInMinutes = 15; 
				}
				
				if (nMinuteCheck < 15)
				{
					nBarsInProgress = 5; 
					tChartTimeFrameInMinutes = 10; 
					
				}
				if (nMinuteCheck < 10)
				{
					nBarsInProgress = 4; 
					tChartTimeFrameInMinutes = 5; 
					
				}
				
				if (nMinuteCheck < 5)
				{
					
					nBarsInProgress = 3; 
					tChartTimeFrameInMinutes = 3; 
					
				}
				
				if (nMinuteCheck < 3)
				{
					nBarsInProgress = 2; 
					tChartTimeFrameInMinutes = 2; 
					
				}
				if (nMinuteCheck < 2)
				{
					nBarsInProgress = 1; 
					tChartTimeFrameInMinutes = 1; 
					
				}
				
				
				
				
			}
		}
		/// <summary>
		/// Same as LoadFullList, except the swing strength is passed in instead of being derived
		/// from the trend strength.
		/// </summary>
		public void LoadFullListToTest(int nSwingToTest)
		{
			
			double dSwingLowCurrent = 0.0; 
			double dSwingHighCurrent = 0.0; 
			double dSwingLowFuture = 0.0; 
			double dSwingHighFuture = 0.0; 
			int nDaysBack1 = 0; 
			int nDaysBack2 = 0; 
			int nDaysBack3 = 0; 
			int nDaysBack4 = 0; 
			
			int nLookBack = nSwingToTest; 
			int nList = 0; 
			
			if (BarsInProgress == 1  & CurrentBar > nLookBack + 2)
			{
				
				nList = 0; 
			}	
			if (BarsInProgress == 2  & CurrentBar > nLookBack + 2)
			{
				nList = 1; 
			}
			
			if (BarsInProgress == 3  & CurrentBar > nLookBack + 2)
			{
				nList = 2; 
			}
			
			if (BarsInProgress == 4  & CurrentBar > nLookBack + 2)
			{
				nList = 3; 
			}
			
			if (BarsInProgress == 5  & CurrentBar > nLookBack + 2)
			{
				nList = 4; 
			}
			if (BarsInProgress == 6  & CurrentBar > nLookBack + 2)
			{
				nList = 5; 
			}
			if (BarsInProgress == 7  & CurrentBar > nLookBack + 2)
			{
				nList = 6; 
			}
			if (BarsInProgress == 8  & CurrentBar > nLookBack + 2)
			{
				nList = 7; 
			}
			
			if (BarsInProgress != 0)
			{
				nDaysBack1 = DaysBackSearch1; 
				nDaysBack2 = DaysBackSearch2; 
				nDaysBack3 = DaysBackSearch3; 
				nDaysBack4 = DaysBackSearch4; 
				
				if (CurrentBar > nLookBack + 2)
				{
					dSwingLowCurrent = Swing(nLookBack).SwingLow[nLookBack] ; 
					dSwingHighCurrent = Swing(nLookBack).SwingHigh[nLookBack] ; 
					dSwingLowFuture = Swing(nLookBack).SwingLow[nLookBack + 1]; 
					dSwingHighFuture = Swing(nLookBack).SwingHigh[nLookBack + 1]; 
					if (dSwingHighCurrent != dSwingHighFuture) //Higher Highs  Bearish candle
					{
						if (nDaysBack1 != 0)
						{
							MASTERLIST[nList].Add(new CalvilioPivotPoint(-1, Time[nLookBack].AddDays(nDaysBack1)));
						}
						
						if (nDaysBack2 != 0)
						{
							MASTERLIST[nList].Add(new CalvilioPivotPoint(-1, Time[nLookBack].AddDays(nDaysBack2) ));
						}
						
						if (nDaysBack3 != 0)
						{
							MASTERLIST[nList].Add(new CalvilioPivotPoint(-1, Time[nLookBack].AddDays(nDaysBack3)  ));
						}
						
						if (nDaysBack4 != 0)
						{
							MASTERLIST[nList].Add(new CalvilioPivotPoint(-1, Time[nLookBack].AddDays(nDaysBack4)  ));
						}
						
						
						
					}
					if (dSwingLowCurrent != dSwingLowFuture)  // Lower Lows   Bullish Candle
					{
						
						if (nDaysBack1 != 0)
						{
							MASTERLIST[nList].Add(new CalvilioPivotPoint(1, Time[nLookBack].AddDays(nDaysBack1)  ));
						}
						
						if (nDaysBack2 != 0)
						{
							MASTERLIST[nList].Add(new CalvilioPivotPoint(1, Time[nLookBack].AddDays(nDaysBack2)  ));
						}
						
						
						if (nDaysBack3 != 0)
						{
							MASTERLIST[nList].Add(new CalvilioPivotPoint(1, Time[nLookBack].AddDays(nDaysBack3)  ));
						}
						if (nDaysBack4 != 0)
						{
							MASTERLIST[nList].Add(new CalvilioPivotPoint(1, Time[nLookBack].AddDays(nDaysBack4)  ));
						}
						
						
					}
					
					
				}
				
				
				
				
			}
			
			
			
			
		}
		
		
		
		/// <summary>
		/// For each past pair of pivots, records the close at the start and at the end, and the
		/// highest and lowest prices in between, stepping by the working timeframe. The results go
		/// into TradeList in ticks and a dot is drawn at each start.
		/// </summary>
		public void getStats()
		{
			double dDiff = 0; 
			
			
			
			for (int i = 0; i < drawList.Count; i++)
			{
				
				if (drawList[i + 1].Time > Time[0])
				{
					i = drawList.Count; 
				}
				else
				{
					
					double dCurrentClose = 0; 
					double dEndClose = 0; 
					
					double dMax = 0; 
					double dMin = 0; 
					
					
					dCurrentClose = BarsArray[0].GetClose( BarsArray[0].GetBar(drawList[i].Time )  ); 
					dEndClose = BarsArray[0].GetClose( BarsArray[0].GetBar(drawList[i + 1].Time )  ); 
					
					dMax = BarsArray[0].GetClose( BarsArray[0].GetBar(drawList[i].Time )  ); 
					dMin = BarsArray[0].GetClose( BarsArray[0].GetBar(drawList[i].Time )  ); 
					DateTime tStepTime = drawList[i].Time; 
					
					while (tStepTime <=  drawList[i + 1].Time)
					{
						if (BarsArray[0].GetHigh( BarsArray[0].GetBar( tStepTime)) > dMax)
						{
							dMax = BarsArray[0].GetHigh(BarsArray[0].GetBar (tStepTime)); 
						}
						if (BarsArray[0].GetLow( BarsArray[0].GetBar( tStepTime)) < dMin)
						{
							dMin = BarsArray[0].GetLow( BarsArray[0].GetBar (tStepTime)); 
						}
						tStepTime =  tStepTime.AddMinutes(tChartTimeFrameInMinutes); 
					}
					
					// Excursions are measured in ticks from the starting close. For example, a
					// high 1.25 above with a TickSize of 0.25 gives 5.
					int nHighValue = (int) ((  dMax - dCurrentClose ) / TickSize); 
					int nLowValue = (int) ((  dCurrentClose - dMin ) / TickSize); 
					
					int nNumberOfBar = CurrentBar - Bars.GetBar(drawList[i].Time); 
					
					
					if (drawList[i].PivotType == -1)
					{
						
						dDiff = dCurrentClose - dEndClose; 	
						int nTicks = (int) (dDiff / TickSize); 
						int nNetStopLoss = 0; 
						// For a short, the result is the fixed stop size whenever the run-up
						// reached it, and the raw tick result otherwise. The long case below uses
						// the run-down instead.
						if (nHighValue >= nStopLossSize)
						{
							nNetStopLoss = -1 * nStopLossSize; 
							
						}
						else
						{
							nNetStopLoss = nTicks; 
						}
						
						if (bUseEMA)
						{
							if (EMA(nEMASwing)[nNumberOfBar] > Close[nNumberOfBar])
							{
								TradeList.Add(new BaseLineInfo(dCurrentClose,dEndClose, drawList[i].Time, nTicks,tChartTimeFrameInMinutes, Instrument.MasterInstrument.Name, "Down Trend", nHighValue, nLowValue, nNetStopLoss));  
							}
						}
						else
						{
							TradeList.Add(new BaseLineInfo(dCurrentClose,dEndClose, drawList[i].Time, nTicks,tChartTimeFrameInMinutes, Instrument.MasterInstrument.Name, "Down Trend", nHighValue, nLowValue, nNetStopLoss));
						}
						
						
						Draw.Dot(this, "dot" + i, false, drawList[i].Time, dCurrentClose, Brushes.Yellow); 
						
					}
					else
					{
						dDiff = dEndClose - dCurrentClose; 	
						int nTicks = (int) ( dDiff / TickSize); 
						int nNetStopLoss = 0; 
						if (nLowValue >= nStopLossSize)
						{
							nNetStopLoss = -1 * nStopLossSize; 
						}
						else
						{
							nNetStopLoss = nTicks; 
						}
						
						if (bUseEMA )
						{
							if (EMA(nEMASwing)[nNumberOfBar] < Close[nNumberOfBar])
							{
								TradeList.Add(new BaseLineInfo(dCurrentClose,dEndClose, drawList[i].Time, nTicks,tChartTimeFrameInMinutes, Instrument.MasterInstrument.Name, "Up Trend", nHighValue, nLowValue, nNetStopLoss));  
							}
						}
						else
						{
							TradeList.Add(new BaseLineInfo(dCurrentClose , dEndClose, drawList[i].Time, nTicks,tChartTimeFrameInMinutes , Instrument.MasterInstrument.Name, "Up Trend", nHighValue, nLowValue, nNetStopLoss));
						}
						
						
						Draw.Dot(this,  "dot" + i, false, drawList[i].Time, dCurrentClose, Brushes.Yellow); 
						
					}
					
					
					
				}
				
				
			}
			
			
		}
		
		
		
		
		/// <summary>
		/// For each pair of consecutive pivots already started, draws vertical lines at the end and
		/// at three configurable percentages of the interval.
		/// </summary>
		public void drawTimeLines()
		{
			DateTime tStartTime = Time[0]; 
			DateTime tEndTime = Time[0]; 
			
			DateTime tMidLineTime = Time[0]; 
			DateTime tFirstLineTime = Time[0]; 
			DateTime tThirdLineTime = Time[0]; 
			
			
			
			double dLineDate; 
			
			for ( int i = 1; i < drawList.Count; i++)
			{
				tStartTime = drawList[i-1].Time; 
				tEndTime = drawList[i].Time; 
				
				
				// Linear interpolation in OLE Automation days. For example, a 10:00 to 11:00
				// interval gives 10:15, 10:30 and 10:45 at 25, 50 and 75 percent.
				dLineDate = tStartTime.ToOADate() + ((tEndTime.ToOADate()- tStartTime.ToOADate())  *  (dMidLinePercentage/100)); 
				tMidLineTime = DateTime.FromOADate(dLineDate); 
				dLineDate = tStartTime.ToOADate() + ((tEndTime.ToOADate()- tStartTime.ToOADate())  *  (dFirstLinePercentage/100)); 
				tFirstLineTime = DateTime.FromOADate(dLineDate); 
				dLineDate = tStartTime.ToOADate() + ((tEndTime.ToOADate()- tStartTime.ToOADate())  *  (dThirdLinePercentage/100)); 
				tThirdLineTime = DateTime.FromOADate(dLineDate); 
				
				
				
				
				// Only intervals that start before the current bar get lines, so intervals wholly
				// in the future are not drawn.
				if (tStartTime < Time[0])
				{
					if (bDisplayEndLine)
					{
						Draw.VerticalLine(this , "hundred" + i.ToString(), tEndTime, eEndLine, eEndLineStyle, nEndLineWidth);
					}
					if (bDisplayMidLine)
					{
						Draw.VerticalLine(this , "fifty" + i.ToString() , tMidLineTime, eMidLine,eMidLineStyle, nMidLineWidth);
					}
					if (bDisplayFirstLine)
					{
						Draw.VerticalLine(this , "twentyFive" + i.ToString() ,tFirstLineTime, eFirstLine,eFirstLineStyle, nFirstLineWidth);  
					}
					if (bDisplayThirdLine)
					{
						Draw.VerticalLine(this , "SeventyFive" + i .ToString() ,tThirdLineTime, eThirdLine,eThirdLineStyle, nThirdLineWidth);
					}
				}
			}
			
			
		}
		
		
		[Browsable(false)]
		[XmlIgnore()]
		public Series<double> CrossoverLine
		{
			get { return Values[0]; }
		}
		
		
		private List<CalvilioPivotPoint> list = new List<CalvilioPivotPoint>();
		private List<CalvilioPivotPoint> drawList = new List<CalvilioPivotPoint>();
		
		/// <summary>
		/// Indexed by BarsInProgress - 1, and filled with eight lists in SetDefaults.
		/// </summary>
		private List<List<CalvilioPivotPoint>> MASTERLIST = new List<List<CalvilioPivotPoint>>(); 
		private SimpleFont fPatternFont = new NinjaTrader.Gui.Tools.SimpleFont("Arial", 10) { Size = 10, Bold = true };
		
		
		private int tChartTimeFrameInMinutes = 1; 
		private int nBarsInProgress = 1; 
		/// <summary>
		/// This is only compared for equality against rounded pivot times, so its starting value
		/// only matters for the first entry written.
		/// </summary>
		DateTime tLastTimeStamp = System.DateTime.Now; 
		
		
		//Variables
		private System.Windows.Forms.Timer myTimer = new System.Windows.Forms.Timer();
	
		private string sTagName = "";
		
		[NinjaScriptProperty]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Tag Name", GroupName = "Tag Name", Order = 5)]
		[Browsable(false)]
		public string TagName
		{
			
			get { return sTagName; }
			set { sTagName = value;}
		}
		
		private bool bUseChartTimeFrame; 
		[NinjaScriptProperty]
		[Browsable(false)]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Use Chart Time Frame", GroupName = "Time to Search in Minutes", Order = 1)]
		public bool UseChartTimeFrame
		{
			get { return bUseChartTimeFrame; }
			set { bUseChartTimeFrame = value; }
		}
		
		private bool bUseFixedTime; 
		[NinjaScriptProperty]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Use Set Time", GroupName = "Time to Search in Minutes", Order = 2)]
		public bool UseFixedTime
		{
			get { return bUseFixedTime; }
			set { bUseFixedTime = value; }
		}
		
		[Display(ResourceType = typeof(Custom.Resource), Name = "Time to search in minutes", GroupName = "Time to Search in Minutes", Order = 3)]
		public eCalvilioTimeSearch1 eCalvilioTimeToCheck { get; set	;}
		
		private int daysBackSearch1	=	7; 
		[Display(ResourceType = typeof(Custom.Resource), Name = "Data mine Search 1", GroupName = "Data mine Search", Order = 1)]
		[Browsable(false)]
		public int DaysBackSearch1
		{
			get { return daysBackSearch1; }
			// Negative day offsets are clamped to 0, which turns that search off.
			set { daysBackSearch1 = Math.Max(0, value); }
		}
		private int daysBackSearch2	=	14; 
		[Display(ResourceType = typeof(Custom.Resource), Name = "Data mine Search 2", GroupName = "Data mine Search", Order = 2)]
		[Browsable(false)]
		public int DaysBackSearch2
		{
			get { return daysBackSearch2; }
			set { daysBackSearch2 = Math.Max(0, value); }
		}
		private int daysBackSearch3;
		[Display(ResourceType = typeof(Custom.Resource), Name = "Data mine Search 3", GroupName = "Data mine Search", Order = 3)]
		[Browsable(false)]
		public int DaysBackSearch3
		{
			get { return daysBackSearch3; }
			set { daysBackSearch3 = Math.Max(0, value); }
		}
		
		private int daysBackSearch4;
		[Display(ResourceType = typeof(Custom.Resource), Name = "Data mine Search 4", GroupName = "Data mine Search", Order = 4)]
		[Browsable(false)]
		public int DaysBackSearch4
		{
			get { return daysBackSearch4; }
			set { daysBackSearch4 = Math.Max(0, value); }
		}
		
		
		
		
        
		
		
		//Time Signal
		private int nPatternTextSize	=	12; 
		[Display(ResourceType = typeof(Custom.Resource), Name = "Font Size", GroupName = "Time Signal", Order = 5)]
		public int PatternTextSize
		{
			get { return nPatternTextSize; }
			set { nPatternTextSize = Math.Max(0, value); }
		}
		
		private bool bWriteTradeRange;
		[Display(ResourceType = typeof(Custom.Resource), Name = "Write Trade Range", GroupName = "Write Trade Range", Order = 1)]
		[Browsable(false)]
		public bool WriteTradeRange
		{
			get { return bWriteTradeRange; }
			set { bWriteTradeRange = value; }
		}
		
		//Strength of Trend
		private int nTrendStrength	=	3; 
		[Display(ResourceType = typeof(Custom.Resource), Name = "Trend Strength", GroupName = "Trend Strength")]
		public int Strength
		{
			get { return nTrendStrength; }
			set { nTrendStrength = Math.Max(0, value); }
		}
		
		private bool bDisplaySignalTime	=	true; 
		[Display(ResourceType = typeof(Custom.Resource), Name = "Display Signal Time", GroupName = "Time Signal", Order = 1)]
		public bool DisplaySignalTime
		{
			get { return bDisplaySignalTime; }
			set { bDisplaySignalTime = value; }
		}
		
		
		private bool bShiftSignalTime; 
		[Display(ResourceType = typeof(Custom.Resource), Name = "Shift Signal Time", GroupName = "Long/Short Parameters", Order = 4)]
		public bool ShiftSignalTime
		{
			get { return bShiftSignalTime; }
			set { bShiftSignalTime = value; }
		}
		
		private int nShiftDotBackForward = -1; 
		[Display(Name="Early (-) Late (+) Time Entry", Description="", GroupName="Long/Short Parameters", Order=5)]
		public int ShiftDotBackForward
		{
			get { return nShiftDotBackForward; }
			set { nShiftDotBackForward = value; }
		}
		
		//Offset for Buy Sell Dots
		private int nAvgDotOffset	=	5; 
		[Display(ResourceType = typeof(Custom.Resource), Name = "Signal Offset (Ticks)", GroupName = "Long/Short Parameters")]
		
		
		public int AvgDotOffset
		{
			get { return nAvgDotOffset; }
			set { nAvgDotOffset = Math.Max(0, value); }
		}
		private Brush eShortBrushColor				=	Brushes.Red;
		[XmlIgnore()]
        [Display(Name="Short Color", Description="", GroupName="Long/Short Parameters")]
        public Brush ShortBrushColor
        {
            get{ return eShortBrushColor; }
            set{ eShortBrushColor = value; }
        }
        /// <summary>
        /// Brushes cannot be written to XML directly. This string twin is what the workspace saves,
        /// while the Brush property is marked XmlIgnore.
        /// </summary>
        [Browsable(false)]
        public string ShortBrushColorSerialize
        {
            get { return Serialize.BrushToString(eShortBrushColor); }
            set { eShortBrushColor = Serialize.StringToBrush(value); }
        }
        
        
        private Brush eLongBrushColor				=	Brushes.Green;
        [Display(Name="Long Color", Description="", GroupName="Long/Short Parameters")]
		[XmlIgnore()]
        public Brush LongColor
        {
            get{ return eLongBrushColor; }
            set{ eLongBrushColor = value; }
        }
        [Browsable(false)]
        public string LongColorSerialize
        {
            get { return Serialize.BrushToString(eLongBrushColor); }
            set { eLongBrushColor = Serialize.StringToBrush(value); }
        }
		
		private Brush eTransparentBrushColor		=	Brushes.Yellow;
		[XmlIgnore()]
		[Display(Name="Non Trade Color", Description="", GroupName="Long/Short Parameters")]
        public Brush TransparentBrushColor
        {
            get{ return eTransparentBrushColor; }
            set{ eTransparentBrushColor = value; }
        }
        [Browsable(false)]
        public string eTransparentBrushColorSerialize
        {
            get { return Serialize.BrushToString(eTransparentBrushColor); }
            set { eTransparentBrushColor = Serialize.StringToBrush(value); }
        }
        
        private bool bDisplayNonTradeColor;
		[NinjaScriptProperty]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Show Non Trade Color", GroupName = "Long/Short Parameters", Order = 0)]
        public bool DisplayNonTradeColor
		{
			get { return bDisplayNonTradeColor; }
			set { bDisplayNonTradeColor = value; }
		}
		
		
		private bool bNoDaysShowed; 
		[Display(ResourceType = typeof(Custom.Resource), Name = "Display Times Not Showing", GroupName = "Time Signal", Order = 9)]
		public bool NoDaysShowed
		{
			get { return bNoDaysShowed; }
			set { bNoDaysShowed = value; }
		}
		
        private int nTimeOffset = 3; 
        [Display(ResourceType = typeof(Custom.Resource), Name = "Time Offset (Ticks)", GroupName = "Time Signal", Order = 3)]
        public int TimeOffset
        {
        	get { return nTimeOffset; }
        	set { nTimeOffset = Math.Max(0, value); }
        }
        private Brush eTimeBrushColor				=	Brushes.White;
        [XmlIgnore()]
		[Display(Name="Time Font Color", Description="", GroupName="Time Signal", Order=2)]
        public Brush TimeBrushColor
        {
            get{ return eTimeBrushColor; }
            set{ eTimeBrushColor = value; }
        }
        [Browsable(false)]
        public string TimeBrushColorSerialize
        {
            get { return Serialize.BrushToString(eTimeBrushColor); }
            set { eTimeBrushColor = Serialize.StringToBrush(value); }
        }
		
		
		private bool bShowResults; 
		[Display(ResourceType = typeof(Custom.Resource), Name = "Show Results", GroupName = "Write Trade Range", Order = 1)]
		[Browsable(false)]
		public bool ShowResults
		{
			get { return bShowResults; }
			set { bShowResults = value; }
		}
		
		[Display(Name="BarsBack", Order=1, GroupName="Parameters")]
		[NinjaScriptProperty]
	    [Browsable(false)]	
	    [Range(1, int.MaxValue)]
	    public int BarsBack
	    { get; set; }
		
	    
		//Hour Back
		private int nHoursLookBack	=	200; 
		[Display(ResourceType = typeof(Custom.Resource), Name = "Hours Look Back", GroupName = "Hours Look Back", Order = 7)]
		public int HoursLookBack
		{
			get { return nHoursLookBack; }
			set { nHoursLookBack = value; }
		}
		
		
		
		private int nNumberOfTimesAhead = 20; 
		[Display(ResourceType = typeof(Custom.Resource), Name = "Number of Times Ahead", GroupName = "Times Ahead", Order = 7)]
		public int NumberOfTimesAhead
		{
			get { return nNumberOfTimesAhead; }
			set { nNumberOfTimesAhead = value; }
		}
		
		//ColorSwitchStrength
		private int nColorSwitchStrength = 120; 
		[Display(ResourceType = typeof(Custom.Resource), Name = "Color Change Strength", GroupName = "Color Change Strength", Order = 7)]
		public int ColorSwitchStrength
		{
			get { return nColorSwitchStrength; }
			set { nColorSwitchStrength = value; }
		}
		
		
		private bool bUseSelectedTime; 
		[Display(ResourceType = typeof(Custom.Resource), Name = "Use Selected Times", GroupName = "Market Hours", Order = 1)]
		[Browsable(false)]
		public bool UseSelectedTime
		{
			get { return bUseSelectedTime; }
			set { bUseSelectedTime = value; }
		}
		
		[Display(ResourceType = typeof(Custom.Resource), Name = "Market Open", GroupName = "Market Hours", Order = 2)]
		[Browsable(false)]
		[PropertyEditor("NinjaTrader.Gui.Tools.TimeEditorKey")]
		public DateTime dMarketOpen { get; set; }
		
		[PropertyEditor("NinjaTrader.Gui.Tools.TimeEditorKey")]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Market Close", GroupName = "Market Hours", Order = 3)]
		[Browsable(false)]
		public DateTime dMarketClose { get; set; }
		
		private int nTickFilterLow = 100000; 
        [NinjaScriptProperty]
        [Display(ResourceType = typeof(Custom.Resource), Name = "Tick Filter Low", GroupName = "Market Hours", Order = 4)]
        [Browsable(false)]
        public int TickFilterLow
        {
        	get { return nTickFilterLow; }
        	set { nTickFilterLow = Math.Max(0, value); }
        }
        
        
		
		private bool bWriteReport;
		[Display(ResourceType = typeof(Custom.Resource), Name = "Write Report", GroupName = "Report", Order = 1)]
		[Browsable(false)]
		public bool WriteReport
		{
			get { return bWriteReport; }
			set { bWriteReport = value; }
		}
		//EMA
		private bool bUseEMA		=	true; 
		[Display(ResourceType = typeof(Custom.Resource), Name = "Use EMA", GroupName = "Report", Order = 1)]
		[Browsable(false)]
		public bool UseEMA
		{
			get { return bUseEMA; }
			set { bUseEMA = value; }
		}
		
		//EMA
		private int nEMASwing = 120; 
		[Display(ResourceType = typeof(Custom.Resource), Name = "EMA Period", GroupName = "Report", Order = 4)]
		[Browsable(false)]
		public int EMASwing
		{
			get { return nEMASwing; }
			set { nEMASwing = Math.Max(0, value); }
		}
		
		private bool bUseStopLoss;
		[Display(ResourceType = typeof(Custom.Resource), Name = "Use Stop Loss", GroupName = "StopLoss", Order = 0)]
		public bool UseStopLoss
		{
			get { return bUseStopLoss; }
			set { bUseStopLoss = value; }
		}
		
		//Stop Loss Size
		private int nStopLossSize = 2; 
		[Display(ResourceType = typeof(Custom.Resource), Name = "Stop Loss Size", GroupName = "StopLoss", Order = 4)]
		public int StopLossSize
		{
			get { return nStopLossSize; }
			set { nStopLossSize = Math.Max(0, value); }
		}
		
		private Brush eSellStopLossColor			=	Brushes.Red;
		[XmlIgnore()]
		[Display(Name="Short Color", Description="", GroupName="StopLoss")]
        public Brush SellStopLossColor
        {
            get{ return eSellStopLossColor; }
            set{ eSellStopLossColor = value; }
        }
        [Browsable(false)]
        public string SellStopLossColorSerialize
        {
            get { return Serialize.BrushToString(eSellStopLossColor); }
            set { eSellStopLossColor = Serialize.StringToBrush(value); }
        }
        
        
        private Brush eBuyStopLossColor			=	Brushes.Green;
        
        [Display(Name="Long Color", Description="", GroupName="StopLoss")]
		[XmlIgnore()]
        public Brush BuyStopLossColor
        {
            get{ return eBuyStopLossColor; }
            set{ eBuyStopLossColor = value; }
        }
        [Browsable(false)]
        public string eBuyStopLossColorSerialize
        {
            get { return Serialize.BrushToString(eBuyStopLossColor); }
            set { eBuyStopLossColor = Serialize.StringToBrush(value); }
        }
		
		//Stop Loss Opacity
		private int nStopLossOpacity = 10; 
		[Display(ResourceType = typeof(Custom.Resource), Name = "Opacity (0-100)", GroupName = "StopLoss", Order = 4)]
		public int StopLossOpacity
		{
			get { return nStopLossOpacity; }
			set { nStopLossOpacity = Math.Max(0, value); }
		}
		
		//TimeScan UseTimeRefresh
		
		private bool bUseTimeRefresh;
		[Display(ResourceType = typeof(Custom.Resource), Name = "Use TimeScanner Refresh", GroupName = "Chart Refresh", Order = 0)]
		public bool UseTimeRefresh
		{
			get { return bUseTimeRefresh; }
			set { bUseTimeRefresh = value; }
		}
		
		private int nTimeRefreshInSeconds	=	60; 
		[Display(ResourceType = typeof(Custom.Resource), Name = "TimeScanner Refresh in Seconds", GroupName = "Chart Refresh", Order = 1)]
		public int TimeRefreshInSeconds
		{
			get { return nTimeRefreshInSeconds; }
			set { nTimeRefreshInSeconds = value; }
		}
		
		private bool bDisplayTimeLines; 
		[Display(ResourceType = typeof(Custom.Resource), Name = "Display Time Lines", GroupName = "Time Lines", Order = -1)]
		public bool DisplayTimeLines
		{
			get { return bDisplayTimeLines; }
			set { bDisplayTimeLines = value; }
		}
		
		private bool bDisplayEndLine	=	true; 
		[Display(ResourceType = typeof(Custom.Resource), Name = "Display End Line", GroupName = "Time Lines", Order = 0)]
		public bool DisplayEndLine
		{
			get { return bDisplayEndLine; }
			set { bDisplayEndLine = value; }
		}
		
		private Brush eEndLine				=	Brushes.Gray;
		
		
		
		[XmlIgnore()] 
		[Display(Name="End Line Color", Description="", GroupName="Time Lines", Order=1)]
        public Brush EndLine
        {
            get{ return eEndLine; }
            set{ eEndLine = value; }
        }
        [Browsable(false)]
        public string eEndLineSerialize
        {
            get { return Serialize.BrushToString(eEndLine); }
            set { eEndLine = Serialize.StringToBrush(value); }
        }
		
		private DashStyleHelper eEndLineStyle = DashStyleHelper.Solid; 
		[Display(ResourceType = typeof(Custom.Resource), Name = "End Line Style", GroupName = "Time Lines", Order = 2)]
		public DashStyleHelper EndLineStyle
		{
			get { return eEndLineStyle; }
			set { eEndLineStyle = value; }
		}
		
		private int nEndLineWidth			=	1; 
		[Display(Name="End Line Width", Order = 3, GroupName="Time Lines")]
		public int EndLineWidth
		{
			get { return nEndLineWidth; }
			set { nEndLineWidth = Math.Max(1, value); }
		}
		
		private bool bDisplayFirstLine			=	true;
		[Display(ResourceType = typeof(Custom.Resource), Name = "Display First Line", GroupName = "Time Lines", Order = 4)]
		public bool DisplayFirstLine
		{
			get { return bDisplayFirstLine; }
			set { bDisplayFirstLine = value; }
		}
		
		private Brush eFirstLine = Brushes.Aqua; 
		[XmlIgnore()] 
		[Display(Name="First Line Color", Description="", GroupName="Time Lines", Order=5)]
        public Brush FirstLine
        {
            get{ return eFirstLine; }
            set{ eFirstLine = value; }
        }
        [Browsable(false)]
        public string eFirstLineSerialize
        {
            get { return Serialize.BrushToString(eFirstLine); }
            set { eFirstLine = Serialize.StringToBrush(value); }
        }
        
        
        private DashStyleHelper eFirstLineStyle = DashStyleHelper.Solid; 
        [Display(ResourceType = typeof(Custom.Resource), Name = "First Line Style", GroupName = "Time Lines", Order = 6)]
		public DashStyleHelper FirstLineStyle
		{
			get { return eFirstLineStyle; }
			set { eFirstLineStyle = value; }
		}
		
		private int nFirstLineWidth = 1; 
		[Display(Name="First Line Width", Order = 7, GroupName="Time Lines")]
		public int FirstLineWidth
		{
			get { return nFirstLineWidth; }
			set { nFirstLineWidth = Math.Max(1, value); }
		}
		
		private double dFirstLinePercentage	= 25; 
		[Display(Name="First Line Percentage (0-100)", Order = 8, GroupName="Time Lines")]
		public double FirstLinePercentage
		{
			get { return dFirstLinePercentage; }
			// The minimum of 1 keeps each line at least 1 percent into its interval. Values above
			// 100 are not limited and place the line after the interval ends.
			set { dFirstLinePercentage = Math.Max(1, value); }
		}
		
		private bool bDisplayMidLine = true; 
		[Display(ResourceType = typeof(Custom.Resource), Name = "Display Mid Line", GroupName = "Time Lines", Order = 9)]
		public bool DisplayMidLine
		{
			get { return bDisplayMidLine; }
			set { bDisplayMidLine = value; }
		}
		
		private Brush eMidLine = Brushes.YellowGreen; 
		[XmlIgnore()] 
		[Display(Name="Mid Line Color", Description="", GroupName="Time Lines", Order=10)]
        public Brush MidLine
        {
            get{ return eMidLine; }
            set{ eMidLine = value; }
        }
        [Browsable(false)]
        public string eMidLineSerialize
        {
            get { return Serialize.BrushToString(eMidLine); }
            set { eMidLine = Serialize.StringToBrush(value); }
        }
        
        
        private DashStyleHelper eMidLineStyle = DashStyleHelper.Solid; 
        [Display(ResourceType = typeof(Custom.Resource), Name = "Mid Line Style", GroupName = "Time Lines", Order = 11)]
		public DashStyleHelper MidLineStyle
		{
			get { return eMidLineStyle; }
			set { eMidLineStyle = value; }
		}
		
		private int nMidLineWidth = 1; 
		[Display(Name="Mid Line Width", Order = 12, GroupName="Time Lines")]
		public int MidLineWidth
		{
			get { return nMidLineWidth; }
			set { nMidLineWidth = Math.Max(1, value); }
		}
		
		private double dMidLinePercentage = 50; 
		[Display(Name="Mid Line Percentage (0-100)", Order = 13, GroupName="Time Lines")]
		public double MidLinePercentage
		{
			get { return dMidLinePercentage; }
			set { dMidLinePercentage = Math.Max(1, value); }
		}
		
		private bool bDisplayThirdLine = true;
		[Display(ResourceType = typeof(Custom.Resource), Name = "Display Third Line", GroupName = "Time Lines", Order = 14)]
		public bool DisplayThirdLine
		{
			get { return bDisplayThirdLine; }
			set { bDisplayThirdLine = value; }
		}
		
		private Brush eThirdLine = Brushes.Aqua; 
		[XmlIgnore()] 
		[Display(Name="Third Line Color", Description="", GroupName="Time Lines", Order=15)]
        public Brush ThirdLine
        {
            get{ return eThirdLine; }
            set{ eThirdLine = value; }
        }
        [Browsable(false)]
        public string eThirdLineSerialize
        {
            get { return Serialize.BrushToString(eThirdLine); }
            set { eThirdLine = Serialize.StringToBrush(value); }
        }
        
        
		
		private DashStyleHelper eThirdLineStyle = DashStyleHelper.Solid; 
        [Display(ResourceType = typeof(Custom.Resource), Name = "Third Line Style", GroupName = "Time Lines", Order = 16)]
		public DashStyleHelper ThirdLineStyle
		{
			get { return eThirdLineStyle; }
			set { eThirdLineStyle = value; }
		}
		
		private int nThirdLineWidth = 1; 
		[Display(Name="Third Line Width", Order = 17, GroupName="Time Lines")]
		public int ThirdLineWidth
		{
			get { return nThirdLineWidth; }
			set { nThirdLineWidth = Math.Max(1, value); }
		}
		
		private double dThirdLinePercentage	= 75; 
		[Display(Name="Third Line Percentage (0-100)", Order = 18, GroupName="Time Lines")]
		public double ThirdLinePercentage
		{
			get { return dThirdLinePercentage; }
			set { dThirdLinePercentage = Math.Max(1, value); }
		}
		
		private bool bShowTrendBackground; 
		[Display(ResourceType = typeof(Custom.Resource), Name = "Show Trend Background", GroupName = "Trend Background", Order = 1)]
		public bool ShowTrendBackground
		{
			get { return bShowTrendBackground; }
			set { bShowTrendBackground = value; }
		}
		
		
		private Brush pUptrendBackgroundColor				=	Brushes.Green; 
        [XmlIgnore()]
		[Display(ResourceType = typeof(Custom.Resource), Name="Uptrend Color", GroupName="Trend Background", Order=2)]
        public Brush UptrendBackgroundColor
        {
            get{ return pUptrendBackgroundColor; }
            set{ pUptrendBackgroundColor = value; }
        }
        [Browsable(false)]
        public string pUptrendBackgroundColorSerialize
        {
            get { return Serialize.BrushToString(pUptrendBackgroundColor); }
            set { pUptrendBackgroundColor = Serialize.StringToBrush(value); }
        }
		
		private Brush pDowntrendBackgroundColor				=	Brushes.Red; 
        [XmlIgnore()]
		[Display(ResourceType = typeof(Custom.Resource), Name="Downtrend Color", GroupName="Trend Background", Order=3)]
        public Brush DowntrendBackgroundColor
        {
            get{ return pDowntrendBackgroundColor; }
            set{ pDowntrendBackgroundColor = value; }
        }
        [Browsable(false)]
        public string pDowntrendBackgroundColorSerialize
        {
            get { return Serialize.BrushToString(pDowntrendBackgroundColor); }
            set { pDowntrendBackgroundColor = Serialize.StringToBrush(value); }
        }
        
		
		private int nBackGroundOpacity		=	10; 
		[Display(ResourceType = typeof(Custom.Resource), Name = "Opacity (0-100)", GroupName = "Trend Background", Order = 4)]
		public int BackGroundOpacity
		{
			get { return nBackGroundOpacity; }
			set { nBackGroundOpacity = Math.Max(0, value); }
		}
		
		private bool bPlaySound; 
		[Display(ResourceType = typeof(Custom.Resource), Name = "Play Trend Change Sound", GroupName = "Sounds", Order = 0)]
		public bool PlaySound
		{
			get { return bPlaySound; }
			set { bPlaySound = value; }
		}
		
		[Display(Name = "Buy Alert sound", Order = 1, GroupName = "Sounds")]
		[PropertyEditor("NinjaTrader.Gui.Tools.FilePathPicker", Filter="Wav Files (*.wav)|*.wav")]
		public string BuySoundFile 
		{get; set; }
		
		[Display(Name = "Sell Alert sound", Order = 2, GroupName = "Sounds")]
		[PropertyEditor("NinjaTrader.Gui.Tools.FilePathPicker", Filter="Wav Files (*.wav)|*.wav")]
		public string SellSoundFile 
		{get; set; }
		
		private bool bDisplayCrossoverLine = true; 
		[Display(ResourceType = typeof(Custom.Resource), Name = "Display Crossover", GroupName = "Crossover", Order = 0)]
		public bool DisplayCrossoverLine
		{
			get { return bDisplayCrossoverLine; }
			set { bDisplayCrossoverLine = value; }
		}
		
		private Brush eCrossoverLineLong		=	Brushes.LimeGreen; 
        [XmlIgnore()]
		[Display(Name="Crossover Color Long ", Description="", GroupName="Crossover", Order=1)]
        public Brush CrossoverLineLong
        {
            get{ return eCrossoverLineLong; }
            set{ eCrossoverLineLong = value; }
        }
        [Browsable(false)]
        public string eCrossoverLineLongSerialize
        {
            get { return Serialize.BrushToString(eCrossoverLineLong); }
            set { eCrossoverLineLong = Serialize.StringToBrush(value); }
        }
        
		private Brush eCrossoverLineShort		=	Brushes.Aqua; 
        [XmlIgnore()]
		[Display(Name="Crossover Color Short", Description="", GroupName="Crossover", Order=2)]
        public Brush CrossoverLineShort
        {
            get{ return eCrossoverLineShort; }
            set{ eCrossoverLineShort = value; }
        }
        [Browsable(false)]
        public string eCrossoverLineShortSerialize
        {
            get { return Serialize.BrushToString(eCrossoverLineShort); }
            set { eCrossoverLineShort = Serialize.StringToBrush(value); }
        }
        
		private DashStyleHelper eCrossoverLineStyle	= DashStyleHelper.Solid; 
		[Display(ResourceType = typeof(Custom.Resource), Name = "Crossover Style", GroupName = "Crossover", Order = 3)]
		public DashStyleHelper CrossoverLineStyle
		{
			get { return eCrossoverLineStyle; }
			set { eCrossoverLineStyle = value; }
		}
		
		private int nCrossoverLineWidth	=	2; 
		[Display(Name="Crossover Width", Order = 4, GroupName="Crossover")]
		public int CrossoverLineWidth
		{
			get { return nCrossoverLineWidth; }
			set { nCrossoverLineWidth = Math.Max(1, value); }
		}
		
		private int nStopLossATR	=	2; 
		
		[Display(Name="StopLoss ATR", Order = 4, GroupName="StopLoss")]
		public int StopLossATR
		{
			get { return nStopLossATR; }
			set { nStopLossATR = Math.Max(1, value); }
		}
		
		
		
		
		private double dHighFibPrice; 
		private double dLowFibPrice; 
		private double dATR; 
		private bool bInitialized; 
		private int nDrawObjectCount; 
		private double dAverageTime; 
		private int nBarLocation; 
		private DateTime tNextPivotTime; 
		
		private bool bDrawLine;
		private int nFibCount; 
		private bool bFirstTimeRedraw; 
		
		private int nSoundNumber; 
		
		private DateTime tATRTimeStart; 
		private DateTime tATRTimeEnd; 
		private double dClosePrice; 
		private int nCurrentBar; 
		
		private double dATRRange; 
		private bool bATRSet; 
		
		private int nDrawATRCount; 
		
		
		/// <summary>
		/// Converts the enum's name back to its value. Any other string, including null, falls back
		/// to FIVE.
		/// </summary>
		public eCalvilioTimeSearch1 GetTime(string sTime)
		{
			
			if ( sTime == "ONE")
				return eCalvilioTimeSearch1.ONE; 	
			if ( sTime == "TWO")
				return eCalvilioTimeSearch1.TWO; 	
			if ( sTime == "THREE")
				return eCalvilioTimeSearch1.THREE; 	
			if ( sTime == "FIVE")
				return eCalvilioTimeSearch1.FIVE; 	
			if ( sTime == "TEN")
				return eCalvilioTimeSearch1.TEN; 	
			if ( sTime == "FIFTEEN")
				return eCalvilioTimeSearch1.FIFTEEN; 	
			if ( sTime == "THIRTY")
				return eCalvilioTimeSearch1.THIRTY; 	
			if ( sTime == "SIXTY")
				return eCalvilioTimeSearch1.SIXTY; 	
			
			return eCalvilioTimeSearch1.FIVE; 
		}
		
		
		
		
		public class BaseLineInfo
		{
			public double	BaseLinePrice;
			public System.DateTime Time; 
			public int Ticks; 
			public int ChartTimeFrame; 
			public string InstrumentName; 
			public string TrendName; 
			public int HighTicks; 
			public int LowTicks; 
			public int NetStopLoss; 
			public double	EndPrice;
			
			public BaseLineInfo(double dBaseLinePrice, double dEndprice, DateTime tPivotTime, int nTicks, int nChartTimeFrame, string sInstrumentName, string sTrend, int nHighTicks, int nLowTicks, int nNetStopLoss)
			{
				BaseLinePrice = dBaseLinePrice;
				EndPrice = dEndprice; 
				Time = tPivotTime; 
				Ticks = nTicks; 
				ChartTimeFrame = nChartTimeFrame; 
				InstrumentName = sInstrumentName; 
				TrendName = sTrend; 
				HighTicks = nHighTicks; 
				LowTicks = nLowTicks; 
				NetStopLoss = nNetStopLoss; 
			}
		}
		
		
		/// <summary>
		/// PivotType is 1 for a pivot projected from a swing low, drawn as an up arrow, and -1 for
		/// one projected from a swing high, drawn as a down arrow.
		/// </summary>
		public class CalvilioPivotPoint
		{
			public int PivotType; 
			public System.DateTime Time; 
			
			public CalvilioPivotPoint(int nPivotType, DateTime tPivotTime)
			{
				PivotType = nPivotType; 
				Time = tPivotTime; 
			}
		}
	}
}
