/*
 * Keeps one password in static memory as numeric arrays and checks later input against it. Encrypt
 * turns each character into two numPassword entries and one verifier entry, and adds all of them
 * into verifierDigit. Decrypt repeats the same arithmetic on a candidate and fails on the first
 * mismatch or on a different total. Login forwards to Decrypt, so Encrypt must run first, and each
 * Encrypt call replaces the single stored password for the whole process. Password separately
 * uppercases the ASCII letters of a string passed by ref.
 */
using UnityEngine;


namespace PowerEngine {
	public class Database
	{
		// ENCRYPTED PASSWORD
		static int[] numPassword;
		/// <summary>
		/// One entry per password character, so Decrypt uses its length to reject a candidate of a
		/// different length before indexing.
		/// </summary>
		static int[] verifier;
		/// <summary>
		/// Running total of every numPassword and verifier entry that Encrypt writes; Decrypt
		/// rebuilds it and requires an exact match.
		/// </summary>
		static int verifierDigit;

		// TRUE ONLY FOR THE PASSWORD THAT ENCRYPT LAST TOOK
		public static bool Login(string password)
		{
			// Decrypt never reassigns its ref parameter, so the caller's string is left as it was.
			return Decrypt(ref password);
		}
		
		// SIMPLE PASSWORD ENCRYPTION
		public static void Encrypt(ref string password)
		{
			
			// Null or empty input returns before the static arrays are touched, so a password
			// stored by an earlier call stays in effect.
			if (string.IsNullOrEmpty(password)) return;
			// RANDOM NUMBERS TO ENCRYPT THE TEXT
			int random = 0;
			// index advances two slots per character, so it ends at 2 × length, the size of
			// numPassword.
			int index = 0;
			verifierDigit = 0;
			
			// THE PASSWORD, SAVED AS A CHARS ARRAY
			char[] passwordStr = password.ToCharArray();
			
			// THE ENCRYPTED PASSWORD, SAVED IN A NUMBERS ARRAY
			numPassword = new int[password.Length*2];
			// VERIFIER DIGIT
			verifier = new int[password.Length];

			for (int i = 0; i < password.Length; i++)
			{
				//A New Count table depending on the number of times the loop repeated
				if(i % 2 == 0) // (i = 0, i = 2, i = 4, i = 6, ...) EVEN NUMBERS
				{
					// Worked example for "ab": at i = 0 and index = 0, random = (1 + 4) × 2 + 32 =
					// 42. 'a' (97) then gives 139, the verifier is 13 × 2 + 97 = 123, and the
					// second slot is 97 × 2 + 21 + 0 = 215.
					random = ((i+1) + (index+4))*2 + 32;
					
					// Sum the random number with the password character
					numPassword[index] = passwordStr[i] + random;
					// The sum of the numbers on the array
					verifierDigit += numPassword[index];
					// increment the value of index in +1
					index++;
					
					// Sum a random number with the password character
					verifier[i] = 13*(i + 2) + passwordStr[i];
					// The sum of the verfier number on the array
					verifierDigit += verifier[i];
					
					numPassword[index] = (passwordStr[i] * 2) + ((random / 2) + (i * 2));
					verifierDigit += numPassword[index];
					// increment the value of index in +1
					index++;
					
				}
				else // (i = 1, i = 3, i = 5, i = 7, ...) ODD NUMBERS
				{
					// For "ab" at i = 1 and index = 2, random = 9 + 4 + 23 = 36. This gives 98 +
					// 36 = 134, a verifier of 666 / 4 + 98 × 2 = 166 + 196 = 362, and a second
					// slot of 98 × 3 + 18 − 2 = 310.
					random = ((i+2)*3) + (index + 2) + 23;             
					numPassword[index] = passwordStr[i] + random;
					verifierDigit += numPassword[index];
					index++;

					// 666 / (i + 3) is integer division, so at i = 1 the fraction is dropped and
					// the result is 166.
					verifier[i] = 666 / (i+3) + (passwordStr[i] * (i+1));
					verifierDigit += verifier[i];

					numPassword[index] = (passwordStr[i] * 3) + (random / 2) - (i * 2);
					verifierDigit += numPassword[index];
					index++;
					
				}
			}

		}
		
		
		// DECRYPT USER PASSWORD WITH UNIQUE STRING
		public static bool Decrypt(ref string password)
		{

			// CHECK FOR EXCPETIONS

			if (string.IsNullOrEmpty(password)) return false;
			// A null numPassword means Encrypt has stored nothing yet. The length test also keeps
			// numPassword[index] within its 2 × length slots.
			if (numPassword == null || verifier == null || verifier.Length != password.Length) return false;
			
			int random = 0;
			int index = 0;
			int verifierDigitComparison = 0;
			// THE PASSWORD, SAVED AS A CHARS ARRAY
			char[] passwordStr = password.ToCharArray();  

			for (int i = 0; i < password.Length; i++)
			{
				//A New Count table depending on the number of times the loop repeated
				if (i % 2 == 0) // (i = 0, i = 2, i = 4, i = 6, ...)
				{
					// This must mirror Encrypt's even branch exactly, including index as it stands
					// after earlier increments. A change to any formula has to be made in both
					// methods, or stored passwords stop matching.
					random = ((i+1) + (index+4))*2 + 32;
					
					// Check for equalities in the first position of an array
					if (numPassword[index] != passwordStr[i] + random)
					{
						return false;
					}
					verifierDigitComparison += numPassword[index];
					index++;
					// Check for equalities in all numbers of verifier array
					if (verifier[i] != 13*(i + 2) + passwordStr[i])
					{
						return false;
					}
					verifierDigitComparison += verifier[i];

					//Check for quialities in the second position of an array
					if (numPassword[index] != (passwordStr[i] * 2) + ((random / 2) + (i * 2)))
					{
						return false;
					}
					verifierDigitComparison += numPassword[index];
					index++;
					
				}
				else // ODD NUMBERS
				{
					random = ((i+2)*3) + (index + 2) + 23;
					
					if (numPassword[index] != passwordStr[i] + random)
					{
						return false;
					}
					verifierDigitComparison += numPassword[index];
					index++;
					
					if (verifier[i] != 666 / (i+3) + (passwordStr[i] * (i+1)))
					{
						return false;
					}
					verifierDigitComparison += verifier[i];
					
					if (numPassword[index] != (passwordStr[i] * 3) + (random / 2) - (i * 2))
					{
						return false;
					}
					verifierDigitComparison += numPassword[index];
					index++;
					
				}
			}
			// Reached only when every per-character check matched; the rebuilt total must also
			// equal the one Encrypt stored.
			if (verifierDigit != verifierDigitComparison)
			{
				return false;
			}

			return true;
		}
		
		// IF AN PASSWORD IS ALL MAYUS OR MINUS
		public static bool Password(ref string password)
		{
			// Returns false only for null or empty input. Otherwise the caller's string is
			// replaced by a copy in which a to z become A to Z, by subtracting 32 ('a' 97 → 'A'
			// 65). Every other character, including accented letters, is kept.
			if (string.IsNullOrEmpty(password)) return false;

			char[] passwordCharacters = password.ToCharArray();
			char[] newPasswordCharacters = new char[password.Length];

			for (int i = 0; i < password.Length; i++)
			{            
				if((passwordCharacters[i] >= 'A' && passwordCharacters[i] <= 'Z') || (passwordCharacters[i] >= 'a' && passwordCharacters[i] <= 'z'))
				{
					if (passwordCharacters[i] >= 'a') passwordCharacters[i] -= (char)32;
					newPasswordCharacters[i] = passwordCharacters[i];
				}
				else newPasswordCharacters[i] = passwordCharacters[i];
			}
			password = new string(newPasswordCharacters);
			return true;
		}
		
	}
}
