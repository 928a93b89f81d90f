/*
 * Holds string helpers. Replace swaps one character for another, and GetMemberName reads a
 * member's name from a lambda. The nested Convert class repeats the ASCII-only case changes of the
 * ExtensionMethods string helpers and copies a string into a char array.
 */
using UnityEngine;

using System;
using System.Linq.Expressions;

namespace PowerEngine {
	public class Text
	{
		public static string Replace(string text, char from, char to)
		{
			return text.Replace(from, to);
		}

		public static string GetMemberName<T>(Expression<Func<T>> memberExpression)
		{
			// The lambda body must be a plain field or property access such as () =>
			// player.health, which yields "health". Any other body, such as () => 5, makes this
			// cast throw InvalidCastException.
			var expressionBody = (MemberExpression)memberExpression.Body;
			return expressionBody.Member.Name;
		}

		
	/// <summary>
	/// Static forms of the ExtensionMethods case helpers, called as
	/// Text.Convert.UpperToLowerCase(s) rather than s.UpperToLowerCase().
	/// </summary>
	public static class Convert
	{


			public static string UpperToLowerCase(string text)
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

			public static string LowerToUpperCase(string text)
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


			public static char[] StringTocharArray(string text)
			{
				// Gives the same result as string.ToCharArray; empty text gives an empty array.
				char[] chars = new char[text.Length];
				for (int i = 0; i < text.Length; i++)
				{
					chars[i] = text[i];
				}
				return chars;
			}
		}
	}
}
