/*
 * A PriceLevel subclass that adds nothing beyond an empty constructor.
 */
namespace NinjaTrader.NinjaScript.DrawingTools
{
	public class TrendLevel : PriceLevel
	{
		public TrendLevel()
		{
		}

	}
}
