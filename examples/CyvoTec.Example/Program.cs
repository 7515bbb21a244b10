/*
 * A top-level console program that feeds fixed sample inputs to the CyvoTec helpers and writes one
 * labelled result per line. Array results are joined into text, and the torpedo time is joined
 * with a colon so it reads as minutes:seconds.
 */
#region "Usings"
using System;
using System.Drawing;
using ObleZa.SilentHunter5;

#endregion

// Calls each CyvoTec function once on sample values and prints what it computed.
Console.WriteLine("Game colour 0xFF0000FF to RGBA: " + string.Join(", ", CyvoTec.ConvertGameColorToRGBAValues(0xFF0000FF)));
Console.WriteLine("RGBA 255, 0, 0, 255 to game colour: 0x" + CyvoTec.ConvertRGBAValuestoGameColor("255", "0", "0", "255").ToString("X8"));
Console.WriteLine("Game position (7366000, -5326000) to lat and long: " + string.Join(", ", CyvoTec.GetLatAndLongFromOriginMeters(new PointF(7366000f, -5326000f))));
Console.WriteLine("Captain's log \"Lon 61° 23' W, Lat 44° 23' S\" to game position: " + CyvoTec.ConvertCaptainLogLatAndLongToOriginMeters("Lon 61° 23' W, Lat 44° 23' S"));
Console.WriteLine("Torpedo impact time, 4000 m at 20 m/s, target 5 m/s head on: " + string.Join(":", CyvoTec.CalcTorpImpactTime(4000f, 20f, 5f, 0f)));
Console.WriteLine("Contact heading 370 corrected: " + CyvoTec.GetContactHeading(370f));
Console.WriteLine("105 within 100 + 5 .. 100 - 5: " + CyvoTec.CheckValueInRange(105f, 100f, 5f, -5f));
Console.WriteLine("Raw game value 0x3F800000 as float: " + CyvoTec.ConvertUINTtoFloat(0x3F800000));
// This converter is an instance method, so a CyvoTec object is built just for this call.
Console.WriteLine("Angle 10.75 as degrees, minutes and seconds: " + new CyvoTec().GetDegreesMinutesSecondsStringFromAngle(10.75f));
