/*
 * Produces random values and random identifiers that carry valid check digits. RandomInt and
 * RandomBool use UnityEngine.Random. CreditCard, CPF and CNPJ each create a System.Random, draw
 * the base digits, append check digits computed the same way Validate checks them, and return all
 * digits as one string with no separators.
 */
using UnityEngine;

namespace PowerEngine {
public class Generate
{

	public static void Plane()
	{
		
	}

	// RANDOM INT
	public static int RandomInt()
	{
		// The integer Range excludes its upper bound, so this returns 0 or 1.
		return UnityEngine.Random.Range(0, 2);
	}
	
	// RANDOM INT FROM MIN INT TO MAX INT
	public static int RandomInt(int min, int max)
	{
		// max + 1 makes max itself reachable, so (1, 6) gives 1 to 6.
		return UnityEngine.Random.Range(min, max+1);
	}

	// RANDOM TRUE OR FALSE BOOLEAN
	public static bool RandomBool()
	{
		int randomValue = UnityEngine.Random.Range(0, 2);
		
		if (randomValue <= 0)
		{
			return false;
		}
		else
		{
			return true;
		}
	}

	public static string CreditCard()
	{
		System.Random random = new System.Random();
		int[] numbers = new int[16];
		// Next excludes its upper bound, so the first digit is 3 to 6, the leading digits that
		// Validate.CreditCard accepts.
		numbers[0] = random.Next(3, 7);
		for (int i = 1; i < 15; i++)
		{
			numbers[i] = random.Next(0, 10);
		}
		// THE CHECK DIGIT MAKES THE SUM A MULTIPLE OF 10, WITH EVERY OTHER DIGIT FROM THE FIRST DOUBLED
		int sum = 0;
		for (int i = 0; i < 15; i++)
		{
			int digit = i % 2 == 0 ? numbers[i] * 2 : numbers[i];
			sum += digit > 9 ? digit - 9 : digit;
		}
		// The outer % 10 turns a sum already ending in 0 into check digit 0 rather than 10: sum 47
		// gives 3 and sum 50 gives 0.
		numbers[15] = (10 - sum % 10) % 10;
		string card = "";
		for (int i = 0; i < numbers.Length; i++)
		{
			card += numbers[i];
		}
		return card;
	}

	public static string CPF()
	{
		System.Random random = new System.Random();
		int sum, divisionBy11, firstVerifierDigit, secondVerifierDigit;
		int[] digits = new int[11];// unterminated cpf
		int[] multipliers = new int[11];// multipliers for calculate the first and second verifier digits
		int[] multiplication = new int[11];// multiplying the unterminated cpf times the multipliers
		// GENERATING THE UNTERMINATED CPF
		for (int i = 0; i < 9; i++)
		{
			digits[i] = random.Next(0, 10);
		}
		// GENERATING THE FIRST VERIFIER DIGIT
		for (int i = 0; i < 9; i++)
		{
			// Weights run from 10 down to 2 over the nine random digits. A remainder of 0 or 1
			// gives check digit 0; any other remainder r gives 11 − r, so remainder 7 gives 4.
			multipliers[i] = 10 - i;
		}
		for (int i = 0; i < 9; i++)
		{
			multiplication[i] = digits[i] * multipliers[i];
		}
		sum = 0;
		for (int i = 0; i < 9; i++)
		{
			sum = sum + multiplication[i];
		}
		divisionBy11 = sum % 11;
		if (divisionBy11 < 2)
		{
			firstVerifierDigit = 0;
		}
		else
		{
			firstVerifierDigit = 11 - divisionBy11;
		}
		digits[9] = firstVerifierDigit;// verifier digit added to the array.
		// GENERATING THE SECOND VERIFIER DIGIT
		for (int i = 0; i < 10; i++)
		{
			// The second check digit weights the nine digits and the first check digit with 11
			// down to 2.
			multipliers[i] = 11 - i;
		}
		for (int i = 0; i < 10; i++)
		{
			multiplication[i] = digits[i] * multipliers[i];
		}
		sum = 0;
		for (int i = 0; i < 10; i++)
		{
			sum = sum + multiplication[i];
		}
		divisionBy11 = sum % 11;
		if (divisionBy11 < 2)
		{
			secondVerifierDigit = 0;
		}
		else
		{
			secondVerifierDigit = 11 - divisionBy11;
		}
		digits[10] = secondVerifierDigit;
		
		string cpffy = "";
		for (int i = 0; i < digits.Length; i++)
		{
			cpffy += digits[i];
		}
		return cpffy;
	}
	
	public static string CNPJ(string cnpj){
		System.Random random = new System.Random();
		int[] digits = new int[14];// unterminated cnpj
		// GENERATING THE UNTERMINATED CNPJ
		for (int i = 0; i < 12; i++)
		{
			digits[i] = random.Next(0, 10);
		}
		// GENERATING THE FIRST AND THE SECOND VERIFIER DIGITS: MULTIPLIERS FROM 5 (THEN 6) DOWN TO 2, THEN FROM 9 DOWN TO 2
		for (int length = 12; length < 14; length++)
		{
			int sum = 0;
			// The starting multiplier is 5 for the first check digit (length 12) and 6 for the
			// second (length 13).
			int multiplier = length - 7;
			for (int i = 0; i < length; i++)
			{
				sum = sum + digits[i] * multiplier;
				multiplier = multiplier == 2 ? 9 : multiplier - 1;
			}
			digits[length] = sum % 11 < 2 ? 0 : 11 - sum % 11;
		}
		string cnpjfy = "";
		for (int i = 0; i < digits.Length; i++)
		{
			cnpjfy += digits[i];
		}
		return cnpjfy;
	}

}
}
