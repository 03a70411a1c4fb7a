/*
 * Checks conversion between hex blobs and mass/intensity arrays, the parsing of token lists into
 * that hex, and the sorting and trimming of peaks.
 */
using UtilityClassLibrary;
using Xunit;

namespace UtilityClassLibrary.Tests
{
	public class MZArrayTests
	{
		const string Blob = "00000000006059400000000000003E4000000000002059400000000000003440";

		[Fact]
		public void ReadsAndWritesHexBlobs()
		{
			// Lowercase input is accepted, and 64 hex digits give two peaks.
			MZArray mz = new MZArray(Blob.ToLower());
			Assert.Equal(2, mz.Length);
			Assert.Equal(101.5, mz.Mass(0));
			Assert.Equal(30, mz.Intensity(0));
			Assert.Equal(20, mz.Intensity(1));
			// Output is uppercase and keeps the given row order, unsorted.
			Assert.Equal(Blob, MZArray.StringFromArray(new double[,] { { 101.5, 30 }, { 100.5, 20 } }));
		}

		[Fact]
		public void BlobNotAMultipleOf16BytesGivesNull()
		{
			// Dropping two hex digits leaves 31 bytes, which is not a whole number of 16-byte
			// pairs, so the result is null.
			Assert.Null(MZArray.ArrayFromString(Blob.Substring(2)));
		}

		[Fact]
		public void TokenListBecomesDBFormat()
		{
			Assert.Equal(Blob, MZArray.GetDBFormatSpectrumString("101.5,30\t100.5\n20"));
			// Commas, tabs and newlines all separate tokens; an odd token count gives an empty
			// string.
			Assert.Equal("", MZArray.GetDBFormatSpectrumString("101.5,30,100.5"));
		}

		[Fact]
		public void SortsAndTrims()
		{
			MZArray mz = new MZArray(new double[,] { { 3, 10 }, { 1, 30 }, { 2, 20 } });
			mz.SortByMass();
			Assert.Equal(new double[] { 1, 2, 3 }, new double[] { mz.Mass(0), mz.Mass(1), mz.Mass(2) });
			Assert.Equal(30, mz.Intensity(0));
			mz.SortByIntensity();
			Assert.Equal(new double[] { 10, 20, 30 }, new double[] { mz.Intensity(0), mz.Intensity(1), mz.Intensity(2) });
			Assert.Equal(3, mz.Mass(0));
			// Trimming keeps entries: after the intensity sort, TrimLargest(2) keeps masses 2 and
			// 1 (intensities 20 and 30), and TrimSmallest(1) then keeps only mass 2.
			mz.TrimLargest(2);
			Assert.Equal(2, mz.Mass(0));
			mz.TrimSmallest(1);
			Assert.Equal(1, mz.Length);
			Assert.Equal(2, mz.Mass(0));
		}
	}
}
