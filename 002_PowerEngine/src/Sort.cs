/*
 * Sorts arrays in place. Ints are bubble-sorted ascending, strings are bubble-sorted by ordinal
 * character code, and NullSort moves null entries to the end.
 */
namespace PowerEngine
{
	public class Sort
	{
		// BUBBLE ALGORITHM ASCENDING
		public static void BubbleSort(int[] values)
		{
			{
				int temp;
				// Runs n full passes of adjacent swaps; after pass k the k largest values sit at
				// the end. For example, {3, 1, 2} becomes {1, 2, 3} after the first pass.
				for (int i = 0; i < values.Length; i++)
				{
					for (int j = 0; j < values.Length-1; j++)
					{
						if (values[j] > values[j + 1])
						{
							temp = values[j+1];
							values[j + 1] = values[j];
							values[j] = temp;
						}
					}
				}
			}
		}
		
		public static void BubbleSort(string[] values) 
		{
			for (int i = 0; i < values.Length; i++)
			{
				for (int j = 0; j < values.Length-1; j++)
				{
					// Ordinal comparison uses character codes, so "Zebra" sorts before "apple",
					// and a null entry sorts before any string.
					if (string.CompareOrdinal(values[j], values[j + 1]) > 0)
					{
						string temp = values[j + 1];
						values[j + 1] = values[j];
						values[j] = temp;
					}
				}
			}
		}
		public static void MergeSort(){ }

		public static void NullSort<T>(ref T[] array)
		{
			// Non-null items fill the copy from the front in their original order and nulls fill
			// it from the back, so {a, null, b} becomes {a, b, null}. For a value type T no
			// element equals null, so the array comes back unchanged.
			T[] nullSortArray = new T[array.Length];
			int nullSortIndex = 0;
			int arrayIndex = array.Length-1;
		
			for(int i = 0; i < array.Length; ++i)
			{		
				if (array[i] != null)
				{
					nullSortArray[nullSortIndex] = array[i];
					nullSortIndex++;
				}
				else
				{
					nullSortArray[arrayIndex] = array[i];
					arrayIndex--;
				}
			}
			for (int i = 0; i < array.Length; ++i)
			{
				array[i] = nullSortArray[i];
			}
		}
	}
}
