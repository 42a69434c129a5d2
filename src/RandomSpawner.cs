/*
 * Decides once at Start whether to spawn a primary object, a secondary one, or nothing, optionally
 * after a random delay. Saved spawn and use counts, a quality threshold and chance values feed
 * tryToSpawn, which calls spawnObject1 or spawnObject2 directly or through Invoke. Spawning
 * instantiates a prefab as a child or activates a scene object, then bumps the saved spawn count.
 * Children such as GoldScript pickups report use back through addUsedCount.
 */
using UnityEngine;

public class RandomSpawner : MonoBehaviour {

	public bool isSpawnRandom = true;
	public float spawnChanceFirstTime = 1f;
	public float spawnChanceNextTime = 1f;
	
	public bool isSpawnTimeRandom = true;
	public float minSpawnTime = 0f;
	public float maxSpawnTime = 60f;
	
	public bool isFirstSpawn = true; // not used yet?
	
	public bool isSpawnQualityDependant = false;
	public int minimumQuality; // 1, 2, 3
	
	public bool isObjectAPrefab = false;
	public UnityEngine.Object objectToSpawn;
	
	public bool isSecondaryObjectAPrefab = false;
	public UnityEngine.Object objectToSpawnIfNot;
	
	bool spawnSecondary = false;
	bool hasSpawnedPrimary = false;
	bool hasSpawnedSecondary = false;
	
	public bool spawnAfterTime = false;
	
	int spawnCount = 0;
	int usedCount = 0;
	public int maxSpawnCount;
	public int maxUsedCount;
	public bool saveInPrefs = false;
	public string prefsID;
	
	public bool isLevelExclusive = false;
	
	public GameObject helperToHide;
	
	// Use this for initialization
	void Start () {
	
		spawnSecondary = false;
		
		// to get rid of placeholders used to test the spawning
		if(helperToHide != null){
			UnityEngine.Object.Destroy(helperToHide);
		}
		
		if(saveInPrefs){
			if(isLevelExclusive){
				// Counts are loaded only when saveInPrefs; otherwise both stay 0, so the
				// first-time chance applies and the limits cannot force the secondary object at
				// Start.
				spawnCount = PrefsKeys.getSpawnCount(prefsID, 0, Levels.Instance.getActiveLevel());
				usedCount = PrefsKeys.getSpawnEventCount(prefsID, 0, Levels.Instance.getActiveLevel());
			}else{
				spawnCount = PrefsKeys.getSpawnCount(prefsID, 0);
				usedCount = PrefsKeys.getSpawnEventCount(prefsID, 0);
			}
		}
		
		
		// A max of 0 or less turns its limit off; e.g. maxSpawnCount 3 with 3 saved spawns forces
		// the secondary object.
		if(maxSpawnCount > 0 && spawnCount >= maxSpawnCount){
			spawnSecondary = true;
		}
		if(maxUsedCount > 0 && usedCount >= maxUsedCount){
			spawnSecondary = true;
		}
		
		if(isSpawnQualityDependant && QualityController.Instance.QualityLevel < minimumQuality){
			spawnSecondary = true;
		}
		
		tryToSpawn();
	}
	
	void tryToSpawn () {
	
		// A forced secondary skips the chance roll; with no secondary object nothing spawns.
		if(spawnSecondary){
			if(objectToSpawnIfNot == null){
				return;
			}
			if(spawnAfterTime){
				float time = maxSpawnTime;
				if(isSpawnTimeRandom){
					// The delay is uniform between min and max, e.g. 0 and 60 with Random.value
					// 0.25 gives 15 seconds; otherwise it is maxSpawnTime.
					time = minSpawnTime + Random.value * (maxSpawnTime - minSpawnTime);
				}
				Invoke("spawnObject2",time);
			}else{
				spawnObject2();
			}
			return;
		}
	
		// first time
		if( (Random.value < spawnChanceFirstTime && spawnCount == 0) || (Random.value < spawnChanceNextTime && spawnCount > 0)){
			if(spawnAfterTime){
				float time = maxSpawnTime;
				if(isSpawnTimeRandom){
					time = minSpawnTime + Random.value * (maxSpawnTime - minSpawnTime);
				}
				Invoke("spawnObject1",time);
			}else{
				spawnObject1();
			}
		}else{
			if(objectToSpawnIfNot != null){
				if(spawnAfterTime){
					float time = maxSpawnTime;
					if(isSpawnTimeRandom){
						time = minSpawnTime + Random.value * (maxSpawnTime - minSpawnTime);
					}
					Invoke("spawnObject2",time);
				}else{
					spawnObject2();
				}
			}			
		}
	}	
	
	public void spawnObject1(){
		spawnObject(true);
	}
	public void spawnObject2(){
		spawnObject(false);
	}
	
	GameObject instantiatePrefab(UnityEngine.Object prefabToInstantiate){
		return Instantiate(prefabToInstantiate, transform.position, transform.rotation) as GameObject;
	}
	
	void spawnObject(bool isPrimary){
		GameObject spawned;
		if(isPrimary){
			if(isObjectAPrefab){
				spawned = instantiatePrefab(objectToSpawn);
				// The prefab is created at the spawner's pose, then parented and reset to zero
				// local offset, so it moves with the spawner and GoldScript can find this
				// component on its parent.
				spawned.transform.parent = transform;
				spawned.transform.localPosition = Vector3.zero;
				spawned.transform.localRotation = Quaternion.identity;
			}else{
				spawned = objectToSpawn as GameObject;
				spawned.SetActive(true);
			}
			hasSpawnedPrimary = true;
		}else{
			if(isSecondaryObjectAPrefab){
				spawned = instantiatePrefab(objectToSpawnIfNot);
				spawned.transform.parent = transform;
				spawned.transform.localPosition = Vector3.zero;
				spawned.transform.localRotation = Quaternion.identity;
			}else{
				spawned = objectToSpawnIfNot as GameObject;
				spawned.SetActive(true);
			}
			hasSpawnedSecondary = true;
		}
		
		if(saveInPrefs){
			if(isLevelExclusive){
				PrefsKeys.increaseSpawnCount(prefsID, 1, Levels.Instance.getActiveLevel());
			}else{
				PrefsKeys.increaseSpawnCount(prefsID, 1);
			}
		}  
	}
	
	
	/// <summary>
	/// Adds to the use count and stores the total under prefsID, per active level when
	/// isLevelExclusive.
	/// </summary>
	public void addUsedCount(int value){
		usedCount += value;
		if(isLevelExclusive){
			PrefsKeys.setSpawnEventCount(prefsID, usedCount, Levels.Instance.getActiveLevel());
		}else{
			PrefsKeys.setSpawnEventCount(prefsID, usedCount);
		}
	}
	
	
	public bool HasSpawnedPrimary{
		get{
			return hasSpawnedPrimary;
		}
	}
	public bool HasSpawnedSecondary{
		get{
			return hasSpawnedSecondary;
		}
	}
}
