using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The in-level HUD. The level's objective shows first; its continue button starts play and turns
/// the guards on. The HUD shows health, collected cash and the vault timer, and ends the level by
/// showing the level-end screen: a win, or a fail (Constants.isGameOver) once the player's health
/// or the time runs out.
/// </summary>
public class HudScript : MonoBehaviour {

	public GameObject objectivePanel;
	public Text objectiveText;
	public GameObject hudItems;
	public GameObject levelEndScreen;
	public Image healthBar;
	public Text cashText;
	public Text timerText;
	// Lets the death be seen before the fail screen shows.
	public float gameOverDelay = 2f;

	StickManSpawnManager spawner;
	float timeLeft;
	bool levelEnded;

	IEnumerator Start () {
		spawner = FindObjectOfType<StickManSpawnManager>();
		hudItems.SetActive(false);
		objectivePanel.SetActive(true);
		// The spawner loads the level in its own Start, so the objective is read a frame later.
		yield return null;
		objectiveText.text = spawner.missionstring;
	}

	// The objective's continue button.
	public void OnContinue () {
		objectivePanel.SetActive(false);
		hudItems.SetActive(true);
		Constants.BeginPressed = true;
		Constants.isContinuePressed = true;
		spawner.EnableEnemiesAndKids();
	}

	public void onCashPicked (int cash) {
		Constants.cashcollected += cash;
		cashText.text = Constants.cashcollected.ToString();
	}

	public void onHealthPicked (int amount) {
		HealthController player = GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_PLAYER).GetComponent<HealthController>();
		player.health = Mathf.Min(player.health + amount, player.TotalHealth);
		onPlayerHit(player.health, player.TotalHealth);
	}

	public void onTimePicked (int seconds) {
		timeLeft += seconds;
	}

	public void onPlayerHit (float health, float totalHealth) {
		healthBar.fillAmount = health / totalHealth;
		if (health <= 0f) {
			gameOver();
		}
	}

	// Counts the level's time down; the level fails when it runs out.
	public IEnumerator startTimer () {
		timeLeft = Constants.timeToCompleteLevel;
		while (timeLeft > 0f && !levelEnded) {
			timerText.text = string.Format("{0}:{1:00}", (int)timeLeft / 60, (int)timeLeft % 60);
			yield return new WaitForSeconds(1f);
			timeLeft -= 1f;
		}
		gameOver();
	}

	public void gameOver () {
		if (levelEnded) {
			return;
		}
		levelEnded = true;
		Constants.isGameOver = true;
		Invoke("ShowLevelEnd", gameOverDelay);
	}

	public void lvlComplete () {
		if (levelEnded) {
			return;
		}
		levelEnded = true;
		Constants.isGameOver = false;
		Constants.isLevelComplete = true;
		ShowLevelEnd();
	}

	void ShowLevelEnd () {
		levelEndScreen.SetActive(true);
	}
}
