/*
 * Keeps the menu's top bar in step with the player's energy, XP level, cash and coins. While the
 * object is enabled, SetEnergyInTopBar is subscribed to EnergyManager.onEnergyUpdate, so energy
 * changes redraw the bar. Start registers the bar's tween with MainMenuManager if it has none,
 * fills every display once, and starts a loop that checks every second for
 * Constants.isInappPurchased and redraws energy when it is raised. Other screens call the public
 * update and set methods to refresh single values.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class TopBarScript : MonoBehaviour
{
    public static TopBarScript Instance;

    public Image _EnergyBar;
    public Image _LevelupBar;

    public Text _LevelupValue;
    public Text _PlayerCash;
    public Text _PlayerCoins;

    public AudioSource energyConsumedSound;

    private bool isEnableEnergyCheck = false;

    /// <summary>
    /// Subscribing in OnEnable and removing in OnDisable keeps the static event from calling into a
    /// disabled or destroyed bar.
    /// </summary>
    private void OnEnable()
    {
        EnergyManager.onEnergyUpdate += SetEnergyInTopBar;
    }

    private void OnDisable()
    {
        EnergyManager.onEnergyUpdate -= SetEnergyInTopBar;
    }

    void Start()
    {
        // Instance is the last TopBarScript whose Start ran.
        Instance = this;

        if (SingeltonBase<MainMenuManager>.Instance.TopBar == null)
            SingeltonBase<MainMenuManager>.Instance.TopBar = GetComponent<AnimateTweenUsingPositionArray>();

        UpdatePlayerCashInTopBar();
        UpdatePlayerCoinsInTopBar();
        UpdateLevelUpInTopBar();
        SetEnergyInTopBar(EnergyManager.EnergyPercentage);

        if (!isEnableEnergyCheck)
        {
            StartCoroutine(energyCheck());
        }
    }

    void Update()
    {
    }

    IEnumerator energyCheck()
    {
        isEnableEnergyCheck = true;
        yield return new WaitForSeconds(1f);

        // Checks once a second for as long as the object lives; Unity stops the loop when the
        // GameObject is deactivated or destroyed. The flag is cleared as soon as it is seen, so
        // each purchase causes one redraw.
        while (true)
        {
            if (Constants.isInappPurchased ==true)
            {
                Debug.Log("Call to refill bar: " + EnergyManager.EnergyPercentage);
                Constants.isInappPurchased = false;
                SetEnergyInTopBar(EnergyManager.EnergyPercentage);
            }
            yield return new WaitForSeconds(1f);
        }
    }

    public void UpdatePlayerCoinsInTopBar()
    {
        _PlayerCoins.text = "" + Constants.getPlayerCoins();
    }

    public void UpdatePlayerCashInTopBar()
    {
        _PlayerCash.text = "" + Constants.getPlayerCash();
    }

    public void UpdateLevelUpInTopBar()
    {
        int minXP = 1, maxXP = 1;
        _LevelupValue.text = PreferenceManager.getXP_LEVEL(ref minXP, ref maxXP).ToString();

        // The float cast keeps the fraction: minXP 150 out of maxXP 300 fills 0.5, where integer
        // division would give 0.
        _LevelupBar.fillAmount = (float)minXP / maxXP;
    }

    public void ReduceEnergyInTopBar() //called when player quit before winning a mission
    {
        // Spends energy and sets the fill directly instead of waiting for onEnergyUpdate.
        EnergyManager.UseEnergy();
        Methods.playSound(energyConsumedSound);
        _EnergyBar.fillAmount = EnergyManager.EnergyPercentage;
    }

    public void setEnergyBar()
    {
        SetEnergyInTopBar(EnergyManager.EnergyPercentage);
    }

    public void SetEnergyInTopBar(float EnergyValue) //called to set a value forcibly
    {
        _EnergyBar.fillAmount = EnergyValue;
    }

    public void OnEnergyPressed()
    {
        SingeltonBase<MainMenuManager>.Instance.OnEnergyPressed();
    }

    public void OnAddCoinsButtonPressed()
    {
        SingeltonBase<MainMenuManager>.Instance.OnAdCoinsPressed();
    }
}
