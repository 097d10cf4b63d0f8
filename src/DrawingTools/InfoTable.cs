/*
 * Enums choosing where drawn text sits and whether a highlighted region spans time or price.
 */
using System.ComponentModel;
using NinjaTrader.Data;
using NinjaTrader.NinjaScript;

namespace NinjaTrader.NinjaScript.DrawingTools
{
	[TypeConverter("NinjaTrader.Custom.ResourceEnumConverter")]
	public enum TextPosition
	{
		BottomLeft,
		BottomRight,
		Center,
		TopLeft,
		TopRight
	}

	internal enum RegionHighlightMode
	{
		Time,
		Price
	}
}
