using System;
using UnityEngine;

/// <summary>
/// Energy to play levels: each play spends one. Spent energy comes back one unit every
/// SecondsPerEnergy of real time, up to MaxEnergy; both the count and the refill time are saved.
/// </summary>
public static class EnergyManager
{
    const int MaxEnergy = 5;
    const int SecondsPerEnergy = 600;

    public static event Action<float> onEnergyUpdate;

    static long Now
    {
        get { return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds; }
    }

    // The saved energy with what has refilled since it was saved.
    static int Energy
    {
        get
        {
            int energy = PlayerPrefs.GetInt("Energy", MaxEnergy);
            if (energy < MaxEnergy)
            {
                long since = long.Parse(PlayerPrefs.GetString("EnergyRefillStart", Now.ToString()));
                int refilled = (int)((Now - since) / SecondsPerEnergy);
                if (refilled > 0)
                {
                    energy = Mathf.Min(MaxEnergy, energy + refilled);
                    PlayerPrefs.SetInt("Energy", energy);
                    PlayerPrefs.SetString("EnergyRefillStart", (since + refilled * SecondsPerEnergy).ToString());
                }
            }
            return energy;
        }
    }

    public static float EnergyPercentage
    {
        get { return (float)Energy / MaxEnergy; }
    }

    public static bool HasEnoughEnergyToPlay()
    {
        return Energy > 0;
    }

    public static void UseEnergy()
    {
        int energy = Energy;
        if (energy <= 0)
        {
            return;
        }
        if (energy == MaxEnergy)
        {
            PlayerPrefs.SetString("EnergyRefillStart", Now.ToString());
        }
        PlayerPrefs.SetInt("Energy", energy - 1);
        if (onEnergyUpdate != null)
        {
            onEnergyUpdate(EnergyPercentage);
        }
    }
}
