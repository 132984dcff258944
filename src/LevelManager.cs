/*
 * Keeps an in-memory unlock state for 2 worlds by 10 levels, all starting at 0 (locked). Nothing
 * here loads or saves it.
 */
using UnityEngine;

public class LevelManager  {
	
	private const int NUMBER_OF_WORLDS = 2;
	private const int LEVELS_PER_WORLD = 10;

	public const int UNLOCK_STATE_LOCKED = 0;
	public const int UNLOCK_STATE_UNLOCKED = 1;
	public const int UNLOCK_STATE_BRONZE = 2;
	public const int UNLOCK_STATE_SILVER = 3;
	public const int UNLOCK_STATE_GOLD = 4;
	
	
	private int[,] unlockState;

	
	// Use this for initialization
	public LevelManager () {
		unlockState = new int[NUMBER_OF_WORLDS, LEVELS_PER_WORLD];

		
	}

	public void SetUnlockState(int world, int level, int state) {
		unlockState[world,level] = state;
		
	}

	public int GetUnlockState(int world, int level) {
		return unlockState[world,level];

	}
	
	/// <summary>
	/// A world counts as cleared when no level is merely unlocked; locked levels and medal states
	/// do not block it.
	/// </summary>
	public bool IsWorldCleared(int world) {
		bool ret = true;
		
		for(int i = 0; i < LEVELS_PER_WORLD; i++) {
			if(unlockState[world,i] == UNLOCK_STATE_UNLOCKED)
				ret = false;
		}
		return ret;
	}
}
