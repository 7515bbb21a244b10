/*
 * xUnit tests that pin each CyvoTec helper to worked values. They cover colour packing in both
 * directions, origin meters to latitude and longitude, captain's-log text read back through that
 * conversion, torpedo run time, heading wrap, inclusive range checks, bit reinterpretation and
 * degree-minute-second text.
 */
#region "Usings"
using System.Drawing;
using Xunit;

#endregion

namespace ObleZa.SilentHunter5.Tests
{
	public class CyvoTecTests
	{
		[Fact]
		public void GameColorGivesRGBABytes()
		{
			Assert.Equal(new byte[] { 255, 0, 0, 255 }, CyvoTec.ConvertGameColorToRGBAValues(0xFF0000FF));
		}

		[Fact]
		public void RGBAValuesAndTheirTextGiveGameColor()
		{
			// The string overload takes decimal text: 18, 52, 86 and 120 are 0x12, 0x34, 0x56 and
			// 0x78, and R lands in the high byte.
			Assert.Equal(0x12345678u, CyvoTec.ConvertRGBAValuestoGameColor(0x12u, 0x34u, 0x56u, 0x78u));
			Assert.Equal(0x12345678u, CyvoTec.ConvertRGBAValuestoGameColor("18", "52", "86", "120"));
		}

		/// <summary>
		/// Arrays hold latitude degrees, minutes and side, then longitude degrees, minutes and
		/// side. Latitude comes from the second coordinate, and side is 1 for a negative input.
		/// 2000 m make one arc minute: 44×60+23 = 2663 minutes × 2000 = 5326000.
		/// </summary>
		[Theory]
		[InlineData(7366000f, 5326000f, new[] { 44, 23, 0, 61, 23, 0 })]
		[InlineData(-7366000f, -5326000f, new[] { 44, 23, 1, 61, 23, 1 })]
		[InlineData(-60000f, 60000f, new[] { 0, 30, 0, 0, 30, 1 })]
		public void OriginMetersGiveLatAndLongWithSides(float east, float north, int[] expected)
		{
			Assert.Equal(expected, CyvoTec.GetLatAndLongFromOriginMeters(new PointF(east, north)));
		}

		[Theory]
		[InlineData("Lon 61° 23' W, Lat 44° 23' S", false, new[] { 44, 23, 1, 61, 23, 1 })]
		[InlineData("61° 23' W, 44° 23' S", true, new[] { 44, 23, 1, 61, 23, 1 })]
		[InlineData("61° 23' E, 44° 23' N", true, new[] { 44, 23, 0, 61, 23, 0 })]
		public void CaptainLogLatAndLongReadBackThroughOriginMeters(string log, bool justNumbers, int[] expected)
		{
			// Parsing is checked by round trip, so it passes only if both conversions agree; W and
			// S come back as side 1.
			PointF meters = justNumbers
				? CyvoTec.ConvertCaptainLogLatAndLongToOriginMetersJustNumbers(log)
				: CyvoTec.ConvertCaptainLogLatAndLongToOriginMeters(log);
			Assert.Equal(expected, CyvoTec.GetLatAndLongFromOriginMeters(meters));
		}

		/// <summary>
		/// Results are minutes and seconds: 4000 m closing at 20+5 m/s takes 160 s (2:40), and
		/// 4000/20 is 200 s (3:20). A zero torpedo speed gives 0:0.
		/// </summary>
		[Theory]
		[InlineData(4000f, 20f, 5f, new[] { 2, 40 })]
		[InlineData(4000f, 20f, 0f, new[] { 3, 20 })]
		[InlineData(4000f, 0f, 5f, new[] { 0, 0 })]
		public void TorpImpactTimeInMinutesAndSeconds(float distance, float torpspeed, float targetspeed, int[] expected)
		{
			Assert.Equal(expected, CyvoTec.CalcTorpImpactTime(distance, torpspeed, targetspeed, 0f));
		}

		/// <summary>
		/// Headings wrap into 0 up to but not including 360: 370 gives 10, -10 gives 350, and 360
		/// gives 0.
		/// </summary>
		[Theory]
		[InlineData(370f, 10f)]
		[InlineData(-10f, 350f)]
		[InlineData(360f, 0f)]
		public void ContactHeadingComesBackIntoCircle(float heading, float expected)
		{
			Assert.Equal(expected, CyvoTec.GetContactHeading(heading));
		}

		/// <summary>
		/// The bounds are 100−5 and 100+5, and 105 itself counts as inside.
		/// </summary>
		[Theory]
		[InlineData(105f, true)]
		[InlineData(106f, false)]
		[InlineData(94f, false)]
		public void ValueInRangeIncludesItsEnds(float item, bool expected)
		{
			Assert.Equal(expected, CyvoTec.CheckValueInRange(item, 100f, 5f, -5f));
		}

		[Fact]
		public void UINTBitsReadAsFloat()
		{
			// 0x3F800000 is the IEEE 754 single-precision pattern for 1.0, so the bits are
			// reinterpreted rather than the integer converted.
			Assert.Equal(1.0f, CyvoTec.ConvertUINTtoFloat(0x3F800000));
		}

		/// <summary>
		/// With a negative angle, every part carries the sign: 0.5125° is 30.75', which gives 30'
		/// and 45".
		/// </summary>
		[Theory]
		[InlineData(10.75f, "10°45'0\"")]
		[InlineData(-3.5125f, "-3°-30'-45\"")]
		public void AngleGivesDegreesMinutesSecondsText(float angle, string expected)
		{
			Assert.Equal(expected, new CyvoTec().GetDegreesMinutesSecondsStringFromAngle(angle));
		}
	}
}
