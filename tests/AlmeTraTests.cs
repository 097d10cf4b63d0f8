/*
 * Runs AlmeTra through the stub host twice: once over six ticks, where two bars should get labels
 * and sounds, and once just setting properties, where DeltaVolume is clamped and colour strings
 * become brushes.
 */
using System.Windows.Media;
using NinjaTrader.NinjaScript.DrawingTools;
using NinjaTrader.NinjaScript.Indicators;
using NinjaTrader.NinjaScript.Indicators.OBVIVAN;
using Xunit;

public class AlmeTraTests
{
	[Fact]
	public void LabelsAndSoundsBarsWhoseDeltaMovedMoreThanDeltaVolume()
	{
		var indicator = new AlmeTra { DeltaVolume = 5 };
		var t = new DateTime(2026, 1, 5, 9, 0, 0);
		// Each tick trades at the ask (adds) or the bid (subtracts), so the delta closes at 1, 9,
		// 2 and -3 over the four minutes: moves of +8, -7 and -5, and only the first two exceed 5.
		Indicator.Run(indicator, new[]
		{
			(t, 100.0, 1.0, 99.0, 100.0),
			(t.AddMinutes(1), 101, 3, 100, 101),
			(t.AddMinutes(1.5), 102, 5, 101, 102),
			(t.AddMinutes(2), 101, 4, 101, 102),
			(t.AddMinutes(2.5), 100, 3, 100, 101),
			(t.AddMinutes(3), 100, 5, 100, 101)
		}, TimeSpan.FromMinutes(1));
		Assert.Equal(new[] { "DALERT1", "DALERT2" }, indicator.DrawObjects.Keys);
		Assert.Equal(new Text("8", 1, 101, Brushes.Green), indicator.DrawObjects["DALERT1"]);
		Assert.Equal(new Text("7", 2, 101, Brushes.Red), indicator.DrawObjects["DALERT2"]);
		Assert.Equal(new[] { indicator.MyStringInput, indicator.MyStringInput }, indicator.Sounds);
	}

	[Fact]
	public void DeltaVolumeIsAtLeastOneAndColoursCarryThroughTheirStrings()
	{
		var indicator = new AlmeTra { DeltaVolume = 0, eDeltaUpColorSerialize = "#FF0000FF", eDeltaDownColorSerialize = "#FF00FFFF" };
		Assert.Equal(1, indicator.DeltaVolume);
		Assert.Equal("#FF0000FF", indicator.DeltaUpColor.Color);
		Assert.Equal("#FF00FFFF", indicator.DeltaDownColor.Color);
	}
}
