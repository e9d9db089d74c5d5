/*
 * Checks the static helpers of the utility library by calling them directly and comparing results:
 * time-span formatting, range tests, number parsing and writing with a decimal point, path
 * handling, string emptiness, and an XML round trip of an object. The tests share no state. The
 * culture test changes the current thread's culture and restores it in a finally block, so later
 * tests on the thread see the culture they started with.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Xml;
using Xunit;

namespace RENDARIO.Applications.AIA.AutoFocus.Utility.Tests
{
	public class HelperTests
	{
		[Fact]
		public void ToTimeString_WritesHoursMinutesAndSecondsWithTwoDecimals()
		{
			// 2 h 3 min 4 s 500 ms with zero days, so the 500 ms appear as ".50", in hundredths of
			// a second.
			Assert.Equal("02:03:04.50", DateTimeHelper.ToTimeString(new TimeSpan(0, 2, 3, 4, 500)));
		}

		[Theory]
		[InlineData(5000, 10000, "5000.00 ms")]
		[InlineData(12000, 10000, "12.00 s")]
		[InlineData(700000, 10000, "11.67 min.")]
		[InlineData(3 * 3600000, 10000, "3.00 hours")]
		[InlineData(120 * 3600000, 10000, "5.00 days")]
		[InlineData(500, 0, "0.50 s")]
		public void ToTimeTotalString_PicksTheUnitThatFits_AndAZeroMaximumSkipsItsUnit(int milliseconds, int maxMilliSeconds, string expected)
		{
			// Tracing the cases: 12000 ms is past the 10000 ms maximum, so it is written in
			// seconds; 700000 ms is 700 s, past 600, so 700 / 60 = 11.67 min; 3 hours is 180 min,
			// past 120; 120 hours is past 100, so 120 / 24 = 5 days.
			Assert.Equal(expected, DateTimeHelper.ToTimeTotalString(TimeSpan.FromMilliseconds(milliseconds), maxMilliSeconds, 600, 120, 100));
		}

		[Fact]
		public void InRange_IncludesTheBoundsOnlyWhenAsked()
		{
			Assert.True(DoubleHelper.InRange(1.0, 1.0, 2.0, true));
			Assert.True(DoubleHelper.InRange(2.0, 1.0, 2.0, true));
			Assert.False(DoubleHelper.InRange(1.0, 1.0, 2.0, false));
			Assert.False(DoubleHelper.InRange(2.0, 1.0, 2.0, false));
			Assert.True(DoubleHelper.InRange(1.5, 1.0, 2.0, false));
			Assert.False(DoubleHelper.InRange(2.5, 1.0, 2.0, true));
		}

		[Fact]
		public void DecimalPoint_ParsesAndWritesAPointWhateverTheLocale()
		{
			CultureInfo previous_culture = Thread.CurrentThread.CurrentCulture;
			// German formatting uses a comma as decimal separator, so a helper that followed the
			// thread culture would misread "1234.5" or write "1234,5".
			Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
			try
			{
				Assert.Equal(1234.5, DoubleHelper.ParseDecimalPoint("1234.5"));
				Assert.Equal("1234.5", DoubleHelper.ToDecimalPointString(1234.5));
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = previous_culture;
			}
		}

		[Fact]
		public void GetPathWithoutExtention_DropsOnlyTheLastExtension()
		{
			// The folder name holds a dot, so cutting at the first dot of the path would give the
			// wrong result.
			string folder = Path.Combine("logs.d", "run");
			Assert.Equal(Path.Combine(folder, "trace.2024"), FileHelper.GetPathWithoutExtention(Path.Combine(folder, "trace.2024.log")));
		}

		[Fact]
		public void ApplicationPath_IsTheFolderThatHoldsTheLibrary()
		{
			Assert.True(File.Exists(Path.Combine(FileHelper.ApplicationPath, "Utility.dll")));
		}

		[Fact]
		public void IsEmptyOrNull_TellsEmptyAndNullButNotWhitespace()
		{
			Assert.True(StringHelper.IsEmptyOrNull(""));
			Assert.True(StringHelper.IsEmptyOrNull(null));
			// A single space counts as content, not as empty.
			Assert.False(StringHelper.IsEmptyOrNull(" "));
		}

		public class Sample
		{
			public int Number;
			public string Text;
		}

		[Fact]
		public void ObjectToXml_AndXmlToObject_RoundTripAnObject()
		{
			// The "<" and "&" in Text must survive the XML escaping of the round trip.
			Sample sample = new Sample { Number = 42, Text = "a < b & c" };

			XmlDocument xml = XmlHelper.ObjectToXml(sample);
			// The root element takes the type's name.
			Assert.Equal("Sample", xml.DocumentElement.Name);

			Sample back = (Sample)XmlHelper.XmlToObject(xml.DocumentElement, typeof(Sample));
			Assert.Equal(42, back.Number);
			Assert.Equal("a < b & c", back.Text);
		}
	}
}
