// Stand-in for the host platform's API: the indicator base, the cumulative delta and text drawing,
// and the host's part of loading an indicator and feeding it bars and ticks. The chart is not drawn.
using System.Windows.Media;
using NinjaTrader.Data;
using NinjaTrader.Gui.Chart;
using NinjaTrader.NinjaScript.DrawingTools;
using NinjaTrader.NinjaScript.Indicators;

namespace NinjaTrader.NinjaScript
{
	public enum State
	{
		SetDefaults,
		Configure,
		DataLoaded
	}

	public enum Calculate
	{
		OnBarClose
	}

	public enum CumulativeDeltaType
	{
		BidAsk
	}

	public enum CumulativeDeltaPeriod
	{
		Session
	}

	public class Series(Func<int, double> valueAt)
	{
		public double this[int barsAgo] => valueAt(barsAgo);
	}
}

namespace NinjaTrader.NinjaScript.DrawingTools
{
	public class PriceLevel
	{
	}

	public record Text(string DisplayText, int Bar, double Y, Brush TextBrush);

	public static class Draw
	{
		public static Text Text(Indicator owner, string tag, string text, int barsAgo, double y, Brush brush)
		{
			return owner.DrawObjects[tag] = new Text(text, owner.CurrentBar - barsAgo, y, brush);
		}
	}
}

namespace NinjaTrader.NinjaScript.Indicators
{
	public class Indicator
	{
		public string Description, Name;
		public Calculate Calculate;
		public bool IsOverlay, DisplayInDataBox, DrawOnPricePanel, DrawHorizontalGridLines, DrawVerticalGridLines, PaintPriceMarkers, IsSuspendedWhileInactive;
		public ScaleJustification ScaleJustification;
		public State State { get; private set; }
		public List<List<Bar>> BarsArray { get; } = new() { new() };
		public int BarsInProgress { get; private set; }
		public int CurrentBar => BarsArray[BarsInProgress].Count - 1;
		public Series Open => Primary(bar => bar.Open);
		public Series High => Primary(bar => bar.High);
		public Series Low => Primary(bar => bar.Low);
		public Series Close => Primary(bar => bar.Close);
		public Dictionary<string, Text> DrawObjects { get; } = new();
		// There is no sound device: each path asked to play is recorded.
		public List<string> Sounds { get; } = new();

		protected virtual void OnStateChange()
		{
		}

		protected virtual void OnBarUpdate()
		{
		}

		// Every added series is fed with each tick.
		protected void AddDataSeries(BarsPeriodType periodType, int value) => BarsArray.Add(new());

		protected void PlaySound(string path) => Sounds.Add(path);

		protected OrderFlowCumulativeDelta OrderFlowCumulativeDelta(CumulativeDeltaType type, CumulativeDeltaPeriod period, int sizeFilter) => new(BarsArray, sizeFilter);

		private Series Primary(Func<Bar, double> value) => new(barsAgo => value(BarsArray[0][BarsArray[0].Count - 1 - barsAgo]));

		private void BarUpdate(int barsInProgress)
		{
			BarsInProgress = barsInProgress;
			OnBarUpdate();
		}

		// The host's part: builds the primary bars from the ticks, hands each tick to the added
		// series, and closes each primary bar when the next period starts.
		public static void Run(Indicator indicator, IEnumerable<(DateTime Time, double Price, double Volume, double Bid, double Ask)> ticks, TimeSpan period)
		{
			foreach (State state in Enum.GetValues<State>())
			{
				indicator.State = state;
				indicator.OnStateChange();
			}
			List<Bar> bars = indicator.BarsArray[0];
			foreach (var tick in ticks)
			{
				DateTime start = new DateTime(tick.Time.Ticks - tick.Time.Ticks % period.Ticks);
				if (bars.Count == 0 || bars[^1].Time != start)
				{
					if (bars.Count > 0)
						indicator.BarUpdate(0);
					bars.Add(new Bar(start, tick.Price, tick.Price, tick.Price, tick.Price, 0));
				}
				Bar bar = bars[^1];
				bars[^1] = bar with { High = Math.Max(bar.High, tick.Price), Low = Math.Min(bar.Low, tick.Price), Close = tick.Price, Volume = bar.Volume + tick.Volume };
				for (int series = 1; series < indicator.BarsArray.Count; series++)
				{
					indicator.BarsArray[series].Add(new Bar(tick.Time, tick.Price, tick.Price, tick.Price, tick.Price, tick.Volume, tick.Bid, tick.Ask));
					indicator.BarUpdate(series);
				}
			}
			if (bars.Count > 0)
				indicator.BarUpdate(0);
		}
	}

	public class OrderFlowCumulativeDelta(List<List<Bar>> barsArray, int sizeFilter)
	{
		private readonly List<double> closes = new();
		private double sum;
		private DateTime session;

		public List<List<Bar>> BarsArray => barsArray;
		// The sum at each close of a primary bar.
		public Series DeltaClose => new(barsAgo => closes[BarsArray[0].Count - 1 - barsAgo]);

		// Volume at or above the ask adds, at or below the bid subtracts, below the size filter is
		// left out; the sum restarts each calendar day.
		public void Update(int index, int barsInProgress)
		{
			Bar tick = BarsArray[barsInProgress][index];
			while (closes.Count < BarsArray[0].Count)
				closes.Add(sum);
			if (tick.Time.Date != session)
			{
				session = tick.Time.Date;
				sum = 0;
			}
			if (tick.Volume >= sizeFilter)
				sum += tick.Close >= tick.Ask ? tick.Volume : tick.Close <= tick.Bid ? -tick.Volume : 0;
			closes[^1] = sum;
		}
	}
}
