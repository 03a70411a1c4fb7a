/*
 * Exercises small helpers: column collection and match results, progress-bar stepping, an interval
 * timer, plain and quote-aware string parsing, uuencoding round trips, and debug output captured
 * from the console.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using UtilityClassLibrary;
using Xunit;

namespace UtilityClassLibrary.Tests
{
	public class HelperTests
	{
		[Fact]
		public void CollectsColumnsWithoutDuplicatesAndCarriesResults()
		{
			MatchCriteria criteria = new MatchCriteria(false);
			criteria.AddColumnsToMatch(3);
			criteria.AddColumnsToMatch(1);
			// Adding 3 again is ignored, and the order of first insertion is kept.
			criteria.AddColumnsToMatch(3);
			Assert.Equal(new List<int> { 3, 1 }, criteria.ColumnsToMatch);
			MatchResults results = new MatchResults(false, true);
			Assert.False(results.AllColumnsMatch);
			// A fresh result reports -1 as MatchingID.
			Assert.Equal(-1, results.MatchingID);
		}

		[Fact]
		public void StepsAProgressBar()
		{
			BusyControlStepper many = new BusyControlStepper(0, 100, 250);
			// With 250 records over a range of 100, a step is due at index 4 but not at 3, and
			// each step adds 0.8.
			Assert.True(many.ShouldMoveToNextStep(4));
			Assert.False(many.ShouldMoveToNextStep(3));
			Assert.Equal(0.8, many.MoveToNextStep(), 5);
			BusyControlStepper uneven = new BusyControlStepper(0, 100, 150);
			for (int indexRec = 0; indexRec < 150; indexRec++)
				if (uneven.ShouldMoveToNextStep(indexRec))
					uneven.MoveToNextStep();
			// 100 does not divide evenly over 150 records, yet stepping wherever the stepper asks
			// still lands on 100 to three places.
			Assert.Equal(100, uneven.UpdaterValue, 3);
			BusyControlStepper few = new BusyControlStepper(0, 100, 50);
			Assert.True(few.ShouldMoveToNextStep(3));
			// With fewer records than the range, each step is 100 / 50 = 2.
			Assert.Equal(2, few.MoveToNextStep());
		}

		[Fact]
		public void TimesAnInterval()
		{
			StopWatch watch = new StopWatch();
			watch.Start();
			Thread.Sleep(30);
			watch.Stop();
			double ms = watch.GetElapsedTimeMS();
			Assert.InRange(ms, 25, 5000);
			Thread.Sleep(10);
			// After Stop the reading is frozen, so a later sleep leaves it unchanged; seconds are
			// milliseconds divided by 1000.
			Assert.Equal(ms, watch.GetElapsedTimeMS());
			Assert.Equal(ms / 1000, watch.GetElapsedTimeSecs(), 6);
		}

		[Fact]
		public void StringHelpers()
		{
			Assert.Equal(12, StringUtils.ExtractNumber("scan12", "scan"));
			Assert.Equal(-1, StringUtils.ExtractNumber("scan12", "x"));
			Assert.True(StringUtils.IsInteger("123"));
			Assert.False(StringUtils.IsInteger("12a"));
			Assert.Equal("123", StringUtils.ExtractNumbers("a1b23"));
			Assert.True(StringUtils.IsEnabled("Enabled"));
			Assert.True(StringUtils.IsEnabled("1"));
			Assert.False(StringUtils.IsEnabled("no"));
			Assert.Equal("1, 2, 3", StringUtils.Format(new List<int> { 1, 2, 3 }, ", "));
			Assert.Equal("a;1", StringUtils.Format(new object[] { "a", 1 }, ";"));
			Assert.Equal("a b c", StringUtils.Prepare("  a \t b\r\n c "));
			Assert.Equal("1-2", StringUtils.GetFormatted("{0}-{1}", 1, 2));
			Assert.Equal("x5", StringUtils.GetFormatted("x{0}", 5));
			Assert.StartsWith("Null Format", StringUtils.GetFormatted(null, 5));
			// The result is empty, whereas a single string.Replace pass would leave "ab" behind.
			Assert.Equal("", StringUtils.Remove("aabb", "ab"));
		}

		[Fact]
		public void QuoteAwareStrings()
		{
			string s = "a,\"b,c\",d";
			// Index 4 is the comma inside the quotes; index 2 is the opening quote itself and
			// counts as outside.
			Assert.True(StringUtils.IsInQuotePair(s, 4));
			Assert.False(StringUtils.IsInQuotePair(s, 2));
			Assert.Equal(new[] { "a", "b,c", "d" }, StringUtils.TokeniseUnquoted(s, ','));
			// Text without the separator yields no tokens at all, not one whole token.
			Assert.Empty(StringUtils.TokeniseUnquoted("abc", ','));
			Assert.True(StringUtils.ContainsUnquoted("\"x\" y x", "x"));
			Assert.False(StringUtils.ContainsUnquoted("\"x\" y", "x"));
		}

		[Fact]
		public void UUEncodesAndDecodesBack()
		{
			// Lengths 2, 3 and 4 check that partial and whole three-byte groups round-trip; "abcd"
			// below decodes to an empty string.
			Assert.Equal("ab", UUEncoding.uuDecode(UUEncoding.uuEncode("ab")));
			Assert.Equal("abc", UUEncoding.uuDecode(UUEncoding.uuEncode("abc")));
			Assert.Equal("\u0001\u0002\u0003\u0004", UUEncoding.uuDecode(UUEncoding.uuEncode(new byte[] { 1, 2, 3, 4 })));
			Assert.Equal("ABC", UUEncoding.uuDecode(UUEncoding.uuEncode(new byte[] { 65, 66, 67 })));
			Assert.Equal("", UUEncoding.uuDecode("abcd"));
		}

		[Fact]
		public void DebugOutputIsOptionallyTimeStamped()
		{
			TextWriter console = Console.Out;
			StringWriter output = new StringWriter();
			Console.SetOut(output);
			try
			{
				QPDebug.Write("a{0}", 1);
				QPDebug.WriteLine();
				QPDebug.EnableTimeStamp = true;
				QPDebug.WriteLine("b{0}", 2);
			}
			finally
			{
				// EnableTimeStamp is static, so it is reset and Console.Out is restored even on
				// failure, keeping other tests unaffected.
				QPDebug.EnableTimeStamp = false;
				Console.SetOut(console);
			}
			string[] lines = output.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.None);
			Assert.Equal("a1", lines[0]);
			// With stamping on, the time is written as its own hh:mm:ss line before the message.
			Assert.Matches(@"^\d\d:\d\d:\d\d$", lines[1]);
			Assert.Equal("b2", lines[2]);
		}
	}
}
