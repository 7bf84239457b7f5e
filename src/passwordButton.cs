using UnityEngine;

public class passwordButton : MonoBehaviour {

    public TextMesh Password;
    string temppasswword;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Appends this button's object name to the entry, so each button is named after the digit it
    /// adds; input stops at four characters.
    /// </summary>
    void OnNumberPressed()
    {
        
        if (Password.text.Length < 4)
        {
            Password.text = Password.text + this.name;
        }

    }
}
