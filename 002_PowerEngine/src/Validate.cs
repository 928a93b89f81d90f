/*
 * Checks identifier strings. Each method returns false for null or empty input, strips common
 * separators, requires the right number of digits, then recomputes the check digits. CreditCard
 * applies the doubling-and-sum check to 16 digits that start with 3 to 6. CPF and CNPJ rebuild
 * their two mod-11 check digits into a copy and compare it with the input. Values made by Generate
 * pass these checks.
 */
using UnityEngine;

namespace PowerEngine
{
	public class Validate
	{
			public static bool CreditCard(string creditcardNumber)
			{
				if (string.IsNullOrEmpty(creditcardNumber)) return false;
				// Separators are removed before the length test, so a number written in groups of
				// four with spaces or dashes still counts as 16 digits.
				creditcardNumber = creditcardNumber.Replace("-", "").Replace(".", "").Replace(",", "").Replace(" ", "").Replace("_", "").Replace("/", "");			
				int s;
				// TryParse into long rejects letters, and 16 digits fit within the range of long.
				if (creditcardNumber.Length != 16 || !long.TryParse(creditcardNumber, out _))
				{
					return false;
				}
				char[] r = creditcardNumber.ToCharArray();
				switch (r[0])
				{
				case '3':
				case '4':
				case '5':
				case '6':
					int[] d = new int[creditcardNumber.Length];
					for (int i = 0; i < creditcardNumber.Length; i++)
					{
						// Positions 0, 2, 4 and so on from the left are doubled. A product over 9
						// has its digits added, so 7 × 2 = 14 becomes 1 + 4 = 5.
						if (i % 2 == 0)
						{
							d[i] = (r[i]-'0') * 2;
							if (d[i] > 9)
							{
								d[i] = d[i] / 10 + d[i] % 10;
							}
						}
						else
						{                    
							d[i]= r[i]-'0';
						}
					}
					// Sum is the int[] extension from ExtensionMethods; the number passes when the
					// total is a multiple of 10.
					s = d.Sum();
					if (s % 10 == 0)
					{
						return true;
					}
					else
					{
						return false;
					}
				
				default:
					return false;
				}
			}

		public static bool CPF(string cpf)
		{
			if (string.IsNullOrEmpty(cpf)) return false;
			// Unlike CreditCard and CNPJ, '/' is not stripped here, so input containing it fails
			// the numeric test.
			cpf = cpf.Replace("-", "").Replace(".", "").Replace(",", "").Replace(" ", "").Replace("_", "");
			int sum;
			if (cpf.Length != 11 || !long.TryParse(cpf, out _))
			{
				return false;
			}
			char[] cpfCharArray = cpf.ToCharArray();
			int[] sumArray = new int[cpf.Length];
			int i = 0;
			int j = 10;
			// Weights run from 10 down to 2 over the first nine digits. Entries 9 and 10 of
			// sumArray are still 0, so the sum covers only those nine. Remainder 7 gives check
			// digit 4, and remainders 0 and 1 give 0.
			while (i < cpf.Length - 2)
			{
				sumArray[i] = (cpf[i] - '0') * j;
				i++;
				j--;
			}
			sum = sumArray.Sum();
			if (sum % 11 < 2)
			{
				cpfCharArray[9] = '0';
			}
			else
			{
				cpfCharArray[9] = (char)('0' + (11 - sum % 11));
			}
			
			i = 0;
			j = 11;
			// The second check digit weights the first ten input digits with 11 down to 2,
			// overwriting the first ten entries of sumArray; entry 10 stays 0.
			while (i < cpf.Length - 1)
			{
				sumArray[i] = (cpf[i] - '0') * j;
				i++;
				j--;
			}
			sum = sumArray.Sum();
			if (sum % 11 < 2)
			{
				cpfCharArray[10] = '0';
			}
			else
			{
				cpfCharArray[10] = (char)('0' + (11 - sum % 11));
			}
			// expected keeps the first nine input digits plus the two computed ones, so the
			// strings are equal only when both check digits in the input are right.
			string expected = new string(cpfCharArray);
			if (cpf == expected)
			{
				return true;
			}
			return false;
		}

		public static bool CNPJ(string cnpj)
		{
			if (string.IsNullOrEmpty(cnpj)) return false;
			cnpj = cnpj.Replace("-", "").Replace(".", "").Replace(",", "").Replace(" ", "").Replace("_", "").Replace("/", "");
			int sum;
			if (cnpj.Length != 14 || !long.TryParse(cnpj, out _))
			{
				return false;
			}
			char[] cnpjCharArray = cnpj.ToCharArray();
			int[] sumArray = new int[cnpj.Length];
			int i = 0;
			int j = 5;
			// Weights start at 5 and wrap to 9 when j would fall below 2, giving 5, 4, 3, 2, 9, 8,
			// 7, 6, 5, 4, 3, 2 across the first twelve digits.
			while (i < cnpj.Length - 2)
			{
				if (j < 2) j = 9;
				sumArray[i] = (cnpj[i] - '0') * j;
				i++;
				j--;
			}

			sum = sumArray.Sum();
			if (sum % 11 < 2)
			{
				cnpjCharArray[12] = '0';
			}
			else
			{
				cnpjCharArray[12] = (char)('0' + (11 - sum % 11));
			}
			
			i = 0;
			j = 6;
			// The second pass adds the thirteenth digit, with weights starting at 6: 6, 5, 4, 3,
			// 2, 9 and on down to 2.
			while (i < cnpj.Length - 1)
			{
				if (j < 2) j = 9;
				sumArray[i] = (cnpj[i] - '0') * j;
				i++;
				j--;
			}
			sum = sumArray.Sum();
			if (sum % 11 < 2)
			{
				cnpjCharArray[13] = '0';
			}
			else
			{
				cnpjCharArray[13] = (char)('0' + (11 - sum % 11));
			}
			
			string expected = new string(cnpjCharArray);
			if (cnpj == expected)
			{
				return true;
			}
			return false;
		}
	}
}
