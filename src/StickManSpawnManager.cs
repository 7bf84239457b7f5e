/*
 * Builds a playable level when the scene starts. It resets the shared Constants flags, loads a
 * StickManSpawnDef asset from Resources for the chosen mode and level, and turns that asset's
 * marker transforms and per-marker data into spawned, configured objects. Start picks one of two
 * coroutines, Survival or EscapeAndRiotLevels, and each assigns def before anything reads it; the
 * spawn methods then read def and instantiate prefab fields at each marker's position and
 * rotation. Results reach other code through static Constants fields and through the enemyObjects
 * and WifeObjects lists, which EnableEnemiesAndKids walks later to switch the spawned characters
 * on. Because that method pairs enemyObjects[i] with def.positions[i], enemies must stay in the
 * order they were spawned.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class StickManSpawnManager : MonoBehaviour {
	/// <summary>
	/// Instantiated at def.Cash only when the level data sets that marker.
	/// </summary>
	public GameObject CashPrefab;
	/// <summary>
	/// Defaults to 10, but escape and riot levels replace it with def.LevelPoint one fixed update
	/// after spawning.
	/// </summary>
	public int LevelPoint = 10;
	public SpriteRenderer topRenderer;
	/// <summary>
	/// Indexed by floor number, the same index used for Floors; the last floor listed in def.Floors
	/// decides which sprite topRenderer shows.
	/// </summary>
	public Sprite[] topImages;
	/// <summary>
	/// Prefabs picked by each light marker's LightNumber; spawned copies take only the marker's
	/// position.
	/// </summary>
	public GameObject[] Lights;
	public GameObject HolyEffect;
	public Texture civilianTexture;
	/// <summary>
	/// Indexed by a position entry's TextureId for enemies that change texture.
	/// </summary>
	public Texture[] EnemiesTexture;
	/// <summary>
	/// Gets the player's start texture and is also handed to texture-changing enemies.
	/// </summary>
	public Material playerMaterial;
	public GameObject CameraShift;
	public DayNightCycle dayNight;
	public AudioSource BGMusicAudioSrc;
	public AudioClip[] BGMusic;
	/// <summary>
	/// Indexed by the FireStuff_data.FireItemNumber on each fire marker.
	/// </summary>
	public GameObject[] FireStuff;
	/// <summary>
	/// Scene objects that are activated, not instantiated, by the indices in def.Floors.
	/// </summary>
	public GameObject[] Floors;
	public GameObject[] PeoplePrefabs;
	/// <summary>
	/// Indexed by each civilian marker's civID.
	/// </summary>
	public GameObject[] civilianPrefabs;
	/// <summary>
	/// Moved onto def.SecondCameraPos when the level gives one.
	/// </summary>
	public GameObject SecondCamera;
	public GameObject CCTVCamera, Sniper,SearchLight;
	public GameObject LaserFence,SpiderWeb, ElectricFence, InvisibleLaserFence,SimpleFence;
    /// <summary>
    /// Scene hint objects reused for each level. SetPositions moves the first def.PopUpDes.Length
    /// entries onto the level's hint markers and copies their text and tutorial settings, so this
    /// array needs at least that many entries.
    /// </summary>
    public HintDesc[] PopUpDes;

	IEnumerator  Survival()
	{
		// The survival layout is one fixed asset, whereas escape levels load an asset per level
		// number.
		def = (StickManSpawnDef)Resources.Load("LevelDetails/SurvivalLevel" , typeof(StickManSpawnDef));
		setCamAngle(def);
		// Started by name; Unity runs it up to its first yield right here, before SetPositions has
		// placed the player.
		StartCoroutine("SurvivalSpawning");
		SetPositions();

		GameObject player = GameObject.FindGameObjectWithTag (Constants.TAG_PLAYER_POSITION);

		// The player's NavMeshAgent is enabled again only after waiting one fixed update past the
		// move done in SetPositions.
		yield return new WaitForFixedUpdate();

		player.GetComponentInChildren<NavMeshAgent>().enabled = true;

	}
    public void EnableCinematic()
    {
       
    }
	/*************************spawns players and survival missions***********************/
	private void Start () {

		// Static Constants outlive the previous scene load, so per-run flags for keys, cards,
		// doors, timers and kill counts are cleared here before any level data is read.
		Constants.isBasketPic = false;

		Constants.isLevelComplete = false;
		Constants.isContinuePressed = false;
		Constants.AttackEnabled = true;

		Constants.GuardKeyLevel = false;
		Constants.KeyEquipped = false;
		Constants.NoOfKeys = 0;
		Constants.isTimerShown = false;
		Constants.enemieskilledinSession = 0;
		Constants.CardEquiped = false;
		Constants.firsttimedoorunlocked = false;
		Constants.shouldRotateCamera = false;
				
		isDevMode = Constants.is_Dev_mode;
		// Dev mode forces the inspector's selectedLevel and erases every saved PlayerPrefs key, so
		// saved progress is lost on each dev-mode start.
		if(isDevMode)
		{			
			Constants.Selected_Level = selectedLevel;
			PlayerPrefs.DeleteAll();
		}
		Constants.ColorChangedVariable = true;
		
		
		Constants.InDoorCollider = false;
		// Three file cuts are granted at each start of this component.
		Constants.FileCutRemains = 3;
		// StartCoroutine runs the chosen coroutine synchronously up to its first yield, so def is
		// already loaded when the camera type is read at the end of Start.
		if(Constants.SelectedGameMode == Constants.GAME_MODE.SURVIVAL) {
			
			StartCoroutine("Survival");
		}
		else {
			StartCoroutine("EscapeAndRiotLevels");
				}
		FindObjectOfType<Follow>().EnableCambyType(def.InitialCamType);
	}

	private void spawnBGMusic(){
		// Random.Range with integer bounds excludes the upper bound, so with 4 clips a random pick
		// is 0 to 3; otherwise def.BGMusicID must be a valid index into BGMusic.
		int id = 0;
		if(def.randomBGSound){
			id = Random.Range(0,BGMusic.Length);
		}
		else{
			id = def.BGMusicID;
		}
		BGMusicAudioSrc.clip = BGMusic[id];
		// The source is stopped before the new clip is handed to Methods.playMusic.
		BGMusicAudioSrc.Stop ();
		Methods.playMusic (BGMusicAudioSrc);
	}

	public void spawnDayNight(){
	}

	private void setCamAngle(StickManSpawnDef def){
		// Escape levels leave shouldRotateCamera false and every other level sets it true; only an
		// optional CameraSecondOption on PlayerCamera is told to reapply the angle.
		Constants.SelectedCamAngle = def.CameraAngle;
		Constants.shouldRotateCamera = !def.isEscapeLevel;
		if(PlayerCamera.GetComponent<CameraSecondOption>()){
			PlayerCamera.GetComponent<CameraSecondOption>().setCamAngle();
		}
	}

	public void SelectPlayerLiftFloor(){
		// Copies the level's lift setup to the player's PlayerLiftController, passing floor
		// numbers as strings, so floor 2 becomes "2". This is public and not called in this class,
		// so def must be loaded before it runs.
		GameObject player = GameObject.FindGameObjectWithTag (Constants.TAG_PLAYER_POSITION);
		player.GetComponentInChildren<PlayerLiftController>().floorSelected = def.selectLiftFloor.ToString();
		player.GetComponentInChildren<PlayerLiftController>().currentFloor = def.currentFloor.ToString();
		player.GetComponentInChildren<PlayerLiftController>().useLiftAllow = def.allowLiftInThisLevel;
	}

	public void SetPositions(){
		// Publishes the level's rules through Constants first, then configures hints, moves the
		// player and drops each optional pickup or prop whose marker the level data sets.
		Constants.finalroom = def.finalDestRoomNo;
		Constants.Password  = def.password;
		Constants.GuardKeyLevel = def.GuardKeyLevel;
		if(def.ElectricFenceLevel && ElectricFence != null){
			// Spawned at the prefab's own transform, not at a marker.
			Instantiate (ElectricFence);
		}
		if(def.PopUpDes != null){
			for (int i = 0; i < def.PopUpDes.Length; i++)
			{

                PopUpDes[i].GetComponent<HintDesc>().IsAcTive = true;
                PopUpDes[i].gameObject.transform.position = def.PopUpDes[i].gameObject.transform.position;
				PopUpDes[i].gameObject.transform.rotation = def.PopUpDes[i].gameObject.transform.rotation;
				PopUpDes[i].desc = def.PopUpDes[i].desc;
				PopUpDes[i].EnemyKillTutorial1 = def.PopUpDes[i].EnemyKillTutorial1;
				PopUpDes[i].JumpHint = def.PopUpDes[i].JumpHint; 
				PopUpDes[i].enemiesNeedtokilled = def.PopUpDes[i].enemiesNeedtokilled;
			}
		}
		// The object found with the player tag is moved onto the level's start marker, and the
		// freeze and magic ranges on its children come from the level data.
		GameObject player = GameObject.FindGameObjectWithTag (Constants.TAG_PLAYER_POSITION);
		player.transform.position = def.playerPosition.position;
		player.transform.rotation = def.playerPosition.rotation;
		player.GetComponentInChildren<NavMeshAgent>().enabled = true;
		player.GetComponentInChildren<Controller3DExample>().freezeDistance = def.freezeRange;
		player.GetComponentInChildren<AttackAnimationEventReciever>().magic_range = def.magicRange;

		GameObject tank3dPlayer = GameObject.FindGameObjectWithTag (Constants.TANK3D_TAG_PLAYER);



		// The enemy count is simply the number of enemy markers, so 12 markers give totalEnemies
		// 12.
		Constants.totalEnemies = def.positions.Length;
		// escapeCheckPoint is a scene object: on escape levels it is moved to the level's marker
		// and given the reward type, otherwise it is switched off.
		if(def.isEscapeLevel) {
			escapeCheckPoint.transform.position = def.EscapeCheckPint.position;
			escapeCheckPoint.transform.rotation = def.EscapeCheckPint.rotation;
			escapeCheckPoint.GetComponent<EnableEscapeCheckPointType>().CheckPointType = def.RewardType;
		}
		else {
			escapeCheckPoint.SetActive(false);
		}

		// A Transform field tests true only when it is set in the asset, so each optional item
		// below is spawned only if its marker exists.
		if(def.HammerPos)
		{
			GameObject hammer = Instantiate(Hammer) as GameObject;
			hammer.transform.position = def.HammerPos.position;
			hammer.transform.rotation = def.HammerPos.rotation;
		}

		if(def.WrenchPos)
		{
			GameObject wrench = Instantiate(Wrench) as GameObject;
			wrench.transform.position = def.WrenchPos.position;
			wrench.transform.rotation = def.WrenchPos.rotation;
		}

		if (def.Bat)
		{
			GameObject bat = Instantiate(Bat) as GameObject;
			bat.transform.position = def.Bat.position;
			bat.transform.rotation = def.Bat.rotation;
			// Bat and knife are lifted one unit above their marker, so a marker at y 0.5 gives a
			// weapon at y 1.5.
			bat.transform.position = new Vector3(bat.transform.position.x, bat.transform.position.y + 1,bat.transform.position.z );
		}

		if (def.KnifePos)
		{
			GameObject knife = Instantiate(Knife) as GameObject;
			knife.transform.position = def.KnifePos.position;
			knife.transform.rotation = def.KnifePos.rotation;
			knife.transform.position = new Vector3(knife.transform.position.x, knife.transform.position.y + 1,knife.transform.position.z );
		}

		if(def.GameCompleteObject)
		{
			GameObject gameComplteObject = Instantiate(GameComp) as GameObject;
			gameComplteObject.transform.position = def.GameCompleteObject.position;
			gameComplteObject.transform.rotation = def.GameCompleteObject.rotation;
		}
		
		if(def.Key)
		{
            GameObject keyObject = Instantiate(KeyPrefab) as GameObject;
			keyObject.transform.position = def.Key.position;
            keyObject.transform.rotation = def.Key.rotation;
			// On the level stored as playerFireLevel, the object found with the Key tag is kept in
			// Constants.key and hidden right after the key is spawned.
			if (Constants.playerFireLevel == Constants.Selected_Level) {
				Constants.key  = GameObject.FindGameObjectWithTag ("Key");
				Constants.key.SetActive(false);
			}
		}

		if(def.Cash)
		{
			GameObject cash = Instantiate(CashPrefab) as GameObject;
			cash.transform.position = def.Cash.position;
			cash.transform.rotation = def.Cash.rotation;
		}

		if(def.firstAid)
		{
			GameObject firstAid = Instantiate(firstAidPrefab) as GameObject;
			firstAid.transform.position = def.firstAid.position;
			firstAid.transform.rotation = def.firstAid.rotation;
		}

		if(def.foodItem)
		{
			GameObject foodItem = Instantiate(foodItemPrefab) as GameObject;
			foodItem.transform.position = def.foodItem.position;
			foodItem.transform.rotation = def.foodItem.rotation;
		}
		// The gun also requires GunPrefab to be assigned, unlike most items here.
		if(def.gun && GunPrefab != null){
			GameObject gun = Instantiate(GunPrefab) as GameObject;
			gun.transform.position = def.gun.position;
			gun.transform.rotation = def.gun.rotation;
		}

		if(def.WrongKey != null)
		{
			// One wrong-key copy is spawned per listed marker; an empty list spawns none.
			foreach(Transform KeyTransform in def.WrongKey)
			{
				GameObject wrongKey = Instantiate(WrongKeyPrefab) as GameObject;
				wrongKey.transform.position = KeyTransform.position;
				wrongKey.transform.rotation = KeyTransform.rotation;
			}
		}

		if(def.Lever)
		{
			GameObject leverObject = Instantiate(Lever) as GameObject;
			leverObject.transform.position = def.Lever.position;
			leverObject.transform.rotation = def.Lever.rotation;
		}

		if(def.TelePort)
		{
			GameObject telePortObject = Instantiate(TelePort) as GameObject;
			telePortObject.transform.position = def.TelePort.position;
			telePortObject.transform.rotation = def.TelePort.rotation;
		}

		if(def.CardPosition)
		{
			GameObject card = Instantiate(Card) as GameObject;
			card.transform.position = def.CardPosition.position;
			card.transform.rotation = def.CardPosition.rotation;
		}

		if(def.TutorialColliderObj)
		{
			// The tutorial collider is the level's own object, cloned where it stands rather than
			// placed at a marker.
			Instantiate(def.TutorialColliderObj);
		}

		if(def.TextOnWall != null)
		{
			// Each wall text copies the marker TextMesh's text, font size, position and rotation
			// onto a new TextMeshOnWall instance.
			for(int i = 0; i < def.TextOnWall.Length; i++)
			{
                GameObject textOnWall = Instantiate(TextMeshOnWall) as GameObject;
				textOnWall.gameObject.transform.position = def.TextOnWall[i].gameObject.transform.position;
				textOnWall.gameObject.transform.rotation = def.TextOnWall[i].gameObject.transform.rotation;
				textOnWall.GetComponent<TextMesh>().text = def.TextOnWall[i].text;
				textOnWall.GetComponent<TextMesh>().fontSize = def.TextOnWall[i].fontSize;
			}

			// This block and the four after it sit inside the TextOnWall check, so a level with no
			// TextOnWall array gets no computer room, gas cylinder, second camera move, time bomb
			// or diamond.
			if(def.ComputerRoomPos != null)
			{
				GameObject computerRm = Instantiate(computerRoom) as GameObject;
				computerRm.transform.position = def.ComputerRoomPos.position;
				computerRm.transform.rotation = def.ComputerRoomPos.rotation;
			}

			if(def.GasCylinder != null)
			{
				GameObject gasC = Instantiate(GasCylinder) as GameObject;
				gasC.transform.position = def.GasCylinder.position;
				gasC.transform.rotation = def.GasCylinder.rotation;
			}

			if(def.SecondCameraPos != null)
			{
				// SecondCamera is moved, not instantiated.
				SecondCamera.transform.position = def.SecondCameraPos.position;
				SecondCamera.transform.rotation = def.SecondCameraPos.rotation;
			}

			if(def.TimeBomb != null && TimeBomb)
			{
				GameObject timeBomb = Instantiate(TimeBomb) as GameObject;
				timeBomb.transform.position = def.TimeBomb.position;
				timeBomb.transform.rotation = def.TimeBomb.rotation;
			}

			if(def.DiamondPosition != null)
			{
				GameObject diamond = Instantiate(Diamond) as GameObject;
				// The diamond sits 1.2 units above its marker.
				diamond.transform.position = def.DiamondPosition.position + new Vector3(0,1.2f,0);
				diamond.transform.rotation = def.DiamondPosition.rotation;
			}
		}
    }

	private void spawnCameraShiftPoints(){
	}
    /// <summary>
    /// Scene checkpoint that SetPositions either moves or deactivates, depending on
    /// def.isEscapeLevel.
    /// </summary>
    public GameObject escapeCheckPoint;
	private IEnumerator EscapeAndRiotLevels()
	{

		// Sends a design event and a progression start event tagged with the level number, such as
		// "Mission5:Start" for level 5, before the level data is loaded.
		SingeltonBase<GAManager>.Instance.LogDesignEvent ("Mission" + Constants.Selected_Level + ":Start");
		SingeltonBase<GAManager>.Instance.LogProgressionEvent (GameAnalyticsSDK.GAProgressionStatus.Start,
		                                   "Castle",
		                                   "MissionStart",
		                                   "Mission" + Constants.Selected_Level,0);

		// Level assets are named by number, so level 5 loads LevelDetails_EscapePlan/Lvl5.
		def = (StickManSpawnDef)Resources.Load("LevelDetails_EscapePlan/Lvl" + Constants.Selected_Level , typeof(StickManSpawnDef));
		// However the level was started (menu, Next, Retry), its cash reward and XP come from its
		// level data, and its episode is the one whose level list the menu reopens.
		Sniper3DLevelInfo[] episodes = FindObjectOfType<Sniper3dEpisodeInfo>()._EpisodeData;
		// Every episode is scanned without stopping, so if a level number appears twice the last
		// match wins; with no match, the earlier values in Constants stay.
		for (int i = 0; i < episodes.Length; i++)
			foreach (Sniper3DLevelData data in episodes[i]._LevelData)
				if (data.LevelNumber == Constants.Selected_Level)
				{
					Constants.CURRENT_EPISODE = i;
					Constants.CashReward = data.CashCost;
					Constants.Level_XP = data.MinimumXP;
				}
		FindObjectOfType<Follow>().DisableSnowFall(def.InitialCamType,def.isSnowFall);
		Constants.is_in_snow = def.isInSnow;
		// Order matters here: the player texture and enemies are set up before SetPositions moves
		// the player and counts enemies, and spawnEnemies fills enemyObjects for the later
		// EnableEnemiesAndKids call.
		SetPlayerStartTexture();
		spawnBGMusic();
		spawnCameraShiftPoints();
		spawnLights();
		spawnEnemies(enemyPrefabs);
		spawnCivilians(civilianPrefabs);
		spawnDayNight();
		spawnhurdles(hurdlesPrefabs);
		spawnkids(kidsPrefabs);
		spawnSwitchPositions();
		spawnFloors(Floors);
		spawnDoors();
		spawnFireStuff();
		setCamAngle(def);
		setCCTVCameras();
		setSnipers();
		setSearchLights();
		setLaserFencePositions();
		setSpiderWebPositions();
		setInvisibleLaserFencePositions();

		// The description is passed through Constants.ResolveTextSize with 25 and stored in
		// missionstring, while Objective below keeps the unformatted text.
		missionstring = Constants.ResolveTextSize(def.levelDescription.ToString(),25);

		Constants.startMission = true;
		Constants.Objective = def.levelDescription;
		Constants.timeToCompleteLevel = def.levelDuration;

		SetFriendPosition();
		SetWifePosition();
		SetPositions();


		GameObject player = GameObject.FindGameObjectWithTag (Constants.TAG_PLAYER_POSITION);

		yield return new WaitForFixedUpdate();

		LevelPoint = def.LevelPoint;
	}
	private void setCCTVCameras()
	{
		// A CCTV camera is spawned at each marker only when both the marker list and the prefab
		// are set; snipers and search lights below follow the same rule.
		if(def.CameraPositions != null && CCTVCamera != null){
			foreach(Transform point in def.CameraPositions){
				Instantiate(CCTVCamera, point.position, point.rotation);
			}
		}

	}
	private void setSnipers()
	{
		if(def.SniperPositions != null && Sniper != null){
            foreach (Transform point in def.SniperPositions)
            {
				Instantiate(Sniper, point.position, point.rotation);
			}
		}
		
	}
	private void setSearchLights()
	{
		if(def.SearchLightPositions != null && SearchLight != null){
            foreach (Transform point in def.SearchLightPositions)
            {
				Instantiate(SearchLight, point.position, point.rotation);
			}
		}
		
	}
	private void setFencePosition()
	{
		if(def.FencePositions != null){
            for (int i = 0; i < def.FencePositions.Length;i++)
            {
                GameObject Fence = Instantiate(SimpleFence,def.FencePositions[i].transform.position,def.FencePositions[i].transform.rotation) as GameObject;
                Fence.transform.localScale = new Vector3(def.FencePositions[i].transform.localScale.x,def.FencePositions[i].transform.localScale.y,def.FencePositions[i].transform.localScale.z);
			}
		}

	}
	private void setSpiderWebPositions()
	{
        // Scale and blink timings come from the marker only when it carries DoneLaserBlinking;
        // otherwise the web keeps its prefab scale and timings.
        if (def.SpiderWebPositions != null)
        {
            for (int i = 0; i < def.SpiderWebPositions.Length; i++)
            {
                GameObject SpiderWb = Instantiate(SpiderWeb, def.SpiderWebPositions[i].transform.position, def.SpiderWebPositions[i].transform.rotation) as GameObject;
                if (def.SpiderWebPositions[i].GetComponent<DoneLaserBlinking>() != null)
                {
                    SpiderWb.transform.localScale = new Vector3(def.SpiderWebPositions[i].transform.localScale.x, def.SpiderWebPositions[i].transform.localScale.y, def.SpiderWebPositions[i].transform.localScale.z);
                    SpiderWb.GetComponent<DoneLaserBlinking>().offTime = def.SpiderWebPositions[i].GetComponent<DoneLaserBlinking>().offTime;
                    SpiderWb.GetComponent<DoneLaserBlinking>().onTime = def.SpiderWebPositions[i].GetComponent<DoneLaserBlinking>().onTime;
                }
            }
		}
	}
	
	private void setLaserFencePositions()
	{
		// Same rule as the webs: a marker without DoneLaserBlinking gives a laser at prefab scale
		// with prefab timings.
		if(def.LaserPositions != null){
            for (int i = 0; i < def.LaserPositions.Length; i++)
            {
                GameObject Laserfence = Instantiate(LaserFence, def.LaserPositions[i].transform.position, def.LaserPositions[i].transform.rotation) as GameObject;
                if (def.LaserPositions[i].GetComponent<DoneLaserBlinking>() != null)
                {
                    Laserfence.transform.localScale = new Vector3(def.LaserPositions[i].transform.localScale.x, def.LaserPositions[i].transform.localScale.y, def.LaserPositions[i].transform.localScale.z);
                    Laserfence.GetComponent<DoneLaserBlinking>().offTime = def.LaserPositions[i].GetComponent<DoneLaserBlinking>().offTime;
                    Laserfence.GetComponent<DoneLaserBlinking>().onTime = def.LaserPositions[i].GetComponent<DoneLaserBlinking>().onTime;
                }
            }
		}
		
	}
	
	private void setInvisibleLaserFencePositions()
	{
		if(def.InvisibleLaserPositions != null)
		{
            for (int i = 0; i < def.InvisibleLaserPositions.Length; i++)
            {
                GameObject invisibleFence = Instantiate(InvisibleLaserFence, def.InvisibleLaserPositions[i].position, def.InvisibleLaserPositions[i].rotation) as GameObject;
                // Unlike lasers and webs, the scale is always copied here. Timings are copied when
                // both the spawned instance and the marker have DoneLaserBlinking.
                invisibleFence.transform.localScale = new Vector3(def.InvisibleLaserPositions[i].localScale.x, def.InvisibleLaserPositions[i].localScale.y, def.InvisibleLaserPositions[i].localScale.z);
                if (invisibleFence.GetComponent<DoneLaserBlinking>() != null && def.InvisibleLaserPositions[i].GetComponent<DoneLaserBlinking>() != null)
                {
                    invisibleFence.GetComponent<DoneLaserBlinking>().offTime = def.InvisibleLaserPositions[i].GetComponent<DoneLaserBlinking>().offTime;
                    invisibleFence.GetComponent<DoneLaserBlinking>().onTime = def.InvisibleLaserPositions[i].GetComponent<DoneLaserBlinking>().onTime;
                }
            }
		}
	}

	private void spawnLights(){
		// Only the position is copied, so each light keeps its prefab rotation; every LightNumber
		// must be a valid index into Lights.
		if(def.Lights != null){
			for(int i = 0; i < def.Lights.Length; i++){
				GameObject spawnedLight = Instantiate(Lights[def.Lights[i].LightNumber]);
				spawnedLight.transform.position = def.Lights[i].gameObject.transform.position;
			}
		}
	}
	private void spawnEnemies(GameObject[] enemyPrefabList)
	{
		// def.positions is read without a null check here, unlike most lists; each entry's
		// prefabID picks the enemy prefab.
		for(int i=0;i<def.positions.Length;i++)
		{
			GameObject enemy;
			enemy = Instantiate(enemyPrefabList[def.positions[i].prefabID]) as GameObject;
			// Agents that start enabled are switched off while the transform is moved and on again
			// afterwards, so the move is a direct transform set and the agent starts from the new
			// spot.
			if(enemy.GetComponent<NavMeshAgent>().enabled)
			{
				enemy.GetComponent<NavMeshAgent>().enabled = false;
				enemy.transform.position = def.positions[i].transform.position;
				enemy.transform.rotation = def.positions[i].transform.rotation;
				enemy.GetComponent<NavMeshAgent>().enabled = true;
			}
			else
			{
				enemy.transform.position = def.positions[i].transform.position;
				enemy.transform.rotation = def.positions[i].transform.rotation;
			}

			// The same damage value drives both the weapon's hit damage and, further down, the
			// AI's bullet damage.
			enemy.GetComponent<AttackAnimationEventReciever> ().weapon.hitDamage = def.positions [i].damage;
			HealthController hc =  enemy.GetComponent<HealthController> ();
			hc.health = def.positions [i].health;
			hc.dropType = def.positions[i].dropType;
			hc.dropValue = def.positions[i].dropValue;
			hc.dropIncPerc = def.positions[i].dropIncPerc;
			hc.freezeMe = def.positions[i].is_freeze_onStart;
			hc.is_relive_enemy = def.positions [i].is_relive_enemy;
			hc.is_superMoveEnemy = def.positions[i].is_superMove_enemy;
			// Texture-changing enemies get the civilian texture and their own target texture
			// chosen by TextureId, and their enemy material is retextured at once.
			if(def.positions[i].is_TextureChangingEnemy)
			{
				hc.CivilianTexture = civilianTexture;
				hc.isTextureChangingEnemy = true;
				hc.PlayerTargetedTexture = EnemiesTexture[def.positions[i].TextureId];
				hc.playerMaterial = playerMaterial;
				hc.HolyEffect = HolyEffect;
				hc.EnemyMaterial.mainTexture = EnemiesTexture[def.positions[i].TextureId];
			}
			if(def.Target_Tag != string.Empty) {
				enemy.GetComponent<AIController>().PrimaryTarget_Tag = def.Target_Tag;
			}

			// Cool-down sensors get 1-based IDs from spawn order, so the enemy from the third
			// marker gets ENEMY_ID 3.
			if(enemy.transform.FindChild("Cool Down Sensor")) {
				enemy.transform.FindChild("Cool Down Sensor").GetComponent<CoolDownEnemyScript>().ENEMY_ID = i + 1;			
			}
			enemy.GetComponent<AIController> ().runThreshold = def.positions[i].runThreshold;
			enemy.GetComponent<AIController> ().have_key     = def.positions[i].have_key;
			enemy.GetComponent<AIController> ().have_gifts   = def.positions[i].have_gift;
			enemy.GetComponent<AIController> ().have_card    = def.positions[i].have_card;
			enemy.GetComponent<AIController>().have_Gun      = def.positions[i].have_gun;
			enemy.GetComponent<AIController>().Droping_Uniform = def.positions[i].dropUniform;

			enemy.GetComponent<AIController>().bullet_damage = def.positions [i].damage;
			enemy.GetComponent<AIController>().is_firing_enemy = def.positions[i].is_firing_enemy;
			enemy.GetComponent<AIController>().freezeMe    = def.positions[i].is_freeze_onStart;
			enemy.GetComponent<AIController>().unfreezeTime = def.positions[i].unfreezeTime;

			EnemyDefualtAnimation enemyAnimated = enemy.GetComponent<EnemyDefualtAnimation> ();
			if(enemyAnimated != null && def.positions [i].AnimationState != null){
				enemyAnimated.AnimationStates = def.positions [i].AnimationState.AnimationStates;
				enemyAnimated.lineOfSight = def.positions [i].AnimationState.lineOfSight;
				enemyAnimated.WaitToAttack = def.positions [i].AnimationState.WaitToAttack;
				enemyAnimated.isInSomestate = def.positions [i].AnimationState.isInSomestate;
				enemyAnimated.isAttackingEnemy = def.positions [i].AnimationState.isAttackingEnemy;
				enemyAnimated.alertAll = def.positions [i].AnimationState.alertAll;
				enemyAnimated.AdjustOffSet = def.positions [i].AnimationState.AdjustOffSet;
				enemyAnimated.OffSet = def.positions [i].AnimationState.OffSet;
			}
			if(def.positions [i].hasAlertAI) {
				// Alert behaviour is added at runtime and hooked to this enemy's HealthController
				// so hits reach it.
				GuardAlertbyPrisonerAI alertAi = enemy.AddComponent<GuardAlertbyPrisonerAI>();
				alertAi.SetupHitCallBack(hc);
				alertAi.id = def.positions [i].aiID;
				alertAi.guardIDs = def.positions [i].guardsIDs;
				alertAi.shouldReportGuard = def.positions [i].canReportToGuards;
				alertAi.targetCellposition = def.positions [i].targetCellposition;
			}
			if(def.positions [i].is_Vampire) {
				enemy.GetComponent<BatsSpawning>().maxBats = def.positions [i].batCount;
			}
			AIController aiController = enemy.GetComponent<AIController>();
			if(aiController) {
				aiController.ActivateAfter = def.positions[i].ActivateAfter;
			}						
			// Enemies at angry standing markers start with the animator bool IsAngry set.
			if(def.positions[i].type == LevelPositionData.PositionType.STANDINGANGRY) {
				enemy.GetComponent<Animator>().SetBool("IsAngry",true);
			}
			// Patrol points replace the prefab's own points only when the marker carries a
			// non-empty PetrolPositions list and the enemy has EnemyPetrol.
			if(def.positions[i].gameObject.GetComponent<PetrolPositions>() != null)
			{
				Transform[] points = def.positions[i].gameObject.GetComponent<PetrolPositions>().PetrolPositionsList;
				if(points != null && points.Length > 0 && enemy.GetComponent<EnemyPetrol>() != null)
				{
					enemy.GetComponent<EnemyPetrol>().points = points ;
				}
			}

			if(def.LevelFailOnPlayerDetection)
			{
				aiController.OnPlayerDetectedLevelFail = true;
			}

			// Enemies are added in marker order, so enemyObjects[i] matches def.positions[i].
			enemyObjects.Add(enemy);
		}
	}
	private void spawnCivilians(GameObject[] civiliansPrefabList){
		if(def.civilians != null){
			for(int i=0;i<def.civilians.Length;i++){
				GameObject civilian;
				// civID picks the prefab; path points replace the prefab's own only when the
				// marker lists at least one.
				civilian = Instantiate(civiliansPrefabList[def.civilians[i].civID]) as GameObject;
				civilian.transform.position = def.civilians[i].transform.position;
				civilian.transform.rotation = def.civilians[i].transform.rotation;

				CivilianAI civilianAI = civilian.GetComponent<CivilianAI>();
				if(civilianAI != null) {
					civilianAI.isRandomMovement = def.civilians[i].isRandomMovement;
					civilianAI.turningStay = def.civilians[i].turningStay;
					Transform[] points = def.civilians[i].points;
					if(points != null && points.Length > 0)
					{
						civilianAI.points = points;
					}
					civilianAI.movementSpeed = def.civilians[i].movementSpeed;
					civilianAI.State_ = def.civilians[i].State_;
					
					civilianAI.isNeedToWaitForTrigger = def.civilians[i].isWaitForTrigger;
				}
				// The agent is enabled after the move, so it starts from the marker.
				civilian.GetComponent<NavMeshAgent>().enabled = true;
			}
		}
	}

	private void spawnSwitchPositions(){

	}

	private void spawnFireStuff() {
		if(def.FireStuff != null){
			foreach(GameObject marker in def.FireStuff){
				GameObject fire = Instantiate(FireStuff[marker.GetComponent<FireStuff_data>().FireItemNumber]) as GameObject;
				fire.transform.position = marker.transform.position;
				fire.transform.rotation = marker.transform.rotation;
			}
		}
	}

	private void spawnDoors() {
	}

	private void spawnFloors(GameObject[] floor){
		// Activates scene floors by index and overwrites the top sprite on each pass, so with
		// Floors {0, 2} floors 0 and 2 show and topImages[2] becomes the top sprite.
		for(int i=0;i<def.Floors.Length;i++){
			floor[def.Floors[i]].SetActive(true);
			topRenderer.sprite= topImages[def.Floors[i]];
		}
	}
	private void spawnhurdles(GameObject[] hurdlesPrefabsList){
		// prefabID picks both the prefab and which settings are copied: 0 fire, 1 spike tiles, 2
		// and 6 pendulums with the marker's scale, 3 dragon heads, 5 moving tiles, 7 moving tiles
		// that drop; any other ID is only placed.
		for(int i=0;i<def.hurdle_positions.Length;i++){
			GameObject hurdle;
			hurdle = Instantiate(hurdlesPrefabsList[def.hurdle_positions[i].prefabID]) as GameObject;
			hurdle.transform.position = def.hurdle_positions[i].transform.position;
			hurdle.transform.rotation = def.hurdle_positions[i].transform.rotation;
			if(def.hurdle_positions[i].prefabID == 0)
			{
				hurdle.GetComponent<fire_collision>().emmision_decrease_rate = def.hurdle_positions[i].fire_emmission_rate;
				hurdle.GetComponent<fire_collision>().set_damage = def.hurdle_positions[i].Damage_cost;

			}
			else if (def.hurdle_positions[i].prefabID == 1)
			{
				// Every spike tile under the hurdle gets the same tween values, timings and
				// damage.
				Component[] spikeTiles = hurdle.GetComponentsInChildren<spike_tiles>();
				foreach(spike_tiles spk in spikeTiles)
				{
					spk.tween_value_up = def.hurdle_positions[i].Twean_value_up;
					spk.tween_value_down = def.hurdle_positions[i].Twean_value_down;
					spk.up_time = def.hurdle_positions[i].spike_up_time;
					spk.down_time = def.hurdle_positions[i].spike_down_time;
					spk.damage_cost = def.hurdle_positions[i].Damage_cost;
				}
			}
			else if (def.hurdle_positions[i].prefabID == 2)
			{
				hurdle.transform.localScale = def.hurdle_positions[i].transform.localScale;
				hurdle.GetComponent<pendulum_oscilation>().angle =  def.hurdle_positions[i].spikes_ball_angle ;
				hurdle.GetComponent<pendulum_oscilation>().speed = def.hurdle_positions[i].spikes_ball_speed;
				hurdle.GetComponent<pendulum_oscilation>().damage_cost = def.hurdle_positions[i].Damage_cost;
				hurdle.GetComponent<pendulum_oscilation>().is_around_x_axis = def.hurdle_positions[i].is_around_x_axis;
			}
			else if (def.hurdle_positions[i].prefabID == 3)
			{
				Component[] dragonHeads = hurdle.GetComponentsInChildren<dragon_head>();
				foreach(dragon_head d in dragonHeads)
				{
					d.damage_cost = def.hurdle_positions[i].Damage_cost;
					d.flame_in_time = def.hurdle_positions[i].flame_in_time;
					d.flame_out_time = def.hurdle_positions[i].flame_out_time;
					d.fire_range = def.hurdle_positions[i].flame_range;
				}
			}
			else if (def.hurdle_positions[i].prefabID == 5)
			{
				TileMovement tm = hurdle.GetComponentInChildren<TileMovement>();
				tm.Xaxis = def.hurdle_positions[i].is_around_x_axis;
				tm.value = def.hurdle_positions[i].Tile_movement;
				tm.is_floating = def.hurdle_positions[i].is_floating_tile;
				tm.is_misc = def.hurdle_positions[i].is_misc;
				tm.floating_speed = def.hurdle_positions[i].floating_speed;

			}
			else if(def.hurdle_positions[i].prefabID == 6) {
				Component []pendulums = hurdle.GetComponentsInChildren<pendulum_oscilation>();
				hurdle.transform.localScale = def.hurdle_positions[i].transform.localScale;
				foreach(pendulum_oscilation p in pendulums)
				{
					p.angle =  def.hurdle_positions[i].spikes_ball_angle ;
					p.speed = def.hurdle_positions[i].spikes_ball_speed;
					p.damage_cost = def.hurdle_positions[i].Damage_cost;
					p.is_around_x_axis = def.hurdle_positions[i].is_around_x_axis;
				}
			}
			else if(def.hurdle_positions[i].prefabID == 7) {
				TileMovement tm = hurdle.GetComponentInChildren<TileMovement>();
				tm.Xaxis = def.hurdle_positions[i].is_around_x_axis;
				tm.value = def.hurdle_positions[i].Tile_movement;
				tm.is_floating = def.hurdle_positions[i].is_floating_tile;
				tm.is_misc = def.hurdle_positions[i].is_misc;
				tm.floating_speed = def.hurdle_positions[i].floating_speed;

				// Same tile movement as ID 5, plus drop and destroy times on drop_tiles.
				drop_tiles droptiles = hurdle.GetComponent<drop_tiles>();
				droptiles.drop_time = def.hurdle_positions[i].tile_drop_time;
				droptiles.destroy_time = def.hurdle_positions[i].tile_destroy_time;
			}
		}
	}
	private void spawnkids(GameObject[] kidsPrefabsList)
	{
	}
    
    public void EnableEnemiesAndKids()
    {
		// Turns on the spawned enemies, followers and wife. It must run after spawning because it
		// reads def.positions by the same index as enemyObjects.
		foreach (GameObject enemy in enemyObjects){
			enemy.GetComponent<AIController>().enabled = true;
		}
		for (int i=0;i<enemyObjects.Count;i++) {
			GameObject enemy = enemyObjects[i];
			AIController ai = enemy.GetComponent<AIController>();
			if(ai) {
				ai.ActivateAfter = def.positions[i].ActivateAfter;				
				ai.isNeedToChase = def.positions[i].is_need_to_chase;
				// Frozen enemies have their animator stopped and their line of sight hidden.
				if(ai.freezeMe){
					enemy.GetComponent<Animator>().enabled = false;
					ai.lineofsight.SetActive(false);
					}
			}
			EnemyDefualtAnimation animation = enemy.GetComponent<EnemyDefualtAnimation>();
			if(animation) {
				// The default animation starts after the controller has been enabled and
				// configured.
				animation.setAnimation();
			}
		}
		
		foreach(GameObject kid in KidObjects){
			kid.GetComponent<follow_player>().enabled = true;
        }
		
		foreach(GameObject wife in WifeObjects){
			wife.GetComponent<Civilian>().enabled = true;	
		}
    }

	private void SetWifePosition() {
		// Needs both the marker and the prefab; the wife is told whether this is an escape level
		// and is kept for EnableEnemiesAndKids.
		if(def.wifePosition && wifePrefab) {
			GameObject wife;
			wife = Instantiate(wifePrefab) as GameObject;
			wife.transform.position = def.wifePosition.transform.position;
			wife.transform.rotation = def.wifePosition.transform.rotation;
			wife.GetComponent<Civilian>().isEscapeLevel = def.isEscapeLevel;
			WifeObjects.Add (wife);
		}
	}
	private void SetFriendPosition() {
		// The friend is placed but not added to any list, so EnableEnemiesAndKids does not touch
		// it.
		if(def.friendPosition && friendPrefab) {
			GameObject friend = Instantiate(friendPrefab) as GameObject;
			friend.transform.position = def.friendPosition.transform.position;
			friend.transform.rotation = def.friendPosition.transform.rotation;
		}
	}
	/// <summary>
	/// Index-aligned with def.positions, as EnableEnemiesAndKids relies on.
	/// </summary>
	private List<GameObject> enemyObjects = new List<GameObject>();
	private List<GameObject> KidObjects = new List<GameObject>();
	private List<GameObject> WifeObjects = new List<GameObject>();


	
	public GameObject[] enemyPrefabs;
	public GameObject[] hurdlesPrefabs;
	public GameObject[] kidsPrefabs;
	public GameObject friendPrefab,wifePrefab;

	public HudScript_old HUDscript;
	/// <summary>
	/// Loaded at level start and read by nearly every method here, so the public methods need it
	/// loaded first.
	/// </summary>
	public StickManSpawnDef def;
	public GameObject guidingArrow,Hammer,Wrench,Bat,Knife,GameComp,KeyPrefab,firstAidPrefab,foodItemPrefab,GunPrefab,WrongKeyPrefab,Lever,TelePort,PlayerCamera;
	public GameObject TextMeshOnWall,computerRoom,GasCylinder,TimeBomb,Diamond,Card,safeArea;
	public string missionstring;
	private bool isDevMode;
	public GameObject switchPoint;
	public GameObject cinematic,level8Cinematics;
	/// <summary>
	/// Used only in dev mode, as the level to play.
	/// </summary>
	public int selectedLevel = 1;

	public float dayMin = 6,dayMax = 18;


	public void SetPlayerStartTexture(){
		// Sets the texture on the referenced material itself, so every renderer sharing
		// playerMaterial shows the level's start texture.
		playerMaterial.mainTexture = def.playerStartTexture;
	}
}
