// Stand-in of the few WPF value types the indicator uses (System.Windows.Media brushes and
// System.Windows.TextAlignment). WPF does not exist under Mono and is not rebuilt: these are plain
// values with no renderer behind them.
using System;

namespace System.Windows
{
	public enum TextAlignment { Center }
}

namespace System.Windows.Media
{
	/// <summary>A solid colour (#AARRGGBB) with an opacity. A frozen brush refuses a new opacity.</summary>
	public class Brush
	{
		private double opacity = 1;

		public Brush(string color) { Color = color; }

		public string Color { get; private set; }
		public bool IsFrozen { get; private set; }

		public double Opacity
		{
			get { return opacity; }
			set
			{
				if (IsFrozen)
					throw new InvalidOperationException("Cannot set a property on object '" + Color + "' because it is in a read-only state.");
				opacity = value;
			}
		}

		public Brush Clone() { return new Brush(Color) { opacity = opacity }; }

		public void Freeze() { IsFrozen = true; }

		public override string ToString() { return Color; }
	}

	/// <summary>The named brushes the indicator uses, frozen as they are in WPF.</summary>
	public static class Brushes
	{
		public static readonly Brush Aqua = Frozen("#FF00FFFF");
		public static readonly Brush Blue = Frozen("#FF0000FF");
		public static readonly Brush Gray = Frozen("#FF808080");
		public static readonly Brush Green = Frozen("#FF008000");
		public static readonly Brush LimeGreen = Frozen("#FF32CD32");
		public static readonly Brush Red = Frozen("#FFFF0000");
		public static readonly Brush Tan = Frozen("#FFD2B48C");
		public static readonly Brush Transparent = Frozen("#00FFFFFF");
		public static readonly Brush White = Frozen("#FFFFFFFF");
		public static readonly Brush Yellow = Frozen("#FFFFFF00");
		public static readonly Brush YellowGreen = Frozen("#FF9ACD32");

		private static Brush Frozen(string color)
		{
			Brush brush = new Brush(color);
			brush.Freeze();
			return brush;
		}
	}
}
