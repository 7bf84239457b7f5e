/*
 * Saves coin and cash amounts, starts at the menu, and checks that both the top bar and the store
 * show them.
 */
using Xunit;

// Coins and cash, through the start's "Menu" scene.
public class MoneyTests : Play
{
    [Fact]
    public void TheTopBarAndTheShopShowTheSavedCoinsAndCash()
    {
        PreferenceManager.setPlayerCoins(120);
        PreferenceManager.setPlayerCash(40);
        PreferenceManager.setLevelNumber(5);
        StartGame();
        Assert.Contains("Coins: 120", Screen());
        Assert.Contains("Cash: 40", Screen());
        // Open lets each panel slide in before the next click.
        Open("Play");
        Open("Episode1");
        Open("StoreButton");
        Assert.Contains("StoreCoins: 120", Screen());
        Assert.Contains("StoreCash: 40", Screen());
    }
}
