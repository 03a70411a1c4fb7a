/*
 * Pairs a parent mass with a product mass and compares lists of pairs within a percentage
 * tolerance. Compare checks the counts, then asks Contains whether each pair of the first list
 * matches some pair of the second. Matches does the tolerance test through two Limits<float>
 * ranges.
 */
using System.Collections.Generic;

namespace UtilityClassLibrary
{
	public class MassPair
	{
		private float parentMass;
		public float ParentMass
		{
			get { return parentMass; }
			set { parentMass = value; }
		}

		private float productMass;
		public float ProductMass
		{
			get { return productMass; }
			set { productMass = value; }
		}

		public MassPair(float parentMass, float productMass)
		{
			Set(parentMass, productMass);
		}

		public void Set(float parentMass, float productMass)
		{
			this.ParentMass = parentMass;
			this.ProductMass = productMass;
		}

		/// <summary>
		/// A negative product mass is shown as 0.
		/// </summary>
		public override string ToString()
		{
			if (this.ProductMass >= 0)
			{
				return string.Format("{0} > {1}", this.ParentMass, this.ProductMass);
			}
			else
			{
				return string.Format("{0} > {1}", this.ParentMass, 0);
			}
		}

		public static bool Compare(List<MassPair> listOne, List<MassPair> listTwo)
		{
			return Compare(listOne, listTwo, 0);
		}

		public static bool Compare(List<MassPair> listOne, List<MassPair> listTwo, float percentageError)
		{
			if (listOne == null || listTwo == null)
			{
				return listOne == listTwo;
			}

			if (object.ReferenceEquals(listOne, listTwo))
			{
				return true;
			}

			if (listOne.Count != listTwo.Count)
			{
				return false;
			}

			// Matching is not one-to-one: several entries of listOne may match the same entry of
			// listTwo. The tolerance is taken from listOne's masses.
			for (int i = 0; i < listOne.Count; i++)
			{
				MassPair mp = listOne[i];
				if (!Contains(listTwo, mp, percentageError))
				{
					return false;
				}
			}

			return true;
		}

		public static bool Contains(List<MassPair> list, MassPair mp, float percentageError)
		{
			for (int i = 0; i < list.Count; i++)
			{
				MassPair m = list[i];
				if (mp.Matches(m, percentageError))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// The tolerance is relative to this pair: a parent of 100 with 5 percent accepts 95 to 105
		/// inclusive. Limits swaps the bounds when a mass is negative. A non-MassPair argument
		/// gives false.
		/// </summary>
		public bool Matches(object obj, float percentageError)
		{
			MassPair other = obj as MassPair;
			if (other != null)
			{
				float percentErrorAsFraction = (percentageError == 0) ? 0.0F : (percentageError / 100.0F);
				Limits<float> parentMassError = new Limits<float>(this.parentMass * (1F - percentErrorAsFraction), this.parentMass * (1F + percentErrorAsFraction));
				Limits<float> productMassError = new Limits<float>(this.productMass * (1F - percentErrorAsFraction), this.productMass * (1F + percentErrorAsFraction));

				if (parentMassError.IsWithinRange(other.ParentMass) == 0 &&
					 productMassError.IsWithinRange(other.ProductMass) == 0)
				{
					return true;
				}
			}
			return false;
		}
	}
}
