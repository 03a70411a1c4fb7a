/*
 * Loads a text file as a table from function numbers to compound names, and creates, reopens and
 * signals a named event.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UtilityClassLibrary;
using Xunit;

namespace UtilityClassLibrary.Tests
{
	public class StandInTests
	{
		[Fact]
		public void LoadsTheFunctionToCompoundTable()
		{
			string first = Path.GetTempFileName();
			string second = Path.GetTempFileName();
			File.WriteAllText(first, " Caffeine\n\nTheobromine \n");
			File.WriteAllText(second, "Water\n");
			RawFileAccessor raw = new RawFileAccessor();
			try
			{
				Assert.True(raw.LoadFile(first));
				// Each line becomes one function, numbered from 1; the blank second line maps to
				// null, and names lose their surrounding spaces.
				Assert.Equal(new uint[] { 1, 2, 3 }, raw.FunctionNumberToCompoundDic.Keys);
				Assert.Null(raw.FunctionNumberToCompoundDic[2]);
				// Passing true gives lowercased names and skips the null entry.
				Assert.Equal(new List<string> { "caffeine", "theobromine" }, raw.GetCompounds(true));
				raw.Show();
				Assert.True(raw.LoadFile(second));
				// A second load replaces the earlier table; a missing path or null gives false.
				Assert.Equal(new List<string> { "Water" }, raw.GetCompounds(false));
				Assert.False(raw.LoadFile(first + ".missing"));
				Assert.False(raw.LoadFile(null));
			}
			finally
			{
				raw.Dispose();
				File.Delete(first);
				File.Delete(second);
			}
		}

		[Fact]
		public void CreatesOpensAndSignalsANamedEvent()
		{
			string name = "UtilityClassLibraryTests" + Guid.NewGuid();
			NamedEvent named = new NamedEvent(true, false, name);
			Assert.True(named.Set());
			NamedEvent again = new NamedEvent(false, false, name);
			// Opening by the same name yields the same handle value; an unknown name gives
			// IntPtr.Zero.
			Assert.Equal(named.Handle, again.Handle);
			Assert.Equal(named.Handle, NamedEvent.OpenEventA(0, false, name));
			Assert.Equal(IntPtr.Zero, NamedEvent.OpenEventA(0, false, name + "x"));
			named.Close();
		}
	}
}
