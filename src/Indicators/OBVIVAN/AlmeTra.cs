/*
 * Alerts when order-flow cumulative delta changes sharply between bars, playing a sound and
 * labelling the bar with the size of the change. A one-tick series is added in Configure, and a
 * session bid/ask cumulative delta is created once data loads. Each tick update pushes the new
 * tick into that delta. Each primary bar close then compares its delta close with the previous
 * bar's against DeltaVolume.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;
using System.Linq;
using System.Windows.Media;
using System.Xml.Serialization;
using NinjaTrader.Data;
using NinjaTrader.Gui;
using NinjaTrader.NinjaScript;
using NinjaTrader.NinjaScript.DrawingTools;

namespace NinjaTrader.NinjaScript.Indicators.OBVIVAN
{
    public class AlmeTra : Indicator
    {
        #region											Variables

        /// <summary>
        /// Full path of the wave file played on every alert; SetDefaults sets its default.
        /// </summary>
        [Display(Name="Buy Alert sound", GroupName="Sounds", Order=1)]
        [PropertyEditor("NinjaTrader.Gui.Tools.FilePathPicker", Filter = "Wav Files (*.wav)|*.wav")]
        public string MyStringInput { get; set; }

        #endregion

        #region										Private Variables
		/// <summary>
		/// Brushes are kept out of XML and saved through the hidden string property that follows.
		/// </summary>
		[XmlIgnore()]
		[Display(Name = "Bar Close Up Color", Description = "", GroupName = "Delta Color", Order = 0)]
		public Brush DeltaUpColor
		{
			get { return eDeltaUpColor; }
			set { eDeltaUpColor = value; }
		}

		[Browsable(false)]
		public string eDeltaUpColorSerialize
		{
			get { return Gui.Serialize.BrushToString(eDeltaUpColor); }
			set { eDeltaUpColor = Gui.Serialize.StringToBrush(value); }
		}

		[XmlIgnore()]
		[Display(Name = "Bar Close Down Color", Description = "", GroupName = "Delta Color", Order = 1)]
		public Brush DeltaDownColor
		{
			get { return eDeltaDownColor; }
			set { eDeltaDownColor = value; }
		}

		[Browsable(false)]
		public string eDeltaDownColorSerialize
		{
			get { return Gui.Serialize.BrushToString(eDeltaDownColor); }
			set { eDeltaDownColor = Gui.Serialize.StringToBrush(value); }
		}

		/// <summary>
		/// Minimum absolute change in delta close between consecutive bars that triggers an alert;
		/// values below 1 are stored as 1, so 0 becomes 1.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name = "Delta Volume", GroupName = "Delta Volume", Order = 4)]
		public int DeltaVolume
		{
			get { return nDeltaVolume; }
			set { nDeltaVolume = Math.Max(1, value); }
		}

		private Brush eDeltaUpColor = Brushes.Green;
		private Brush eDeltaDownColor = Brushes.Red;
		private OrderFlowCumulativeDelta cumulativeDelta;
		private int nDeltaVolume = 400;
        #endregion

        protected override void OnStateChange()
        {
            if (State == State.SetDefaults)
            {
                Description									= @"Enter the description for your new custom Indicator here.";
                Name										= "AlmeTra";
                Calculate									= Calculate.OnBarClose;
                IsOverlay									= true;
                DisplayInDataBox							= true;
                DrawOnPricePanel							= true;
                DrawHorizontalGridLines						= true;
                DrawVerticalGridLines						= true;
                PaintPriceMarkers							= true;
                ScaleJustification							= NinjaTrader.Gui.Chart.ScaleJustification.Right;
                //Disable this property if your indicator requires custom values that cumulate with each new market data event. 
                //See Help Guide for additional information.
                IsSuspendedWhileInactive					= true;
                MyStringInput = NinjaTrader.Core.Globals.InstallDir + @"\sounds\ABC123Tradersounds\BuySignal.wav";
            }
            else if (State == State.Configure)
            {
                // This tick series becomes BarsInProgress 1, which feeds the cumulative delta.
                AddDataSeries(BarsPeriodType.Tick, 1);
            }
			else if (State == State.DataLoaded)
            {
				cumulativeDelta = OrderFlowCumulativeDelta(CumulativeDeltaType.BidAsk, CumulativeDeltaPeriod.Session, 0);
            }
        }

        protected override void OnBarUpdate()
        {
			// The previous bar's delta close is read below, so the first bar of each series is
			// skipped.
			if (CurrentBar < 1)
				return;
			// Primary bars check for an alert, while tick-series updates advance the cumulative
			// delta to the latest tick index.
			if (BarsInProgress == 0)
			{
				double cur = cumulativeDelta.DeltaClose[0];
				double last = cumulativeDelta.DeltaClose[1];
				
				// Example: cur 1500 and last 1000 give 500, which exceeds the default 400 and
				// raises an alert.
				if(Math.Abs(cur - last) > nDeltaVolume)
				{
					PlaySound(MyStringInput);
					// Down bars (open above close) get the down colour at the high; flat or up
					// bars get the up colour at the low. The per-bar tag keeps earlier labels.
					if (Open[0] > Close[0])
					{
						Draw.Text(this, "DALERT" + CurrentBar.ToString(),Math.Abs(cur - last).ToString(), 0, High[0], eDeltaDownColor);
					}
					else
					{
						Draw.Text(this, "DALERT" + CurrentBar.ToString(),Math.Abs(cur - last).ToString(), 0, Low[0], eDeltaUpColor);
					}
				}

			} 
			else if (BarsInProgress == 1)
				cumulativeDelta.Update(cumulativeDelta.BarsArray[1].Count - 1, 1);

        }
	}
}
