using UnityEngine;
using Xunit;

// Job 5: energy.
public class EnergyTests : Play
{
    [Fact]
    public void SpendingEnergyEmptiesItAndTellsListeners()
    {
        float reported = -1f;
        System.Action<float> listener = v => reported = v;
        EnergyManager.onEnergyUpdate += listener;
        int plays = 0;
        while (EnergyManager.HasEnoughEnergyToPlay() && plays < 100)
        {
            EnergyManager.UseEnergy();
            plays++;
        }
        EnergyManager.onEnergyUpdate -= listener;
        Assert.True(plays > 1 && plays < 100);
        Assert.Equal(0f, reported);
        Assert.Equal(0f, EnergyManager.EnergyPercentage);
        EnergyManager.UseEnergy();
        Assert.False(EnergyManager.HasEnoughEnergyToPlay());

        // Saved: a new run of the game finds the energy spent.
        EngineHost.Reset();
        Assert.False(EnergyManager.HasEnoughEnergyToPlay());
    }
}
