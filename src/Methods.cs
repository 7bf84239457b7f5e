/*
 * Static helpers shared across the game: random numbers, ratio and geometric interpolation,
 * in-place shuffles, a global pause flag mirrored into Time.timeScale, sound and music playback
 * gated by settings, a cached player lookup, a counting text animation, character-subset
 * generation and level data loading from Resources. Pause state lives in isPausedVar and
 * GAME_TIMESCALE; within this class only pauseGame and resumeGame change them. _sync and
 * PauseRoutine let a coroutine wait until GAME_TIMESCALE is back to 1.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Collections;
using UnityEngine.Networking;
using UnityEngine.UI;
using System.Linq;

public class Methods {
    public static bool isPausedVar = false;
    public static float GAME_TIMESCALE = 1f;
    /// <summary>
    /// Checked by playSound in addition to the stored sound preference.
    /// </summary>
    public static bool isSoundEnabled = true;
    public static bool isMusicEnabled = true;
    /// <summary>
    /// Cache for getPlayer, filled on first use.
    /// </summary>
    static GameObject playerObj;
    public static int getRandomNumber(int pRange)
    {
        // Unity's int Range excludes the maximum, so the result is 0 to pRange-1.
        return UnityEngine.Random.Range(0, pRange);
    }
   
    public static int getRandomNumber(int pMin,int pMax)
    {
        // The result is pMin to pMax-1; for example, (5, 10) gives 5 to 9.
        return pMin + UnityEngine.Random.Range(0, pMax - pMin);
    }

    public static float getPercentage(float min,float max,float current)
    {
        // Not clamped, so (10, 20, 15) gives 0.5 and (10, 20, 25) gives 1.5. When max equals min,
        // float division gives infinity or NaN.
        return (current - min) / (max - min);
    }
    /// <summary>
    /// Gets the value between minmum and maximum for the current step.
    /// </summary>
    /// <param name="min">Minimum value.</param>
    /// <param name="max">Max value.</param>
    /// <param name="step">No of steps between 0 and 1.</param>
    /// 
    /// <param name="current">Value of the current step between 0 and step.</param>

    public static float getIncrementValue(float min,float max,float current,float step)
    {
        // Geometric steps from min to max. With min 1, max 16 and step 4, the ratio is 16 and each
        // step multiplies by 2, so current 2 gives 4 and current 4 gives 16. min must be nonzero.
        float ratio = max / min;
        float stepVal = Mathf.Pow (ratio, 1f/step);
        return (min * Mathf.Pow (stepVal, current));
    }

    public static void Shuffle(List<GameObject> list)
    {
        System.Random rng = new System.Random();
        // Fisher–Yates shuffle: m walks down from Count-1 to 1, swapping each slot with a random
        // index from 0 to m, so lists of 0 or 1 items are left as they are.
        int m = list.Count;
        while (m > 1)
        {
            m--;
            int k = rng.Next(m + 1);
            var value = list[k];
            list[k] = list[m];
            list[m] = value;
        }
    }

    public static void Shuffle(int[] list)
    {
        System.Random rng = new System.Random();
        // Same in-place Fisher–Yates shuffle as the list overload.
        int m = list.Length;
        while (m > 1)
        {
            m--;
            int k = rng.Next(m + 1);
            var value = list[k];
            list[k] = list[m];
            list[m] = value;
        }
    }

    public static void Shuffle(GameObject[] list)
    {
        System.Random rng = new System.Random();
        // Same in-place Fisher–Yates shuffle as the list overload.
        int m = list.Length;
        while (m > 1)
        {
            m--;
            int k = rng.Next(m + 1);
            var value = list[k];
            list[k] = list[m];
            list[m] = value;
        }
    }
    /// <summary>
    /// Returns null when the game is not slowed or paused, or when the object is inactive, since
    /// StartCoroutine needs an active object. Otherwise it starts PauseRoutine on the given
    /// behaviour.
    /// </summary>
    public static Coroutine _sync(MonoBehaviour onBehaviour)
    {
        if (GAME_TIMESCALE == 1f)
            return null;
        if (onBehaviour.gameObject.activeSelf == false)
        {
            return null; }
        return onBehaviour.StartCoroutine(PauseRoutine());
    }

	public static IEnumerator PauseRoutine()
	{
		// Polls at fixed-update steps until the scale returns to 1, then waits for the end of the
		// frame.
		while (GAME_TIMESCALE != 1f) 
		{
			yield return new WaitForFixedUpdate();
		}
		yield return new WaitForEndOfFrame();
	}
    public static bool isPaused()
    {
        return isPausedVar;
    }

    /// <summary>
    /// pauses the game
    /// </summary>
    public static bool pauseGame()
    {
        // Calling this again while paused changes nothing; the result is true after any call.
        if (isPausedVar == false)
        {
            isPausedVar = true;
            GAME_TIMESCALE = 0f;
            UnityEngine.Time.timeScale = GAME_TIMESCALE;
        }
        return isPausedVar;
    }

    public static bool resumeGame()
    {
        // Time.timeScale is touched only if this class recorded a pause; the result is false after
        // any call.
        if (isPausedVar)
        {
            isPausedVar = false;
            GAME_TIMESCALE = 1f;
            UnityEngine.Time.timeScale = GAME_TIMESCALE;
        }
        return isPausedVar;
    }

    public static float getAngle(Vector2 destVect, Vector2 startVect)
    {

        float difX = destVect.x - startVect.x;
        float difY = destVect.y - startVect.y;
        // Returns radians in the range -π to π; from (0,0) to (1,1) it gives π/4.
        return Mathf.Atan2(difY, difX);
    }

    public static float Sign(float number)
    {
        // Returns 0 for 0, unlike Mathf.Sign, which returns 1 there.
        return number < 0 ? -1 : (number > 0 ? 1 : 0);
    }

    public static void UpdateText(Text txt,string txtStr)
    {
        txt.text=txtStr;
    }

    /// <summary>
    /// plays sound if sound is enabled
    /// </summary>
    public static void playSound(AudioSource sound)
    {
        // The stored preference and isSoundEnabled must both allow sound. A clip that is already
        // playing is not restarted.
        if (!PreferenceManager.getSoundStatus())
        {
            return;
        }

        if (sound == null)
        {
            return;
        }

        if (isSoundEnabled == true && !sound.isPlaying)
        {
            sound.Play ();
		}
    }

    /// <summary>
    /// stops the playing sound
    /// </summary>
    public static void stopSound(AudioSource sound)
    {
        if (sound == null)
        {
            return;
        }
        sound.Stop();
    }

    /// <summary>
    /// plays music if music is enabled
    /// </summary>
    public static void playMusic(AudioSource sound)
    {
        if (sound == null)
        {
            return;
        }

        // Unlike playSound, this ignores the preference and restarts a clip that is already
        // playing.
        if (isMusicEnabled)
			{
				sound.Play();
		}
    }

    /// <summary>
    /// stops the playing music
    /// </summary>
    public static void stopMusic(AudioSource sound)
    {
        if (sound == null)
        {
            return;
        }
        sound.Stop();
    }


    public static GameObject getPlayer()
    {
        // Unity's null check also treats a destroyed object as null, so the player is looked up
        // again after the old one is gone. The lookup needs an object tagged Player.
        if (playerObj == null)
        {
            playerObj = GameObject.FindGameObjectWithTag("Player").gameObject;
        }
        return playerObj;
    }
	public static void AnimateText(MonoBehaviour mono,TextMesh txt,int from,int to,float time)
	{
		mono.StartCoroutine (animateTextCoroutine (txt, from, to, time));
	}
	/// <summary>
	/// Counts the label from from to to over roughly time seconds, scaled by Time.deltaTime. From 0
	/// to 100 in 0.2 s the speed is 500 per second, about 8 per frame at 60 fps. The label is
	/// written after each frame wait, then set exactly to to at the end. Equal ends give speed 0
	/// and go straight to the final write.
	/// </summary>
	private static IEnumerator animateTextCoroutine(TextMesh txt,float from,float to,float time)
	{
		float speed =(to-from)/time;

		if (speed > 0)
		{
			while (from < to) {
				from += speed * Time.deltaTime;
				yield return null;
				txt.text = ((int)from).ToString ();
			}
		} 
		else 
		{
            while (from > to)
            {
                from += speed * Time.deltaTime;
                yield return null;
                txt.text = ((int)from).ToString();
            }
		}
		txt.text = ((int)to).ToString();
	}
    /// <summary>
    /// Builds every non-empty subsequence that keeps character order, 2^n - 1 in all. "abc" gives
    /// a, ab, b, ac, abc, bc and c, then sorting by length gives [a, b, c, ac, bc, ab, abc]. An
    /// empty string fails at the final index, text[-1].
    /// </summary>
    public static List<string> generateSubset(string text)
    {
        System.Collections.Generic.List<string> final = new System.Collections.Generic.List<string>();
        for (int i = 1; i < text.Length; i++)
        {
            final.Add(text[i - 1] + "");
            System.Collections.Generic.List<string> temp = new System.Collections.Generic.List<string>();
            for (int j = 0; j < final.Count; j++)
            {
                temp.Add(final[j] + text[i]);
            }
            final.AddRange(temp);
        }
        final.Add(text[text.Length - 1] + "");
        final = Methods.SelectionSort(final);
        return final;
    }
    /// <summary>
    /// Sorts in place by string length and returns the same list. The swaps do not keep the order
    /// of equal-length strings.
    /// </summary>
    public static List<string> SelectionSort(System.Collections.Generic.List<string> array)
    {
        for (int i = 0; i < array.Count - 1; i++)
        {
            int min = i;
            for (int j = i + 1; j < array.Count; j++)
            {
                if (array[j].Length < array[min].Length)
                    min = j;
            }
            string temp = array[i];
            array[i] = array[min];
            array[min] = temp;
        }
        return array;
    }

    public static int calculateSum (int[] arr)
    {
        // Uses the default unchecked arithmetic, so a sum past int.MaxValue wraps around.
        int sum = 0;
        for (int i = 0; i < arr.Length; i++)
            sum += arr[i];
        return sum;
    }
    public static LevelData loadAndGetLevelData(int epi,int lvl)
    {
        // e.g. (1, 2) loads "GWLevelFiles/EP1LVL2" from a Resources folder. Returns null if nothing
        // of type LevelData loads.
        return Resources.Load("GWLevelFiles/" + "EP" + epi + "LVL" + lvl) as LevelData;
    }
}
