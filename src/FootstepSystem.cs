using UnityEngine;

// This class represents one foot on a character.
class FootStepSoundController
{
	/// <summary>
	/// Shared pool of sources. Step rotates through them so a new step can sound while an earlier
	/// one is still playing.
	/// </summary>
	public AudioSource[] audioSources;
	/// <summary>
	/// -1 means nothing has been picked yet, so the first non-consecutive pick is never rejected.
	/// </summary>
	public int lastClipIndex = -1;
	/// <summary>
	/// Taken from the first source and used as the base volume for every step. It stays 1 when
	/// there are no sources.
	/// </summary>
	public float originalVolume = 1.0f;

	public Vector3 lastPos;
	/// <summary>
	/// Index where the search for an idle source starts. Step keeps it below the source count.
	/// </summary>
	public int whichAudio;
	public Transform trans;
	/// <summary>
	/// Set when the downward ray hits and cleared when it misses. Single-foot mode plays only when
	/// this goes from false to true.
	/// </summary>
	public bool footGrounded;

	public FootStepSoundController( Transform t, AudioSource[] asrcs )
	{
		trans = t;
		audioSources = asrcs;
		if (asrcs.Length > 0)
		{
			originalVolume = asrcs[0].volume;
		}
	}


	// Step is called by AdvFootstepSystem either to play a footstep sound. It gets the info needed from the system
	// and plays it at the footsteps position. You can use Step to do other things at each step, like spawn a dust particle.
	//
	public bool Step( AudioClip clip, float volume )
	{
		bool audioPlayed = false;

		int i = 0;

		if ( audioSources == null ) { return false; }

		// The search starts at whichAudio and wraps, so with 3 sources and whichAudio 2 the order
		// is 2, 0, 1. whichAudio then advances by one, not to the slot after the one used.
		for (int j = 0; j < audioSources.Length; j++)
		{
			i = (j + whichAudio) % audioSources.Length;
			if ( !audioSources[i].isPlaying)
			{
				audioPlayed = true;
				whichAudio ++;
				whichAudio %= audioSources.Length;
				break;
			}
		}

		// If every source is busy, nothing plays and lastPos stays put. The stride distance keeps
		// growing, and the next frame tries again.
		if (audioPlayed)
		{
			audioSources[i].clip = clip;
			
			if ( !audioSources[i].isPlaying )
			{
				audioSources[i].PlayOneShot( clip, volume );
			}

			// Stride distance is measured from here, so a step only counts once a sound actually
			// played.
			lastPos = trans.position;
		}

		return audioPlayed;
	}
	
}

// This script plays footstep sounds for a character based on the texture the character is standing on (using a raycast).
public class AdvFootstepSystem : MonoBehaviour {
	/// <summary>
	/// The speed band lookup in CheckFoot depends on the order of maxStrideSpeed across these
	/// entries.
	/// </summary>
	public StrideToSound[] mapStrideToTextureGroups;
	FootStepSoundController footController;
	public float maxCheckLength = 1.2f;
	/// <summary>
	/// Distance per frame below which the character counts as still. The same number is later
	/// compared with speed in units per second.
	/// </summary>
	public float minVelocity = 0.01f;
	public float initialSilence = 1; // a little silence to allow the stage and characters to settle, before playing footsteps.

	private Vector3 footLastPos;
	private Vector3 playerLastPos;
	private float curVelocity;
	/// <summary>
	/// Speed that gives full volume under fasterIsLouder. It starts at 1 and is only raised, so the
	/// divisor is never below 1.
	/// </summary>
	private float maxVelocityGiven = 1;

	public enum ChoiceType { Strongest, Random }
	public ChoiceType choiceType;

	// default move audio clips to play when the surface you're on doesn't contain this texture
	public AudioClip[] defaultMoveClips;
	public AudioClip defaultJumpClip;
	public AudioClip defaultLandClip;
	public bool singleFoot;
	CharacterController charController;

	// nonConsecutive means the system will try not to play the same audio clip twice in a row
	public bool nonConsecutive;

	// volume variance allows you to control the amount of volume change. 0 is no volume change between footsteps
	// 0.5 is more of a difference between loud and quiet footsteps
	public float volumeVariance;

	// Make faster steps louder, up to a certain speed. Position and speed have an affect of the volume of the step sound.
	public bool fasterIsLouder;

	bool wasGrounded;
	bool warned;

	// Use this for initialization
	void Start ()
	{
		// All child AudioSources form one pool. An empty array leaves originalVolume at 1 and a
		// controller that never plays.
		footController = new FootStepSoundController( transform, GetComponentsInChildren<AudioSource>());
		
		playerLastPos = transform.position;
		charController = GetComponent<CharacterController>();

		if (charController == null)
		{
			charController = transform.root.GetComponentInChildren<CharacterController>();

		}
		if (charController != null)
		{
			wasGrounded = charController.isGrounded;
		}


		if (fasterIsLouder && mapStrideToTextureGroups.Length > 0)
		{
			// find the maximum speed we will give the highest volume to. 
			for (int i = 0; i < mapStrideToTextureGroups.Length; i ++ )
			{
				if (mapStrideToTextureGroups[i].maxStrideSpeed > maxVelocityGiven)
					maxVelocityGiven =  mapStrideToTextureGroups[i].maxStrideSpeed;
			}

		}

	}
	// Update is called once per frame
	void Update ()
	{
		
		if (warned) { return; }

		// compare the distance travelled since last update, with the min velocity to see if the player is moving.
		float dist = (playerLastPos - transform.position).magnitude;
		
		if (dist > minVelocity)
		{
			// Units per second. For example, 0.05 moved in a 0.02 s frame gives 2.5.
			curVelocity = ((playerLastPos - transform.position).magnitude)/Time.deltaTime;
			
		} else {
			curVelocity = 0;
			
		}
		
		playerLastPos = transform.position;
		
		// During the silence, grounded state is still tracked so the first step afterwards is not
		// taken for a landing.
		if (Time.timeSinceLevelLoad < initialSilence)
		{
			if (this.singleFoot)
			{
				RaycastHit hit;
				if (Physics.Raycast(transform.position,-Vector3.up, out hit, maxCheckLength))
				{
					footController.footGrounded = true;
				}
			}
			else if (charController)
			{
				wasGrounded = charController.isGrounded;
			}

			// don't play footsteps at the start of the game, before initialSilence period is over.
			return;
		}
		
		// now run through the system for the footstep.
		if (footController != null && footController.audioSources != null)
		{
			// zDir 0 is a normal step, 1 is leaving the ground and -1 is landing.
			CheckFoot( ref footController, 0 );
		}
		
		// update for if we land / leave the ground
		if (charController)
		{
			if (wasGrounded && !charController.isGrounded)
			{
				CheckFoot( ref footController, 1 );
			}
			else if (!wasGrounded && charController.isGrounded)
			{
				CheckFoot( ref footController, -1 );
			}
			wasGrounded = charController.isGrounded;
		}
	}
	
	bool CheckFoot( ref FootStepSoundController footSoundController, int zDir )
	{
		bool soundPlayed = false;

		int strideIndex = -1;

		int i;
		float strideDist = (transform.position - footSoundController.lastPos).magnitude;
		if (mapStrideToTextureGroups.Length > 0)
		{
			// Uses the first band whose maxStrideSpeed the speed does not pass, else the last. With
			// maxes 2 and 5, speed 1 gives 0, while speed 3 or 6 gives 1.
			for (i = 0; i < mapStrideToTextureGroups.Length - 1; i++)
			{
				if (curVelocity <= mapStrideToTextureGroups[i].maxStrideSpeed)
				{
					break;
				}
			}
			strideIndex = i;
		}

		// If we are moving, and we've taken a step, or we are jumping or landing, see which texture we need to play a step sound for.
		if ( curVelocity > minVelocity
	 		&& (singleFoot || zDir != 0 || (strideIndex >= 0 && strideDist >= mapStrideToTextureGroups[strideIndex].strideLength))) {
			RaycastHit hit;
			string textureName = null;
			
			// if we hit terrain, then we need to look at the texture we are walking on.
			if (Physics.Raycast(transform.position,-Vector3.up, out hit, maxCheckLength)) {
				
				if (singleFoot && footSoundController.footGrounded)
				{
					// a bit of a hack - means we don't get footsteps on landing.
					return false;
				}

				footSoundController.footGrounded = true;

				// With no bands configured, the default move clips are used.
				if (strideIndex < 0)
				{
					soundPlayed = PlayStepSound( ref footSoundController, strideIndex, -1, zDir );
				}
				else if(hit.collider.GetComponent<TerrainCollider>()!=null) {
	
					Terrain terrain=hit.collider.GetComponent<Terrain>();
					TerrainData terrainData=terrain.terrainData;
					// World offset scaled to alphamap cells. For example, 50 into a 100-wide
					// terrain with a 512 alphamap gives column 256.
					int locationOffsetX=(int)(((transform.position.x-hit.transform.position.x)/terrainData.size.x)*terrainData.alphamapWidth);
					int locationOffsetZ=(int)(((transform.position.z-hit.transform.position.z)/terrainData.size.z)*terrainData.alphamapHeight);
					
					float[,,] alphaMap = terrainData.GetAlphamaps(locationOffsetX,locationOffsetZ,1,1);
					
					float[] cellMix = new float[alphaMap.GetUpperBound(2)+1];
					
					for(int i2=0;i2<cellMix.Length;i2++) {
						cellMix[i2]=alphaMap[0,0,i2];
					}
					if (choiceType == ChoiceType.Strongest)
					{
						// Ties keep the lowest layer. If all weights are 0, layer 0 is used.
						float maxMix=0;
						int maxIndex=0;
						for(int i2=0;i2<cellMix.Length;i2++) {
							if(cellMix[i2]>maxMix) {
								maxIndex=i2;
								maxMix=cellMix[i2];
							}
						}
						textureName = terrainData.splatPrototypes[maxIndex].texture.name;
					} else {
						int maxIndex = 0;
						// convert mix to a range of numbers, so we can randomly pick a texture.
						for(int i2=1;i2 < cellMix.Length; i2++) {
							cellMix[i2] += cellMix[i2-1];
						}
						float rand = Random.value;
						for(maxIndex=0;maxIndex<cellMix.Length; maxIndex++) {
							if (rand < cellMix[maxIndex])
							{
								break;
							}
						}
						// Covers sums below 1, where rand can exceed the last total.
						if (maxIndex >= cellMix.Length)
						{
							maxIndex = cellMix.Length-1;
						}
						textureName = terrainData.splatPrototypes[maxIndex].texture.name;
					}
					
					// find which of our texture groups contain this texture name
					// e.g. Folder 3, 4 may contain this texture name. If not, the default sound is used.
					bool found = false;
					// When no group matches, i ends equal to the group count, which PlayStepSound
					// treats as use defaults.
					for(i = 0; i < mapStrideToTextureGroups[strideIndex].textureGroups.Length; i++)
					{
						for (int j = 0; j < mapStrideToTextureGroups[strideIndex].textureGroups[i].textures.Length; j++)
						{
							if (mapStrideToTextureGroups[strideIndex].textureGroups[i].textures[j].name == textureName)
							{
								found = true;
								break;
							}
						}
						if (found)
						{
							break;
						}
					}
					
					soundPlayed = PlayStepSound( ref footSoundController, strideIndex, i, zDir );
				} else {
					// Get the texture attacked, since the texture group is based on texture name.
					Renderer r = hit.collider.GetComponent<Renderer>();
					
					if (r != null )
					{
						if (r.material != null && r.material.mainTexture != null)
							textureName = r.material.mainTexture.name;
						
						// Preset to the group count so a missing texture name falls back to
						// defaults.
						i = mapStrideToTextureGroups[strideIndex].textureGroups.Length;
						
						if (textureName != null && textureName != string.Empty)
						{
							bool found = false;
							for(i = 0; i < mapStrideToTextureGroups[strideIndex].textureGroups.Length; i++)
							{
								for (int j = 0; j < mapStrideToTextureGroups[strideIndex].textureGroups[i].textures.Length; j++)
								{
									if (mapStrideToTextureGroups[strideIndex].textureGroups[i].textures[j].name == textureName)
									{
										found = true;
										break;
									}
								}
								if (found)
								{
									break;
								}
							}
						}
						
						soundPlayed = PlayStepSound( ref footSoundController, strideIndex, i, zDir );
					}
				}
			} else {
				// The ray missed, so the foot is airborne and the next single-foot touchdown can
				// sound.
				if (footSoundController.footGrounded)
				{
					footSoundController.footGrounded = false;
				}
			}
		}
		
		return soundPlayed;
	}
	
	bool PlayStepSound( ref FootStepSoundController footSoundController, int strideIndex, int i, int zDir )
	{
		bool played = false;
		// Defaults cover a missing band, an unmatched texture and a group with no move clips. The
		// defaults are move clips even for jumps and landings.
		if (strideIndex < 0 || i == mapStrideToTextureGroups[strideIndex].textureGroups.Length
		    || mapStrideToTextureGroups[strideIndex].textureGroups[i].moveClips.Length == 0)
		{
				played = PickAndPlay(defaultMoveClips, footSoundController);
				
		}
		else if (zDir == 0)
		{                      	
				played = PickAndPlay(mapStrideToTextureGroups[strideIndex].textureGroups[i].moveClips, footSoundController);
		}
		else if (zDir > 0)
		{
				played = PickAndPlay(mapStrideToTextureGroups[strideIndex].textureGroups[i].jumpClips, footSoundController);
		}
		else
		{
				played = PickAndPlay(mapStrideToTextureGroups[strideIndex].textureGroups[i].landingClips, footSoundController);
		}

		return played;
	}

	bool PickAndPlay( AudioClip[] clips, FootStepSoundController footSoundController)
	{
		// An empty clip array plays nothing and leaves lastClipIndex unchanged.
		if (clips.Length > 0)
		{
			int pick = UnityEngine.Random.Range( 0, clips.Length );
			if (nonConsecutive)
			{
				// Rerolls until the pick differs, and with one clip it repeats. lastClipIndex is
				// shared by every clip array, so only indices are compared.
				while (clips.Length > 1 && pick == footSoundController.lastClipIndex)
				{
					// make sure the clip is different from last time.
					pick = UnityEngine.Random.Range( 0, clips.Length );
				}
			}
			
			footSoundController.lastClipIndex = pick;

			float vol =  footSoundController.originalVolume;
			float varriance = UnityEngine.Random.Range(-volumeVariance, volumeVariance);

			if (fasterIsLouder)
			{
				if ( curVelocity > maxVelocityGiven )
				{
					// Above the top speed the base is 1, and the variance applies in full.
					vol = 1;
				} else {
					// For example, base 0.6 at speed 2 of max 4 gives scaled 0.5 and vol 0.8, and
					// the variance range shrinks to three quarters.
					float scaled = curVelocity / maxVelocityGiven;
					vol = vol + (1-vol) * scaled;
					varriance = varriance/2 + varriance/2 * scaled;
				}
			}

			// Set between 0-1 to avoid overdriving
			vol = Mathf.Clamp(vol + varriance, 0, 1);

			return footSoundController.Step( clips[pick], vol );
		}

		return false;
	}
}
