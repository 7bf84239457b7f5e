/*
 * Runs a password entry panel. OnBackPressed trims the last typed character, and CheckPassword
 * compares the text with Constants.Password, ignoring case. A match shows the correct text and
 * turns off the computer room's box collider and every LaserFence-tagged object. It then slides
 * the panel away after one second and reports the level complete after two. A miss shows the wrong
 * text for half a second, then pauses the game again.
 */
using UnityEngine;

public class passwordpanel : MonoBehaviour
{
    public TextMesh Password;
    public TextMesh Correct;
    public TextMesh Wrong;
    public HintsSerialActivation currentHint;

    AudioSource WrongPassword, CorrectPassword;

    public HudScript_old hud;

    // Use this for initialization
    void Start()
    {
        WrongPassword = GameObject.FindGameObjectWithTag("WrongPassword").GetComponent<AudioSource>();

        CorrectPassword = GameObject.FindGameObjectWithTag("CorrectPassword").GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void PauseGame()
    {
        Methods.pauseGame();
    }

    void ResumeGame()
    {
        Methods.resumeGame();
    }

    void OnBackPressed()
    {
        // Guarding on a non-empty text keeps Substring from being given a length of -1.
        if (Password.text.Length > 0)
        {
            Password.text = Password.text.Substring(0, Password.text.Length - 1);
        }
    }

    void CheckPassword()
    {
        // Passing true ignores case, so "abcd" and "ABCD" compare as equal.
        if (string.Compare(Password.text, Constants.Password, true) == 0)
        {
            Correct.gameObject.SetActive(true);

            CorrectPassword.Play();
            Invoke("DisablePanel", 1f);
            GameObject.FindGameObjectWithTag("ComputerRoom").GetComponent<BoxCollider>().enabled = false;

            GameObject[] fences = GameObject.FindGameObjectsWithTag("LaserFence");

            foreach (GameObject fence in fences)
            {
                fence.SetActive(false);
            }

            ResumeGame();
            Invoke("LevelComplete", 2f);
        }
        else
        {
            Wrong.gameObject.SetActive(true);
            WrongPassword.Play();
            ResumeGame();


            Invoke("DisableTexts", 0.5f);

        }
    }

    void LevelComplete()
    {
        hud.lvlComplete(true);
    }

    void DisableTexts()
    {
        Wrong.gameObject.SetActive(false);

        PauseGame();
    }

    void DisablePanel()
    {
        gameObject.GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(1, false, 0);
        Correct.gameObject.SetActive(false);
        ResumeGame();
        // The hint sequence advances only after a correct password.
        currentHint.currentHintnumber++;
    }

    void BackFromPanel()
    {

        ResumeGame();

        gameObject.GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(1, false, 0);

        // Leaving the panel clears any typed characters.
        Password.text = string.Empty;

    }




}
