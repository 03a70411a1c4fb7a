/*
 * Holds a three-part hyphenated number whose parts are range-checked integers and whose last part
 * is a check digit computed from the first two. Extract parses a string by splitting on SEPERATOR,
 * converting each part through the range-checking setters, and then rejecting the result if
 * CheckValid fails. ToString joins the parts back with the same separator.
 */
using System;

namespace UtilityClassLibrary
{
	public class InvalidCASException : Exception
	{
		public InvalidCASException(string msg)
			: base(msg) { }
	}

	public class CAS
	{
		/// <summary>
		/// Extract and ToString both use this value. Split treats each of its characters as a
		/// delimiter, so changing it changes parsing and formatting for every instance.
		/// </summary>
		public static string SEPERATOR = "-";

		private int iCAS1;
		private int iCAS0;
		private int iCAS2;

		public int CAS0
		{
			get
			{
				return iCAS0;
			}
			set
			{
				if (value >= 0 && value <= 99999999)
				{
					iCAS0 = value;
				}
				else
				{
					throw new InvalidCASException("CAS out of Range Error : C0");
				}
			}
		}
		public int CAS1
		{
			get
			{
				return iCAS1;
			}
			set
			{
				if (value >= 0 && value <= 99)
				{
					iCAS1 = value;
				}
				else
				{
					throw new InvalidCASException("CAS out of Range Error : C1");
				}
			}
		}
		public int CAS2
		{
			get
			{
				return iCAS2;
			}
			set
			{
				if (value >= 0 && value <= 9)
				{
					iCAS2 = value;
				}
				else
				{
					throw new InvalidCASException("CAS out of Range Error : C2");
				}
			}
		}

		public CAS()
		{
		}
		public CAS(string sCode)
		{
			Extract(sCode);
		}
		/// <summary>
		/// Only the ranges are checked here. The check digit is not compared, so CheckValid may
		/// return false.
		/// </summary>
		public CAS(int cas0, int cas1, int cas2)
		{
			this.CAS0 = cas0;
			this.CAS1 = cas1;
			this.CAS2 = cas2;
		}
		public CAS(CAS copy)
		{
			this.CAS0 = copy.CAS0;
			this.CAS1 = copy.CAS1;
			this.CAS2 = copy.CAS2;
		}

		/// <summary>
		/// Any exception raised inside the try reaches the caller as "Bad CAS". This includes the
		/// separator errors thrown here, the range errors from the setters, and a null sCode. Only
		/// the checksum failure keeps its own message.
		/// </summary>
		private void Extract(string sCode)
		{
			try
			{
				if (sCode.Contains(SEPERATOR))
				{
					string[] sTok = sCode.Split(SEPERATOR.ToCharArray());

					if (sTok.Length == 3)
					{
						CAS0 = Convert.ToInt32(sTok[0]);
						CAS1 = Convert.ToInt32(sTok[1]);
						CAS2 = Convert.ToInt32(sTok[2]);
					}
					else
					{
						throw new InvalidCASException("Bad number of CAS separators");
					}
				}
				else
				{
					throw new InvalidCASException("Missing CAS separators");
				}
			}
			catch (FormatException)
			{
				throw new InvalidCASException("Bad CAS");
			}
			catch (Exception)
			{
				throw new InvalidCASException("Bad CAS");
			}

			if (!CheckValid())
			{
				throw new InvalidCASException("Invalid CAS checksum");
			}
		}

		private int GenerateCheckDigit()
		{
			return GenerateCheckDigit(CAS0, CAS1);
		}

		/// <summary>
		/// Digits are weighted from the right: cas1 by 1, 2 and cas0 by 3, 4 and so on, and the
		/// units digit of the sum is kept. For 123-45: 5*1+4*2 = 13 and 3*3+2*4+1*5 = 22, a total
		/// of 35, so the check digit is 5.
		/// </summary>
		public int GenerateCheckDigit(int cas0, int cas1)
		{
			int iNumDigits;
			int remainingDigits = cas1;
			int ret = 0;
			int i;
			int f;

			// cas1 digits weighted 1, 2
			f = 1;
			iNumDigits = 1;
			while (remainingDigits > 0)
			{
				i = remainingDigits % 10;

				ret = ret + i * f;

				remainingDigits = (remainingDigits - i) / 10;

				iNumDigits += 1;
				f = iNumDigits;
			}

			// cas0 digits weighted 3, 4, ...
			remainingDigits = cas0;
			f = 3;
			iNumDigits = 3;

			while (remainingDigits > 0)
			{
				i = remainingDigits % 10;

				ret = ret + i * f;

				remainingDigits = (remainingDigits - i) / 10;

				iNumDigits += 1;
				f = iNumDigits;
			}

			ret = ret % 10;

			return ret;
		}

		public bool CheckValid()
		{
			if (GenerateCheckDigit(this.CAS0, this.CAS1) == this.CAS2)
				return true;
			else
				return false;
		}

		public override string ToString()
		{
			return CAS0.ToString() + SEPERATOR + CAS1.ToString() + SEPERATOR + CAS2.ToString();
		}
	}
}
