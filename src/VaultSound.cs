/*
 * Plays the vault sound and spawns a hammer particle effect at this object. Start loads the effect
 * prefab from Resources, so play_valut_sound works only after Start has run and the prefab was
 * found.
 */
using UnityEngine;

public class VaultSound : MonoBehaviour {

    GameObject Effect;
    // Use this for initialization
    void Start () {
        Effect = (GameObject)Resources.Load("particleEffects/HammerEffect", typeof(GameObject));
    }
	
	// Update is called once per frame
	void Update () {
        
    }

    public void play_valut_sound()
    {
        // The sound comes from whichever object has the VaultSound tag, not from this object, and
        // each call creates a new effect instance.
        GameObject.FindGameObjectWithTag("VaultSound").GetComponent<AudioSource>().Play();
        GameObject valuteffect = Instantiate(Effect);
        valuteffect.transform.position = transform.position;
    }
}
