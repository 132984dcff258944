/*
 * Stores each level's best time in PlayerPrefs under "<phaseName>-score" and reads tier limits
 * from Constants.LEVELS_TIME, where a lower time is better. A stored 0 means never played, because
 * PlayerPrefs.GetFloat returns 0 for a missing key. The unlock checks build keys as
 * "World01-Level02-score", so saved scores only count toward unlocks if phaseName has that form.
 */
using UnityEngine;

public class Util : MonoBehaviour 
{
	/// <summary>
	/// Keeps the lower time: with 25 stored, saving 22 stores 22, while saving 30 leaves 25.
	/// </summary>
	public static void saveLevelScore(string phaseName, float newScore)
	{
		float score = PlayerPrefs.GetFloat(phaseName + "-score");

		// set score if we did not play this phase yet
		if (score == 0.0)
		{
			score = newScore;
		}
		else
		{
			// set score if the new score is better than the old one
			score = Mathf.Min(score, newScore);
		}

		PlayerPrefs.SetFloat(phaseName + "-score", score);
		PlayerPrefs.Save();
	}

	public static float getLevelScore(string phaseName)
	{
		return PlayerPrefs.GetFloat(phaseName + "-score");
	}

	/// <summary>
	/// World and level are 1-based; any value outside 1 to MAX returns -1.
	/// </summary>
	public static int getGoldTime(int world, int level)
	{
		if (world <= Constants.MAX_WORLD && level <= Constants.MAX_LEVEL_PER_WORLD && world > 0 && level > 0)
		{
			return Constants.LEVELS_TIME[world-1, level-1,0];
		}

		return -1;
	}

	public static int getSilverTime(int world, int level)
	{
		if (world <= Constants.MAX_WORLD && level <= Constants.MAX_LEVEL_PER_WORLD && world > 0 && level > 0)
		{
			return Constants.LEVELS_TIME[world-1, level-1,1];
		}

		return -1;
	}

	public static int getBronzeTime(int world, int level)
	{
		if (world <= Constants.MAX_WORLD && level <= Constants.MAX_LEVEL_PER_WORLD && world > 0 && level > 0)
		{
			return Constants.LEVELS_TIME[world-1, level-1,2];
		}

		return -1;
	}

	/// <summary>
	/// Level 1 is always open. Otherwise the previous level needs a saved time within its bronze
	/// limit: for world 1 level 3, a "World01-Level02-score" of 38 passes against 40, but 41 fails.
	/// </summary>
	public static bool isLevelUnlock(int worldInt, int levelInt)
	{
		bool isUnlock = false;

		float lastLevelScore = PlayerPrefs.GetFloat(string.Format("World{0:D2}-Level{1:D2}-score", worldInt, levelInt - 1));

		if (levelInt == 1)
		{
			isUnlock = true;
		}
		else if (lastLevelScore > 0)
		{
			isUnlock = lastLevelScore <= Constants.LEVELS_TIME[worldInt-1, levelInt-2, 2];
		}

		return isUnlock;

	}

	/// <summary>
	/// World 1 is always open. A later world needs the previous world's last level at or under its
	/// bronze limit; index 9 is that last level.
	/// </summary>
	public static bool isGalaxyUnlock(int world)
	{
		bool isUnlock = false;

		if (world == 1)
		{
			isUnlock = true;
		}
		else
		{
			float lastLevelScore = PlayerPrefs.GetFloat(string.Format("World{0:D2}-Level{1:D2}-score", world - 1, Constants.MAX_LEVEL_PER_WORLD));

			if (lastLevelScore > 0)
			{
				isUnlock = lastLevelScore <= Constants.LEVELS_TIME[world-2, 9, 2];
			}
		}

		return isUnlock;
		
	}
}
