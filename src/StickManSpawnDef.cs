using UnityEngine;

/// <summary>
/// One level's layout and rules, on a Resources prefab that StickManSpawnManager loads: where the
/// player, enemies, pickups and hazards go, the level's camera, music, objective and time.
/// </summary>
public class StickManSpawnDef : MonoBehaviour {

	public int InitialCamType;
	public bool isSnowFall, isInSnow;
	public Constants.CAMERA_ANGLE CameraAngle;
	public bool isEscapeLevel;
	public RewardType RewardType;
	public bool randomBGSound;
	public int BGMusicID;
	public Texture playerStartTexture;
	public string levelDescription = "";
	public float levelDuration;
	public int LevelPoint = 10;
	// Empty keeps each enemy prefab's own target.
	public string Target_Tag = "";
	public bool LevelFailOnPlayerDetection;
	public int selectLiftFloor, currentFloor;
	public bool allowLiftInThisLevel;
	public int finalDestRoomNo;
	public string password = "";
	public bool GuardKeyLevel, ElectricFenceLevel;
	public float freezeRange, magicRange;

	public Transform playerPosition, EscapeCheckPint;
	public Transform HammerPos, WrenchPos, Bat, KnifePos, GameCompleteObject, Key, Cash, firstAid, foodItem, gun, Lever, TelePort, CardPosition;
	public Transform ComputerRoomPos, GasCylinder, SecondCameraPos, TimeBomb, DiamondPosition;
	public Transform friendPosition, wifePosition;
	public GameObject TutorialColliderObj;

	public Transform[] WrongKey = new Transform[0];
	public Transform[] CameraPositions = new Transform[0];
	public Transform[] SniperPositions = new Transform[0];
	public Transform[] SearchLightPositions = new Transform[0];
	public Transform[] FencePositions = new Transform[0];
	public Transform[] SpiderWebPositions = new Transform[0];
	public Transform[] LaserPositions = new Transform[0];
	public Transform[] InvisibleLaserPositions = new Transform[0];
	public TextMesh[] TextOnWall = new TextMesh[0];
	public GameObject[] FireStuff = new GameObject[0];
	public int[] Floors = new int[0];
	public LightsSpawner[] Lights = new LightsSpawner[0];
	public CivilianData[] civilians = new CivilianData[0];
	public HintDesc[] PopUpDes = new HintDesc[0];
	public LevelPositionData[] positions = new LevelPositionData[0];
	public HurdleData[] hurdle_positions = new HurdleData[0];
}

/// <summary>
/// What the escape checkpoint asks for: the player escaping through it, or an escorted civilian
/// reaching it (civillanCinematics ends such a level).
/// </summary>
public enum RewardType { ESCAPE, ESCORT }

/// <summary>
/// A level's hazard marker: prefabID picks the hazard, the rest set it up (fire, spikes, spiked
/// ball, dragon head, moving or dropping tiles).
/// </summary>
public class HurdleData : MonoBehaviour {
	public int prefabID;
	public float fire_emmission_rate, Damage_cost;
	public float Twean_value_up, Twean_value_down, spike_up_time, spike_down_time;
	public float spikes_ball_angle, spikes_ball_speed;
	public bool is_around_x_axis;
	public float flame_in_time, flame_out_time, flame_range;
	public float Tile_movement, floating_speed;
	public bool is_floating_tile, is_misc;
	public float tile_drop_time, tile_destroy_time;
}
