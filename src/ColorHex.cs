/*
 * Converts between Color and hex strings: ColorToHex writes uppercase RRGGBBAA through Color32,
 * and HexToColor reads six or eight hex digits back, with alpha 255 when only six are given.
 */
using System;
using UnityEngine;

public static class ColorHex {

	public static string ColorToHex (Color color) {
		Color32 color32 = color;
		string hex = null;
		hex += color32.r.ToString("X2");
		hex += color32.g.ToString("X2");
		hex += color32.b.ToString("X2");
		hex += color32.a.ToString("X2");
		return hex;
	}

	public static Color HexToColor (string hex) {
		if(string.IsNullOrEmpty(hex))
			return new Color();
		hex = hex.Replace("0x", string.Empty);
		hex = hex.Replace("#", string.Empty);
		byte a = 255;
		// After the "0x" and "#" are stripped, fewer than six characters make Substring throw;
		// e.g. "#FF8000" gives 255, 128, 0 with alpha 255.
		byte r = byte.Parse(hex.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
		byte g = byte.Parse(hex.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
		byte b = byte.Parse(hex.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
		if(hex.Length == 8)
			a = byte.Parse(hex.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
		return new Color32(r, g, b, a);
	}

}
