using System.Globalization;
using UnityEngine;

namespace Revolt3.Library
{
	public static class Convert
	{
		/// <summary>
		/// Colour from hex text "AARRGGBB" (or "RRGGBB", opaque), with or without '#' or "0x".
		/// Text that is not hex gives white.
		/// </summary>
		public static Color ToColorARGB(this string _argb)
		{
			string hex = (_argb ?? string.Empty).Trim().TrimStart('#');
			if (hex.StartsWith("0x") || hex.StartsWith("0X")) hex = hex.Substring(2);
			uint value;
			if ((hex.Length != 6 && hex.Length != 8) || !uint.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value))
				return Color.white;
			if (hex.Length == 6) value |= 0xFF000000;
			return new Color32((byte)(value >> 16), (byte)(value >> 8), (byte)value, (byte)(value >> 24));
		}
	}
}
