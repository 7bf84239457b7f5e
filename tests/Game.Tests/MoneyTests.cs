using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Job 6: coins and cash.
public class MoneyTests : Play
{
    [Fact]
    public void CoinAndCashBarsShowTheSavedAmounts()
    {
        PreferenceManager.setPlayerCoins(120);
        Constants.incrementPlayerCoins(5);
        PreferenceManager.setPlayerCash(40);
        GameObject bars = new GameObject("Bars");
        bars.SetActive(false);
        cashbar coins = bars.AddComponent<cashbar>();
        coins.valueText = bars.AddComponent<Text>();
        GameObject cashObject = new GameObject("Cash");
        cashObject.SetActive(false);
        medalsBar cash = cashObject.AddComponent<medalsBar>();
        cash.valueText = cashObject.AddComponent<Text>();
        bars.SetActive(true);
        cashObject.SetActive(true);
        Assert.Equal("125", coins.valueText.text);
        Assert.Equal("40", cash.valueText.text);
    }
}
