using System;
using System.Text;

namespace UtilityClassLibrary
{
	/// <summary>
	/// Two hexadecimal digits a byte, in byte order, with no prefix.
	/// </summary>
	public static class Hexadecimal
	{
		public static byte[] StringToBinary(string s)
		{
			byte[] b = new byte[s.Length / 2];
			for (int i = 0; i < b.Length; i++)
			{
				b[i] = Convert.ToByte(s.Substring(i * 2, 2), 16);
			}
			return b;
		}

		public static string BinaryToString(byte[] b)
		{
			StringBuilder s = new StringBuilder(b.Length * 2);
			foreach (byte item in b)
			{
				s.Append(item.ToString("X2"));
			}
			return s.ToString();
		}
	}
}
