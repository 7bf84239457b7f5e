/*
 * Turns the player into a vampire and then alerts every AI bot. InVampre swaps the material
 * texture and shows the conversion effect and the optional VampireGagra object. Two seconds later,
 * alertAll sets the shared ActionTriggered flag and puts each bot into an alerted state.
 */
using UnityEngine;

public class ConvertToVampire : MonoBehaviour {
    public Texture VampireTecture;
    public Material playerMaterial;
    public GameObject ConversionParticleEffect;
    public GameObject VampireGagra;

    // Use this for initialization
    void Start () {

        // Constants.ActionTriggered is static, so it is cleared here and not carried over from an
        // earlier scene.
        Constants.ActionTriggered = false;

    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void InVampre()
    {
        // Assigning the texture changes the shared Material, so every renderer using
        // playerMaterial shows the new texture.
        playerMaterial.mainTexture = VampireTecture;
        ConversionParticleEffect.SetActive(true);
        if(VampireGagra!=null)
        {
            VampireGagra.SetActive(true);
        }
        Invoke("alertAll",2.0f);
    }   
    
    private void alertAll()
    {
        Constants.ActionTriggered = true;
        AIController[] bots = FindObjectsOfType<AIController>();
        foreach (AIController bot in bots)
        {
            bot.gameObject.GetComponent<Animator>().SetTrigger("GoToIdle");
            bot.runThreshold = 100f;
            bot.isAlert = true;
            bot.WaitForAttack = false;
        }

    }
}
