// Runs AlmeTra on one-minute bars of a tick file through stubs/; prints what it draws and sounds.
using System.Globalization;
using NinjaTrader.NinjaScript.Indicators;
using NinjaTrader.NinjaScript.Indicators.OBVIVAN;

CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
var indicator = new AlmeTra();
if (args.Length > 1)
	indicator.DeltaVolume = int.Parse(args[1]);
var ticks = File.ReadLines(args[0]).Select(line => line.Split(','))
	.Select(f => (DateTime.Parse(f[0]), double.Parse(f[1]), double.Parse(f[2]), double.Parse(f[3]), double.Parse(f[4])));
Indicator.Run(indicator, ticks, TimeSpan.FromMinutes(1));
foreach (var text in indicator.DrawObjects.Values)
	Console.WriteLine($"label bar {text.Bar}: {text.DisplayText} at {text.Y} in {text.TextBrush.Color}");
foreach (string sound in indicator.Sounds)
	Console.WriteLine($"sound {sound}");
