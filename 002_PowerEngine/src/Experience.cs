/*
 * Tracks one shared, static experience level. Level calls LevelUp once experience reaches
 * nextLevel. LevelUp raises level (capped at maxLevel), grows the threshold by half in integer
 * steps (100, 150, 225, 337), and caps experience at the new threshold.
 */
using UnityEngine;

namespace PowerEngine
{
	/// <summary>
	/// Base experience.
	/// </summary>
	public class Experience
	{
		static int
			experience = 0,
			nextLevel = 100,

			level = 0,
			maxLevel = 99;

		public static void Level()
		{
			if(experience >= nextLevel)
			{
				LevelUp(experience);
			}

		}
		
		public static void LevelUp(int exp)
		{
			level++;
			nextLevel += nextLevel/2;
			
			if (level > maxLevel)
			{
				level = maxLevel;
			}
			if(experience > nextLevel)
			{
				experience = nextLevel;
			}
		}
	}
}
