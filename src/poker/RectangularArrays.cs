using System;

namespace branonor.poker
{
	public static class RectangularArrays
	{
		public static Hole[][] ReturnRectangularHoleArray(int size1, int size2)
		{
			var array = new Hole[size1][];
			for (var i = 0; i < size1; i++)
			{
				array[i] = new Hole[size2];
			}
			return array;
		}

		/// <summary>
		/// The value in base 2, with no leading zeros.
		/// </summary>
		public static string GetBinaryString(int value)
		{
			return Convert.ToString(value, 2);
		}
	}
}
