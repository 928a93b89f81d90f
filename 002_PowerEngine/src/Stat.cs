/*
 * Derives starting stat values. HP, MP and Stamina each return max, or 0 when max is negative, and
 * Strength always returns 1.
 */
namespace PowerEngine
{

	public class Stat
	{

		public static int HP(int max)
		{
			int value = max;
			if (value > max)
			{
				value = max;
			}
			if (value < 0)
			{
				value = 0;
			}
			return value;
		}

		public static int MP(int max)
		{
			int value = max;
			if (value > max)
			{
				value = max;
			}
			if (value < 0)
			{
				value = 0;
			}
			return value;
		}

		public static int Stamina(int max)
		{
			int value = max;
			if (value > max)
			{
				value = max;
			}
			if (value < 0)
			{
				value = 0;
			}
			return value;
		}

		public static int Strength()
		{
			
			return 1;
		}
	
	}
}
