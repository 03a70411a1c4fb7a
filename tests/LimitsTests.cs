/*
 * Checks range bounds, values held within them, and tolerance matching of mass/intensity pairs and
 * of lists of them.
 */
using System;
using System.Collections.Generic;
using UtilityClassLibrary;
using Xunit;

namespace UtilityClassLibrary.Tests
{
	public class LimitsTests
	{
		[Fact]
		public void ReversedBoundsAreSwappedAndBothCountAsInside()
		{
			// Bounds given high-first are swapped, so Min is 2; both ends count as inside (0),
			// below gives -1 and above gives 1.
			Limits<int> limits = new Limits<int>(10, 2);
			Assert.Equal(2, limits.Min);
			Assert.Equal(0, limits.IsWithinRange(2));
			Assert.Equal(0, limits.IsWithinRange(10));
			Assert.Equal(-1, limits.IsWithinRange(1));
			Assert.Equal(1, new Limits<double>(0.5, 1.5).IsWithinRange(1.6));
		}

		[Fact]
		public void UnsupportedTypeThrows()
		{
			Limits<string> limits = new Limits<string>("a", "z");
			// Construction with strings succeeds; the exception comes only at the range check.
			Assert.Throws<Exception>(() => limits.IsWithinRange("m"));
		}

		[Fact]
		public void ValueIsKeptOnlyWithinLimits()
		{
			ValueWithLimits<int> value = new ValueWithLimits<int>(5, 0, 10);
			Assert.True(value.SetValue(10));
			Assert.False(value.SetValue(11));
			Assert.False(value.Set(3, 4, 8));
			// Set takes the value, then the bounds: 3 fails against 4..8 but passes once 8 and 2
			// are swapped into 2..8.
			Assert.True(value.Set(3, 8, 2));
		}

		[Fact]
		public void MassPairsMatchWithinPercentageAndListsCompare()
		{
			MassPair a = new MassPair(500, 100);
			MassPair b = new MassPair(504, 99.5F);
			// 504 differs from 500 by 0.8%, inside a 1% tolerance but not 0%.
			Assert.True(a.Matches(b, 1));
			Assert.False(a.Matches(b, 0));
			Assert.Equal("500 > 100", a.ToString());
			// A negative intensity prints as 0.
			Assert.Equal("300 > 0", new MassPair(300, -1).ToString());

			List<MassPair> one = new List<MassPair> { a, new MassPair(200, 50) };
			List<MassPair> two = new List<MassPair> { new MassPair(200, 50), b };
			Assert.True(MassPair.Contains(two, a, 1));
			Assert.True(MassPair.Compare(one, two, 1));
			// Lists match in any order at 1%, but not with the default tolerance or a different
			// length; two nulls compare equal.
			Assert.False(MassPair.Compare(one, two));
			Assert.False(MassPair.Compare(one, new List<MassPair> { a }, 1));
			Assert.True(MassPair.Compare(null, null));
		}
	}
}
