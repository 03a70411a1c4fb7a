/*
 * Checks CAS parsing, check-digit validation, formatting, and the exception messages for bad text,
 * a wrong check digit and an out-of-range part.
 */
using UtilityClassLibrary;
using Xunit;

namespace UtilityClassLibrary.Tests
{
	public class CASTests
	{
		[Fact]
		public void ReadsChecksAndPrintsANumber()
		{
			CAS water = new CAS("7732-18-5");
			Assert.True(water.CheckValid());
			Assert.Equal("7732-18-5", water.ToString());
			// Weighting digits right to left gives 8·1+1·2+2·3+3·4+7·5+7·6 = 105, so 5; for 64-17
			// the sum is 45, which gives 5 rather than 4.
			Assert.Equal(5, water.GenerateCheckDigit(7732, 18));
			Assert.False(new CAS(64, 17, 4).CheckValid());
		}

		[Fact]
		public void BadStringsChecksumsAndRangesThrow()
		{
			Assert.Equal("Bad CAS", Assert.Throws<InvalidCASException>(() => new CAS("7732185")).Message);
			Assert.Equal("Invalid CAS checksum", Assert.Throws<InvalidCASException>(() => new CAS("7732-18-4")).Message);
			Assert.Equal("CAS out of Range Error : C1", Assert.Throws<InvalidCASException>(() => new CAS(1, 100, 0)).Message);
		}
	}
}
