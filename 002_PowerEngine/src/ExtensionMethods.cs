/*
 * Gathers general helpers. ExtensionMethods holds extensions on Transform, bool arrays, strings
 * and numbers; Math holds plain static math with nested Convert and Futility classes; Utilities
 * holds array and text helpers. Several helpers appear twice with the same logic, once as an
 * extension and once as a static call: SquareRoot, Sum, digit counting and DigitsToInt.
 * Math.Random forwards to Generate.RandomInt, and Utilities.IndefiniteArticle reads
 * Constant.vowels. No class here keeps state, so calls can come in any order.
 */
using UnityEngine;

namespace PowerEngine
{
	public static class ExtensionMethods {
		#region TRANSFORM

		/// <summary>
		/// Puts the transform back at its parent's origin with no rotation and unit scale; the
		/// resulting world values still depend on the parent.
		/// </summary>
		public static void ResetTransformation(this Transform transform)
		{
			transform.localPosition = Vector3.zero;
			transform.localRotation = Quaternion.identity;
			transform.localScale = new Vector3(1, 1, 1);
		}

		#endregion
		#region BOOLEANS

		/// <summary>
		/// An empty array returns true, since no element can fail the test; the first false ends
		/// the loop.
		/// </summary>
		public static bool areAllBooleansTrue(this bool[] booleans)// RETURNS IF ALL BOOLEANS THAT ARE ON THE ARRAY ARE TRUE
		{
			foreach(bool value in booleans)
			{
				if (!value) return false;
			}
			return true;
		}

		/// <summary>
		/// Likewise returns true for an empty array; the first true ends the loop.
		/// </summary>
		public static bool areAllBooleansFalse(this bool[] booleans)// RETURNS IF ALL BOOLEANS THAT ARE ON THE ARRAY ARE FALSE
		{
			foreach(bool value in booleans)
			{
				if (value) return false;
			}
			return true;
		}

		#endregion
		#region TEXT

		/// <summary>
		/// Only ASCII A to Z change, by adding 32 ('A' 65 → 'a' 97); accented and other letters
		/// pass through. Called on a null string, it throws NullReferenceException at ToCharArray.
		/// </summary>
		public static string UpperToLowerCase(this string text)
		{
			char[] textCharacters = text.ToCharArray();
			char[] newTextCharacters = new char[text.Length];
			
			for (int i = 0; i < text.Length; i++)
			{
				if (textCharacters[i] >= 'A' && textCharacters[i] <= 'Z')
				{
					textCharacters[i] += (char)32;
					newTextCharacters[i] = textCharacters[i];
					continue;
				}
				else
				{
					newTextCharacters[i] = textCharacters[i];
				}
			}
			return new string(newTextCharacters);
		}


		/// <summary>
		/// Mirror of UpperToLowerCase: only a to z change, by subtracting 32.
		/// </summary>
		public static string LowerToUpperCase(this string text)
		{
			char[] textCharacters = text.ToCharArray();
			char[] newTextCharacters = new char[text.Length];
			
			for (int i = 0; i < text.Length; i++)
			{
				if (textCharacters[i] >= 'a' && textCharacters[i] <= 'z')
				{
					textCharacters[i] -= (char)32;
					newTextCharacters[i] = textCharacters[i];
					continue;
				}
				else
				{
					newTextCharacters[i] = textCharacters[i];
				}
			}
			return new string(newTextCharacters);
		}

		#endregion
		#region INTEGERS

		/// <summary>
		/// Counts decimal digits and ignores the sign: −345 gives 3 and 0 gives 1. Every value of
		/// 1,000,000,000 or more in size gives 10, which covers int.MaxValue and int.MinValue.
		/// </summary>
		public static int Length(this int number)
		{
			if (number < 10 && number > -10){ return 1; } 
			else if (number < 100 && number > -100){ return 2; } 
			else if (number < 1000 && number > -1000){ return 3; } 
			else if (number < 10000 && number > -10000){ return 4; } 
			else if (number < 100000 && number > -100000){ return 5; } 
			else if (number < 1000000 && number > -1000000){ return 6; } 
			else if (number < 10000000 && number > -10000000){ return 7; } 
			else if (number < 100000000 && number > -100000000){ return 8; } 
			else if (number < 1000000000 && number > -1000000000){ return 9; } 
			else { return 10; }
		}
	
		// USED TO CONVERT DIGITS TO INT, IF A DIGIT IS BIGGER THAN 9 OR NEGATIVE THIS METHOD RETURNS THE VALUE BUILT SO FAR AND IGNORES THE OTHER DIGITS
		public static int DigitsToInt(this int[] digits)
		{
			// Each digit is weighted by its place, so {4, 0, 7} gives 400 + 0 + 7 = 407. A
			// rejected digit leaves the earlier digits at their full place values, so {1, 12, 3}
			// returns 100, not 1. A one-element array is returned as is, even outside 0 to 9, and
			// an empty one throws at digits[0].
			int n = 0;
			if (digits.Length <= 1)
			{
				return digits[0];
			}
			for (int i = 0; i < digits.Length; i++)
			{
				if (digits[i] > 9 || digits[i] < 0)
				{
					return n;
				}
				// Pow works in double, so each place value is converted back to int before it is
				// added.
				n += digits[i] * System.Convert.ToInt32(System.Math.Pow(10, digits.Length - i - 1));
			}
			
			return n;
		}

		/// <summary>
		/// Uses Newton's iteration y = (y + x / y) / 2, starting from y = 1; for 9 the steps run 5,
		/// 3.4, 3.02 and on toward 3. Negative input returns NaN and 0 returns 0 before the loop
		/// runs.
		/// </summary>
		public static float SquareRoot(this int value)
		{
			float x = value;
			float y = 1;
			if (value <= 0) return value < 0 ? float.NaN : 0;
			// NEWTON'S STEPS FROM 1 REACH THE ROOT OF ANY POSITIVE FLOAT WELL WITHIN 100
			for (int i = 0; i < 100; i++)
			{
				y = 0.5f * (y + x / y);
			}
			return y;
		}


		/// <summary>
		/// Same Newton iteration as the int overload, applied to float input.
		/// </summary>
		public static float SquareRoot(this float value)
		{
			float x = value;
			float y = 1;
			
			if (value <= 0) return value < 0 ? float.NaN : 0;
			for (int i = 0; i < 100; i++)
			{
				y = 0.5f * (y + x / y);
			}
			return y;
		}
		
		/// <summary>
		/// Returns 0 for an empty array; the float and double overloads below add up their values
		/// the same way.
		/// </summary>
		public static int Sum(this int[] values) 
		{
			int total = 0;
			for(int i = 0; i < values.Length; i++)
			{
				total += values[i];
			}
			return total;
		}

		public static float Sum(this float[] values) 
		{
			float total = 0;
			for(int i = 0; i < values.Length; i++)
			{
				total += values[i];
			}
			return total;
		}

		public static double Sum(this double[] values) 
		{
			double total = 0;
			for(int i = 0; i < values.Length; i++)
			{
				total += values[i];
			}
			return total;
		}

		/// <summary>
		/// The integer Range excludes its upper bound, so max + 1 lets Random(1, 6) return 1 to 6.
		/// </summary>
		public static int Random(this int number, int min, int max)
		{
			return UnityEngine.Random.Range(min, max+1);
		}

		/// <summary>
		/// The float Range includes both min and max.
		/// </summary>
		public static float Random(this float number, float min, float max)
		{
			return UnityEngine.Random.Range(min, max);
		}
		
		#endregion
		#region FLOATS


		/// <summary>
		/// Returns min when value is below min, otherwise max when value is above max, so Limit(15,
		/// 0, 10) gives 10. Because min is tested first, a min larger than max yields min for small
		/// values and max for large ones. The float and double overloads follow the same order.
		/// </summary>
		public static int Limit(this int value, int min, int max)
		{
			if (value < min)
			{
				return min;
			}
			else if(value > max)
			{
				return max;
			}
			else
			{
				return value;
			}
		}
		
		public static float Limit(this float value, float min, float max)
		{
			if (value < min)
			{
				return min;
			}
			else if(value > max)
			{
				return max;
			}
			else
			{
				return value;
			}
		}
		
		public static double Limit(this double value, double min, double max)
		{
			if (value < min)
			{
				return min;
			}
			else if(value > max)
			{
				return max;
			}
			else
			{
				return value;
			}
		}
	#endregion
	}
	
	#region MATH

	/// <summary>
	/// Inside PowerEngine this class hides System.Math, which is why the code here spells
	/// System.Math out in full.
	/// </summary>
	public class Math
	{
		public static float SquareRoot(float value)
		{
			float x = value;
			float y = 1;
			if (value <= 0) return value < 0 ? float.NaN : 0;
			for (int i = 0; i < 100; i++)
			{
				y = 0.5f * (y + x / y);
			}
			return y;
		}
		/// <summary>
		/// System.Math.Cbrt keeps the sign, so −8 gives −2, while SquareRoot returns NaN for
		/// negative input.
		/// </summary>
		public static float CubeRoot(float value){ return (float)System.Math.Cbrt(value); }
		
		/// <summary>
		/// Uses repeated multiplication: Power(2, 3) = 8. An exponent of 0 or below skips the loop
		/// and returns 1.
		/// </summary>
		public static int Power(int Base, int exponent)
		{
			int result = 1;
			for (int i = 0; i < exponent; i++)
			{
				result *= Base;
			}
			return result;
		}

		/// <summary>
		/// params lets callers pass values directly: Sum(1, 2, 3) gives 6, and no arguments give 0.
		/// </summary>
		public static int Sum(params int[] values) 
		{
			int total = 0;
			for(int i = 0; i < values.Length; i++)
			{
				total += values[i];
			}
			return total;
		}

		public static float Sum(params float[] values) 
		{
			float total = 0;
			for(int i = 0; i < values.Length; i++)
			{
				total += values[i];
			}
			return total;
		}

		/// <summary>
		/// System.Math.Round sends halves to the nearest even number, so 2.5 gives 2 and 3.5 gives
		/// 4; RoundToInt rounds the same way.
		/// </summary>
		public static float Round(float value)
		{
			return (float)System.Math.Round(value);
		}

		public static int RoundToInt(float value)
		{
			return (int)System.Math.Round(value);
		}

		/// <summary>
		/// Forwards to Generate.RandomInt, which includes max in the range.
		/// </summary>
		public static int Random(int min, int max)
		{
			return Generate.RandomInt(min, max);
		}
		
		
		/// <summary>
		/// Same digit count as the Length extension; GetDigits uses it to size its array.
		/// </summary>
		public static int GetLength(int number)
		{
			if (number < 10 && number > -10){ return 1; } 
			else if (number < 100 && number > -100){ return 2; } 
			else if (number < 1000 && number > -1000){ return 3; } 
			else if (number < 10000 && number > -10000){ return 4; } 
			else if (number < 100000 && number > -100000){ return 5; } 
			else if (number < 1000000 && number > -1000000){ return 6; } 
			else if (number < 10000000 && number > -10000000){ return 7; } 
			else if (number < 100000000 && number > -100000000){ return 8; } 
			else if (number < 1000000000 && number > -1000000000){ return 9; } 
			else { return 10; }
		}
		
		// GETS INTEGER NUMBER DIGITS
		public static int[] GetDigits(int number)
		{
			// The array length picks a case that slices the number by division and remainder, so
			// 4072 gives {4, 0, 7, 2}. A negative number puts its sign on every digit, because C#
			// remainders take the dividend's sign: −47 gives {−4, −7}. GetLength only returns 1 to
			// 10, so the default case is never taken.
			int[] digits = new int[GetLength(number)];
			switch (digits.Length)
			{
			case 1:
				digits[0] = number;
				break;
				
			case 2:
				digits[0] = number / 10;
				digits[1] = number % 10;
				break;
				
			case 3:
				digits[0] = number / 100;
				digits[1] = number % 100 / 10;
				digits[2] = number % 10;
				break;
				
			case 4:
				digits[0] = number / 1000;
				digits[1] = number % 1000 / 100;
				digits[2] = number % 100 / 10;
				digits[3] = number % 10;
				break;
				
			case 5:
				digits[0] = number / 10000;
				digits[1] = number % 10000 / 1000;
				digits[2] = number % 1000 / 100;
				digits[3] = number % 100 / 10;
				digits[4] = number % 10;
				break;
				
			case 6:
				digits[0] = number / 100000;
				digits[1] = number / 10000 % 10;
				digits[2] = number / 1000 % 10;
				digits[3] = number / 100 % 10;
				digits[4] = number % 100 / 10;
				digits[5] = number % 10;
				break;
				
			case 7:
				digits[0] = number / 1000000;
				digits[1] = number / 100000 % 10;
				digits[2] = number / 10000 % 10;
				digits[3] = number / 1000 % 10;
				digits[4] = number / 100 % 10;
				digits[5] = number % 100 / 10;
				digits[6] = number % 10;
				break;
				
			case 8:
				digits[0] = number / 10000000;
				digits[1] = number / 1000000 % 10;
				digits[2] = number / 100000 % 10;
				digits[3] = number / 10000 % 10;
				digits[4] = number / 1000 % 10;
				digits[5] = number / 100 % 10;
				digits[6] = number % 100 / 10;
				digits[7] = number % 10;
				break;
				
			case 9:
				digits[0] = number / 100000000;
				digits[1] = number / 10000000 % 10;
				digits[2] = number / 1000000 % 10;
				digits[3] = number / 100000 % 10;
				digits[4] = number / 10000 % 10;
				digits[5] = number / 1000 % 10;
				digits[6] = number / 100 % 10;
				digits[7] = number % 100 / 10;
				digits[8] = number % 10;
				break;
				
			case 10:
				digits[0] = number / 1000000000;
				digits[1] = number / 100000000 % 10;
				digits[2] = number / 10000000 % 10;
				digits[3] = number / 1000000 % 10;
				digits[4] = number / 100000 % 10;
				digits[5] = number / 10000 % 10;
				digits[6] = number / 1000 % 10;
				digits[7] = number / 100 % 10;
				digits[8] = number % 100 / 10;
				digits[9] = number % 10;
				break;
				
			default:
				
				break;
			}
			return digits;
		}




		/// <summary>
		/// Holds the params form of DigitsToInt, with the same rules as the extension:
		/// Convert.DigitsToInt(4, 0, 7) gives 407.
		/// </summary>
		public static class Convert
		{
		// USED TO CONVERT DIGITS TO INT, IF A DIGIT IS BIGGER THAN 9 OR NEGATIVE THIS METHOD RETURNS THE VALUE BUILT SO FAR AND IGNORES THE OTHER DIGITS
		public static int DigitsToInt(params int[] digits)
		{
			int n = 0;
			if (digits.Length <= 1)
			{
				return digits[0];
			}
			for (int i = 0; i < digits.Length; i++)
			{
				if (digits[i] > 9 || digits[i] < 0)
				{
					return n;
				}
				// Written as System.Convert because the enclosing Convert class hides that name
				// here.
				n += digits[i] * System.Convert.ToInt32(System.Math.Pow(10, digits.Length - i - 1));
			}

			return n;
		}
		}

		/// <summary>
		/// Fibonacci fills F(0) to F(num) into a local array, so num = 5 gives 0, 1, 1, 2, 3, 5.
		/// NegaFibonacci uses the same recurrence and the same starting values.
		/// </summary>
		public static class Futility
		{
			public static void Fibonacci(int num)
			{
				num = num + 1;
				int[] FibArray = new int[num];
				for (int i = 0; i < num; i++)
				{
					if(i <= 1){ FibArray[i] = i; }
					else { FibArray[i] = FibArray[i-1] + FibArray[i-2]; }
				}
			}
					
			public static void NegaFibonacci(int num)
			{
				num++;
				int[] NegFibArray = new int[num];
				for (int i = 0; i < num; i++)
				{
					if(i <= 1){ NegFibArray[i] = i; }
					else { NegFibArray[i] = NegFibArray[i-1] + NegFibArray[i-2]; }
				}
			}
		}
			
		
	}
	#endregion
	
	#region UTILITIES
	public class Utilities
	{
		public static bool isUserAGoat()
		{
			return false;
		}

		/// <summary>
		/// Builds a copy one element shorter and skips one source element when the write position
		/// reaches inIndex, so {a, b, c, d} with index 1 gives {a, c, d}. An index outside the
		/// array never matches, so the last element is dropped. For an empty array the new length
		/// is −1 and the allocation throws OverflowException.
		/// </summary>
		public static void RemoveArrayItem<T>(ref T[] inArray, int inIndex)
		{
			T[] newArray = new T[inArray.Length-1];
			int newIndex = 0;
			int oldIndex = 0;
			while (newIndex < newArray.Length)
			{
				if (newIndex == inIndex) oldIndex++;              
				newArray[newIndex] = inArray[oldIndex];
				newIndex++;
				oldIndex++;
			}
			inArray = newArray;
		}

		/// <summary>
		/// True when every element equals value; an empty array gives true.
		/// </summary>
		public static bool areAllBooleans(bool value, bool[] array)
		{
			foreach(bool item in array)
			{
				if (item == !value) return false;
			}
			return true;
		}

		/// <summary>
		/// Only the first character is tested, against the upper and lower case vowels in
		/// Constant.vowels: "apple" gives "an" and "game" gives "a". Empty text makes character[0]
		/// throw IndexOutOfRangeException.
		/// </summary>
		public static string IndefiniteArticle(string text)
		{
			char[] character = text.ToCharArray();
			string articleIndefinite = "";
			for (int i = 0; i < Constant.vowels.Length; i++)
			{
				if (character[0] == Constant.vowels[i])
				{
					articleIndefinite = "an";
					break;
				}
				else 
				{
					articleIndefinite = "a";
				}
			}
			return articleIndefinite;
		}

	}

	#endregion
}
