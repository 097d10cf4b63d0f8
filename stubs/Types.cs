// Stand-in for the host platform's API: brushes, settings and bar types that AlmeTra uses.
// WPF and the host do not run here; a brush only carries its colour.
using System.Windows.Media;

namespace System.Windows.Media
{
	public record Brush(string Color);

	public static class Brushes
	{
		public static readonly Brush Green = new Brush("#FF008000");
		public static readonly Brush Red = new Brush("#FFFF0000");
	}
}

namespace NinjaTrader.Gui
{
	public static class Serialize
	{
		public static string BrushToString(Brush brush) => brush.Color;

		public static Brush StringToBrush(string value) => new(value);
	}

	public class PropertyEditorAttribute : Attribute
	{
		public PropertyEditorAttribute(string editor)
		{
		}

		public string Filter;
	}
}

namespace NinjaTrader.Gui.Chart
{
	public enum ScaleJustification
	{
		Right
	}
}

namespace NinjaTrader.Core
{
	public static class Globals
	{
		public static readonly string InstallDir = Path.TrimEndingDirectorySeparator(AppContext.BaseDirectory);
	}
}

namespace NinjaTrader.Custom
{
	public class Resource
	{
	}
}

namespace NinjaTrader.Data
{
	public enum BarsPeriodType
	{
		Tick
	}

	public record Bar(DateTime Time, double Open, double High, double Low, double Close, double Volume, double Bid = 0, double Ask = 0);
}
