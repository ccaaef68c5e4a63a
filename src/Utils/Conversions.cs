using System.Drawing;
using System.Globalization;

namespace XRE.Utils
{
	/// <summary>
	/// Converts registry texts and XML attribute texts. Numbers are read with a dot whatever the
	/// machine's culture; text that doesn't convert gives the default.
	/// </summary>
	public static class Conversions
	{
		/// <summary>
		/// Takes "true"/"false" in any case, or a whole number, where anything but 0 is true.
		/// </summary>
		public static bool ToBoolean(string value, bool defaultValue)
		{
			bool result;
			if (bool.TryParse(value, out result))
			{
				return result;
			}
			long number;
			if (long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
			{
				return number != 0;
			}
			return defaultValue;
		}

		public static int ToInt(string value, int defaultValue)
		{
			int result;
			return int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result) ? result : defaultValue;
		}

		public static uint ToUInt(string value, uint defaultValue)
		{
			uint result;
			return uint.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result) ? result : defaultValue;
		}

		public static long ToLong(string value, long defaultValue)
		{
			long result;
			return long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result) ? result : defaultValue;
		}

		public static ulong ToULong(string value, ulong defaultValue)
		{
			ulong result;
			return ulong.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result) ? result : defaultValue;
		}

		public static decimal ToDecimal(string value, decimal defaultValue)
		{
			decimal result;
			return decimal.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out result) ? result : defaultValue;
		}

		/// <summary>
		/// Takes a packed ARGB number, signed as a DWORD comes back ("-16777216") or unsigned
		/// ("4278190080").
		/// </summary>
		public static Color ToColor(string value)
		{
			return Color.FromArgb(unchecked((int)Conversions.ToLong(value, 0L)));
		}

		/// <summary>
		/// Upper-case hex with at least the given number of digits.
		/// </summary>
		public static string ToHex(int value, int digits)
		{
			return value.ToString("X" + digits, CultureInfo.InvariantCulture);
		}
	}
}
