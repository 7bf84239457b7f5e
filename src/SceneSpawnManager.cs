/*
 * Kept across scene loads, this holds per-level spawn definitions and returns "LittleGirlEscape"
 * as the scene name whatever level number is passed.
 */
using UnityEngine;
[System.Serializable]
public class LevelInfo{
    public int levelNumber;
    public StickManSpawnDef LevelSpawner;
}

public class SceneSpawnManager : MonoBehaviour {
    public LevelInfo[] Levels;

    public string getSceneName(int levelNumber) {
		return SceneNames.LittleGirlEscape.ToString();
	}

	public enum SceneNames: int{
		LittleGirlEscape=1,
	};



	void Awake(){
		DontDestroyOnLoad (gameObject);
	}
}
