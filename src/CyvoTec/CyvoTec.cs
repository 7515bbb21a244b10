#region "Usings"
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;

#endregion

namespace ObleZa.SilentHunter5
{
	/// <summary>
	/// Contains useful functions. 
	/// Usage:
	/// Add a reference to CyvoTec.dll into your project.
	/// If not using it in your own namespace add the namespace to your using statements.
	/// ie: using ObleZa.SilentHunter5
	/// 
	/// </summary>
	public class CyvoTec
	{
		#region "Methods"

		/// <summary>
		/// Converts an internal game integer color to an RGBA equivalent.
		/// The RGBA values are within an Array of 4 bytes.
		/// The order of the elements in the array are RGBA.
		/// </summary>
		/// <param name="color">Internal game color to convert from. Uint is 
		/// what is expected, typically entered as something like 0xFF0000FF</param>
		/// <returns>RGBA byte array</returns>
		public static byte[] ConvertGameColorToRGBAValues(uint color)
		{
			// Each masked and shifted value is at most 255, so Convert.ToByte never throws here.
			byte red = Convert.ToByte((color & 0xFF000000) >> 24);
			byte green = Convert.ToByte((color & 0x00FF0000) >> 16);
			byte blue = Convert.ToByte((color & 0x0000FF00) >> 8);
			byte alpha = Convert.ToByte(color & 0x000000FF);

			return new byte[] { red, green, blue, alpha };
		}
		/// <summary>
		/// Channels are added, not masked, so each must be 0..255 or it spills into the next.
		/// Example: (255, 0, 0, 255) gives 0xFF0000FF, the inverse of ConvertGameColorToRGBAValues.
		/// </summary>
		public static uint ConvertRGBAValuestoGameColor(uint red, uint green, uint blue, uint alpha)
		{
			uint red_new = red << 24;
			uint green_new = green << 16;
			uint blue_new = blue << 8;

			uint combined = red_new + green_new + blue_new + alpha;
			return combined;
		}
		public static uint ConvertRGBAValuestoGameColor(string red, string green, string blue, string alpha)
		{
			// Convert.ToUInt32 throws FormatException on non-numeric text and OverflowException on
			// negative text.
			uint alpha_new = Convert.ToUInt32(alpha);
			uint red_new = Convert.ToUInt32(red);
			red_new = red_new << 24;
			uint green_new = Convert.ToUInt32(green);
			green_new = green_new << 16;
			uint blue_new = Convert.ToUInt32(blue);
			blue_new = blue_new << 8;

			uint combined = red_new + green_new + blue_new + alpha_new;
			return combined;
		}

		/// <summary>
		/// Converts game coordinates to Lat and Long format like seen on the captains log.
		/// Degree's Minutes Seconds
		/// S 44° 23' W 61° 23'
		/// </summary>
		/// <param name="currentlocation">This should be the North and East values from the game file.</param>
		/// <returns>An integer array. The order of the elements are [Lat,Minutes,NS_Indicator,Long, Minutes, EW_Indicator]
		/// .......Lat indicates Latitidue (North and South) 
		/// .......Long indicated Longitude (East and West)
		/// .......NS_Indicator is 0 if value is North, 1 if value is South
		/// .......EW_Indicator is 0 if value is East, 1 if value is West</returns>
		public static int[] GetLatAndLongFromOriginMeters(PointF currentlocation)
		{
			// Convert.ToInt32 rounds to the nearest unit. One degree is 120000 units, so one
			// minute is 2000.
			int north = Convert.ToInt32(currentlocation.Y);
			int east = Convert.ToInt32(currentlocation.X);

			// Integer division truncates toward zero. Example: north -5330000 gives degrees -44
			// and minutes -25 (from -0.41667 × 60), returned as 44, 25, 1.
			int northdegrees = north / 120000;
			int northminutes = Convert.ToInt32(Math.Round(((north / 120000.0) - northdegrees) * 60.0));
			int NorthSouthIndicator = 1;
			// Between 0 and -1 degree the degrees are 0, so the sign of the minutes decides the
			// hemisphere.
			if (northdegrees > 0 || (northdegrees == 0 && northminutes >= 0))
			{
				NorthSouthIndicator = 0;
			}
			int eastdegrees = east / 120000;
			int eastminutes = Convert.ToInt32(Math.Round(((east / 120000.0) - eastdegrees) * 60.0));
			int EastWestIndicator = 1;
			if (eastdegrees > 0 || (eastdegrees == 0 && eastminutes >= 0))
			{
				EastWestIndicator = 0;
			}

			// The order of the elements are [Lat,Minutes,NS_Indicator,Long, Minutes, EW_Indicator]
			return new int[] { Math.Abs(northdegrees), Math.Abs(northminutes), NorthSouthIndicator, Math.Abs(eastdegrees), Math.Abs(eastminutes), EastWestIndicator };
		}

		/// <summary>
		/// Converts Lat and Long format found in the captains log to game coordinates for use in game files.
		/// The format of the string should be like the example below.
		/// Degree's Minutes Seconds
		/// S 44° 23' W 61° 23'
		/// </summary>
		/// <param name="txt">The Lat and Long format like seen in the captains log.</param>
		public static PointF ConvertCaptainLogLatAndLongToOriginMeters(string txt)
		{
			// Each comma-separated part must hold one leading word, which is skipped, then degrees
			// and minutes each with one trailing symbol, then a hemisphere letter. The first part
			// is read as longitude and the second as latitude. A missing comma or token throws
			// IndexOutOfRangeException.
			string[] llarray = txt.Split(',');
			llarray[0] = llarray[0].Trim();
			llarray[1] = llarray[1].Trim();

			string lonstr = llarray[0].Substring(llarray[0].IndexOf(' ')).Trim();
			string[] lonarray = lonstr.Split(' ');
			lonarray[0] = lonarray[0].Trim();
			lonarray[1] = lonarray[1].Trim();
			lonarray[2] = lonarray[2].Trim();

			// Remove strips the last character, whatever it is. Example: "61°" "23'" "W" gives
			// -(7320000 + 46000) = -7366000.
			float longitude = Convert.ToSingle(lonarray[0].Remove(lonarray[0].Length - 1)) * 120000.0f;
			longitude = (float)((Convert.ToSingle(lonarray[1].Remove(lonarray[1].Length - 1)) / 60.0) * 120000.0 + longitude);

			if (lonarray[2].ToUpper() == "W")
			{
				longitude = longitude * -1;
			}

			string latstr = llarray[1].Substring(llarray[1].IndexOf(' ')).Trim();
			string[] latarray = latstr.Split(' ');
			latarray[0] = latarray[0].Trim();
			latarray[1] = latarray[1].Trim();
			latarray[2] = latarray[2].Trim();
			float latitude = Convert.ToSingle(latarray[0].Remove(latarray[0].Length - 1)) * 120000.0f;
			latitude = (float)((Convert.ToSingle(latarray[1].Remove(latarray[1].Length - 1)) / 60.0) * 120000.0 + latitude);

			if (latarray[2].ToUpper() == "S")
			{
				latitude = latitude * -1;
			}

			// X is east and Y is north, matching what GetLatAndLongFromOriginMeters reads.
			return new PointF(longitude, latitude);
		}
		/// <summary>
		/// Same format, but without the leading word in each part.
		/// </summary>
		public static PointF ConvertCaptainLogLatAndLongToOriginMetersJustNumbers(string txt)
		{
			string[] llarray = txt.Split(',');
			llarray[0] = llarray[0].Trim();
			llarray[1] = llarray[1].Trim();

			string lonstr = llarray[0].Trim();
			string[] lonarray = lonstr.Split(' ');
			lonarray[0] = lonarray[0].Trim();
			lonarray[1] = lonarray[1].Trim();
			lonarray[2] = lonarray[2].Trim();

			float longitude = Convert.ToSingle(lonarray[0].Remove(lonarray[0].Length - 1)) * 120000.0f;
			longitude = (float)((Convert.ToSingle(lonarray[1].Remove(lonarray[1].Length - 1)) / 60.0) * 120000.0 + longitude);

			if (lonarray[2].ToUpper() == "W")
			{
				longitude = longitude * -1;
			}

			string latstr = llarray[1].Trim();
			string[] latarray = latstr.Split(' ');
			latarray[0] = latarray[0].Trim();
			latarray[1] = latarray[1].Trim();
			latarray[2] = latarray[2].Trim();
			float latitude = Convert.ToSingle(latarray[0].Remove(latarray[0].Length - 1)) * 120000.0f;
			latitude = (float)((Convert.ToSingle(latarray[1].Remove(latarray[1].Length - 1)) / 60.0) * 120000.0 + latitude);

			if (latarray[2].ToUpper() == "S")
			{
				latitude = latitude * -1;
			}

			return new PointF(longitude, latitude);
		}

		/// <summary>
		/// Calculates Torpedo Impact time in minutes and seconds.
		/// 
		/// NOTE: Torpedoes that travel when armed must have unarmed path traveled before
		/// armed time is reached already calculated and accounted for.
		/// </summary>
		/// <param name="td">Torpedo Distance in meters</param>
		/// <param name="torpspeed">Torpedo speed in ms</param>
		/// <param name="ts">Target speed in ms</param>
		/// <param name="taob">Target angle off the bow in radians.</param>
		/// <returns>Number of minutes and seconds array of ints {minutes, seconds}</returns>
		public static int[] CalcTorpImpactTime(float td, float torpspeed, float ts, float taob)
		{
			// Solves for the time t at which the torpedo meets the target. With torpedo run x =
			// torpspeed·t, the law of cosines gives x² = td² + (ts·t)² − 2·td·ts·t·cos(taob), and
			// the positive root is taken.
			int toftsec = 0;
			int toftmin = 0;
			int toftseconds = 0;
			double part1;
			double part2;
			double part3;
			double part4;
			try
			{
				if (ts > 0)
				{
					// A target as fast as the torpedo (part1 = 0), or faster (negative root), or a
					// zero torpedo speed gives infinity or NaN, not an exception. Convert.ToInt32
					// then throws OverflowException, and the general catch returns {0, 0}.
					part1 = 1 - Math.Pow((ts / torpspeed), 2);
					part2 = 2 * td * Math.Cos(taob) * (ts / torpspeed);
					part3 = Math.Pow(td, 2);
					part4 = Math.Pow((Math.Pow(part2, 2) + 4 * part1 * part3), 0.5);
					toftsec = Convert.ToInt32(Math.Round((part4 - part2) / (2 * part1 * torpspeed)));
				}
				else
				{
					// A stationary target is a straight run. Example: td 1000, torpspeed 20 gives
					// 50 s.
					toftsec = Convert.ToInt32(Math.Round(td / torpspeed));
				}

				// Example: 125 s becomes {2, 5}.
				toftmin = toftsec / 60;
				toftseconds = toftsec - toftmin * 60;
			}
			catch (DivideByZeroException)
			{
				toftmin = 99;
				toftseconds = 99;
			}
			catch
			{
				toftmin = 0;
				toftseconds = 0;
			}

			return new int[2] { toftmin, toftseconds };
		}

		/// <summary>
		/// Catch any + or - headings above or below 360 and subtract +/- 360 degrees to get to the true heading.
		/// The game picks up contact headings above 360 and a negative number sometimes.  
		/// This function fixes this error.
		/// </summary>
		public static float GetContactHeading(float heading)
		{
			// These loops leave the heading within 0..360.
			while (heading > 360.0f)
			{
				heading -= 360.0f;
			}
			while (heading < 0.0f)
			{
				heading += 360.0f;
			}

			// Convert.ToInt32 rounds, so headings a little under 360 are shifted down by 360 as
			// well as 360 itself.
			if (Convert.ToInt32(heading) == 360)
			{
				heading -= 360.0f;
			}
			return heading;

		}

		/// <summary>
		/// Checks if a value exists in within a values range.
		/// </summary>
		/// <param name="item">Value you want to check for a match</param>
		/// <param name="value">Original value that would fall in a range that is not known to you</param>
		/// <param name="plusamount">What value to add to the original value to get the highest range possible</param>
		/// <param name="minusamount">What value to add to the original value to get the lowest range possible. A negative number will subtract the value from the original value</param>
		/// <returns>True if the item value is within the range else it will return false</returns>
		public static bool CheckValueInRange(float item, float value, float plusamount, float minusamount)
		{
			// Both bounds are inclusive. Example: value 100, plus 5, minus -5 accepts 95..105.
			float highval = value + plusamount;
			float lowval = value + minusamount;
			return !(item > highval || item < lowval);
		}

		/// <summary>
		/// Converts an unsigned Integer to a floating point number.
		/// </summary>
		/// <param name="num">UInt32 number</param>
		/// <returns>The number expressed as a float</returns>
		public static float ConvertUINTtoFloat(UInt32 num)
		{
			// This reinterprets the bits rather than converting the number. Example: 0x3F800000
			// becomes 1.0f.
			Byte[] b = BitConverter.GetBytes(num);
			return BitConverter.ToSingle(b, 0);
		}

		/// <summary>
		/// Converts an angle to a degrees, minutes and seconds string.
		/// The origin_rotation element of the game is in degree format.  This is useful when converting
		/// these number to a useable way to describe a maps configuration.  Most world atlases use Lat and Long or
		/// Degree, Minutes or Degree, Minutes Seconds coordinates.
		/// 
		/// This function was written for use with the ClimatePrevailingWinds in the game files.
		/// </summary>
		/// <param name="angle">A negative angle as a float</param>
		public string GetDegreesMinutesSecondsStringFromAngle(float angle)
		{
			// For a negative angle the minutes and seconds are negative too. Example: -10.5 gives
			// "-10°-30'0\"".
			float seconds = (angle - (float)Math.Truncate(angle)) * 3600.0f;
			float minutes = (float)Math.Truncate(seconds / 60.0);
			seconds = seconds - (minutes * 60.0f);

			string s = Math.Truncate(angle).ToString("F0") + '°' + minutes.ToString("F0") + "'" + seconds.ToString("F0") + "\"";
			return s;
		}

		#endregion
	}
}
