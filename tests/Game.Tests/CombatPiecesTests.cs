/*
 * Each test resets Constants' static combat flags, plays a level for 1.5 seconds, then moves the
 * player or clicks a named control. It then reads health, alert state and NavMeshAgent
 * destinations of spawned clones found by name. The player is reached through its tag on every
 * use, and Put moves it by setting that object's transform.
 */
using UnityEngine;
using Xunit;

// Enemies, combat and hazards on the pieces of start/CombatPieces.cs: the prisoner who calls the guard,
// the monster room and the gas cylinder, the helicopter's gun, the factory's burning barrels.
public class CombatPiecesTests : Play
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this reset runs before every test and the
    /// attack and sneak flags left by an earlier test do not carry over.
    /// </summary>
    public CombatPiecesTests()
    {
        Constants.reset();
        Constants.is_attacking = Constants.isAttackStart = false;
        Constants.sneakMode = 0;
    }

    static void PlayLevel(int level)
    {
        StartLevel(level);
        EngineHost.RunSeconds(1.5f);
    }

    static GameObject Find(string name) { return GameObject.Find(name); }
    static HealthController PlayerHealth { get { return GameObject.FindWithTag(Constants.TANK3D_TAG_PLAYER).GetComponent<HealthController>(); } }
    static void Put(float x, float z) { PlayerHealth.transform.position = new Vector3(x, 0f, z); }

    [Fact]
    public void AHitPrisonerCallsTheGuardHeNamesToHisCell()
    {
        PlayLevel(Constants.gunTutorial);
        Put(8f, 12.8f);
        Click("Attack");
        EngineHost.RunSeconds(0.2f);
        // One attack leaves the prisoner at 50 health. Only the guard he calls is alerted and sent
        // to (6, 0, 12); the villager stays calm.
        Assert.Equal(50f, Find("Prisoner(Clone)").GetComponent<HealthController>().health);
        AIController guard = Find("Guard(Clone)").GetComponent<AIController>();
        Assert.True(guard.isAlert);
        Assert.Equal(new Vector3(6f, 0f, 12f), guard.GetComponent<NavMeshAgent>().destination);
        Assert.False(Find("Villager(Clone)").GetComponent<AIController>().isAlert);
    }

    [Fact]
    public void TheGasDownsEveryGuardAndTheCryptWakesItsMonsters()
    {
        PlayLevel(Constants.flameThrowerLevel);
        Click("GasCylinder");
        Assert.Contains("GasTimer: 10", Screen());
        Assert.DoesNotContain("GasCylinder", Screen());
        // 11.5 seconds outlasts the 10-second timer shown on the click. By then the gunman and the
        // skeleton are dead and the timer is gone.
        EngineHost.RunSeconds(11.5f);
        Assert.True(Find("Gunman(Clone)").GetComponent<HealthController>().isEnemyDead);
        Assert.True(Find("Skeleton(Clone)").GetComponent<HealthController>().isEnemyDead);
        Assert.Null(Find("GasTimer"));

        Put(-8f, 14f);
        // Half a second after the player reaches the crypt at (-8, 14), Vampire1 is still absent;
        // one second later all six monsters are there.
        EngineHost.RunSeconds(0.5f);
        Assert.Null(Find("Vampire1"));
        EngineHost.RunSeconds(1f);
        foreach (string monster in new[] { "Skeleton1", "Skeleton2", "Zombie1", "Zombie2", "Vampire1", "Vampire2" }) Assert.NotNull(Find(monster));
        Assert.True(Find("Zombie1").GetComponent<AIController>().enemyVocal.source.isPlaying);
    }

    [Fact]
    public void ThePoliceHelicopterFollowsAndFiresOnceThePlayerIsInRange()
    {
        PlayLevel(Constants.playerFireLevel);
        Transform heli = Find("PoliceHelicopter").transform;
        Assert.True(heli.position.z < 44f);
        Assert.Equal(100f, PlayerHealth.health);
        Put(8f, 34f);
        // 4.1 seconds within range at (8, 34) costs the player exactly 3 health.
        EngineHost.RunSeconds(4.1f);
        Assert.Equal(97f, PlayerHealth.health);
        // Leaving the scene takes the gun off the helicopters' shared event.
        EngineHost.LoadScene("Menu");
    }

    [Fact]
    public void TheFactorysBurningBarrelsStandAtTheirMarksAndBurn()
    {
        PlayLevel(9);
        Assert.Equal(new Vector3(3.2f, 0f, 32f), Find("BurningCrate(Clone)").transform.position);
        Put(-3.2f, 17f);
        EngineHost.RunSeconds(0.1f);
        Assert.Equal(90f, PlayerHealth.health);
    }
}
