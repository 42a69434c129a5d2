/*
 * Supplies the data the three persistent singletons hold: a list of characters with generated
 * prefabs, four lists of wearable items, and four levels with their score rewards.
 * ensurePersistent looks up each singleton by object name and creates and fills only the missing
 * ones, so a singleton kept from an earlier scene keeps its lists. Every helper builds fresh
 * objects on each call, and characters and items also create new prefabs through Build.prefab.
 * levelByScene therefore rebuilds the whole level list each time it searches.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The inspector data of the persistent singletons (characters, cosmetic items, levels), as a scene holds it,
/// and the prefabs they name. Art is blank.
/// </summary>
public static class GameData
{
	/// <summary>
	/// Physics layer given to each character prefab; the level scene turns it into the mask 1
	/// &lt;&lt; 15 = 32768 for the controllers that look for the player.
	/// </summary>
	public const int playerLayer = 15;

	/// <summary>
	/// Puts the singleton objects into the scene being built unless they are already kept from an earlier one.
	/// </summary>
	public static void ensurePersistent()
	{
		// Each lookup uses the exact object name created on the next line, so a singleton found
		// under that name is left as it is, lists included.
		if (GameObject.Find("MainCharactersSingleton") == null)
			Build.obj<MainCharacters>("MainCharactersSingleton").characters = characters();
		if (GameObject.Find("StuffSingleton") == null)
		{
			StuffSingleton stuff = Build.obj<StuffSingleton>("StuffSingleton");
			// With three names per kind, indexes 0, 1 and 2 give a free item, a gold item and a
			// gem item; the boots list is filed under the Shoes type.
			stuff.hats = items(PrefsKeys.StuffType.Hat, "Cap", "Top hat", "Crown");
			stuff.collars = items(PrefsKeys.StuffType.Collar, "Red collar", "Bell collar", "Gold collar");
			stuff.boots = items(PrefsKeys.StuffType.Shoes, "Sneakers", "Boots", "Slippers");
			stuff.glasses = items(PrefsKeys.StuffType.Glasses, "Round glasses", "Sunglasses", "Monocle");
		}
		if (GameObject.Find("LevelsSingleton") == null)
			Build.obj<Levels>("LevelsSingleton").levels = levels();
	}

	/// <summary>
	/// Returns the first level whose sceneName matches exactly, or null when none does. The result
	/// is a newly built LevelData, not the instance held by the Levels singleton, so changes to it
	/// are not seen there.
	/// </summary>
	public static LevelData levelByScene(string sceneName)
	{
		foreach (LevelData level in levels())
			if (level.sceneName == sceneName)
				return level;
		return null;
	}

	static List<CharacterData> characters()
	{
		// The index passed in equals the list position and becomes the character's prefs index;
		// prices are Ginger free, Tabby 300 gold, Siamese 40 gems.
		return new List<CharacterData>
		{
			character(0, "Ginger", 0, 0, true),
			character(1, "Tabby", 300, 0, true),
			character(2, "Siamese", 0, 40, false),
		};
	}

	/// <summary>
	/// The first character is owned from the start; the last is not visible in this lite version.
	/// </summary>
	static CharacterData character(int index, string name, int gold, int gems, bool visible)
	{
		CharacterData data = new CharacterData();
		data.displayName = name;
		data.characterPrefab = characterPrefab(name);
		data.material = new Material(Shader.Find("Diffuse"));
		data.material.name = name;
		data.gold = gold;
		data.gems = gems;
		data.stats = new WalkingStatsSerializable();
		data.attackStats = new AttackPlayerStatsSerial();
		data.prefsParams = stuffParams(PrefsKeys.StuffType.Character, index, visible);
		data.mass = 1;
		data.cameraDistance = 3;
		data.lookatHeight = 0.5f;
		return data;
	}

	/// <summary>
	/// The first item of each kind is owned; the second costs gold, the third gems.
	/// </summary>
	static List<StuffData> items(PrefsKeys.StuffType type, params string[] names)
	{
		List<StuffData> list = new List<StuffData>();
		for (int i = 0; i < names.Length; i++)
		{
			StuffData item = new StuffData();
			item.displayName = names[i];
			GameObject prefab = Build.prefab(names[i]);
			item.Prefab = prefab;
			// Each item prefab gets a child named CenterPoint, and that child's transform is the
			// item's only center point.
			item.CenterPoint = new Transform[] { Build.obj("CenterPoint", prefab).transform };
			// Prices go by position: item 1 costs 100 gold and item 2 costs 10 gems, while item 0
			// and any item past index 2 cost nothing.
			item.gold = i == 1 ? 100 : 0;
			item.gems = i == 2 ? 10 : 0;
			item.prefsParams = stuffParams(type, i, true);
			list.Add(item);
		}
		return list;
	}

	static StuffParams stuffParams(PrefsKeys.StuffType type, int index, bool visible)
	{
		StuffParams p = new StuffParams();
		p.type = type;
		p.index = index;
		// Only index 0 starts unlocked and purchased; every other index starts locked whatever its
		// visible flag.
		p.unlocked = index == 0;
		p.purchased = index == 0;
		p.visible = visible;
		return p;
	}

	static GameObject characterPrefab(string name)
	{
		GameObject cat = Build.prefab(name);
		cat.layer = playerLayer;
		cat.AddComponent<Rigidbody>();
		cat.AddComponent<CapsuleCollider>();
		CharacterStats stats = cat.AddComponent<CharacterStats>();
		stats.walkStats = cat.AddComponent<WalkingStats>();
		stats.attackStats = cat.AddComponent<AttackPlayerStats>();
		stats.characterRenderer = Build.obj<SkinnedMeshRenderer>("Body", cat);
		stats.hatGrip = Build.obj("HatGrip", cat).transform;
		stats.collarGrip = Build.obj("CollarGrip", cat).transform;
		stats.glassesGrip = Build.obj("GlassesGrip", cat).transform;
		cat.AddComponent<CollisionHandler>();
		InteractionStats interactions = cat.AddComponent<InteractionStats>();
		// The character allows every value of InteractionType, read from the enum when the prefab
		// is built.
		interactions.interactionsAvailable = new List<InteractionController.InteractionType>(
			(InteractionController.InteractionType[])System.Enum.GetValues(typeof(InteractionController.InteractionType)));
		interactions.interactionHandle = cat.transform;
		Animation animation = cat.AddComponent<Animation>();
		// Eight empty one-second clips are registered under their own names; the names handed to
		// WalkAnimations and InteractionAnimations below refer to these clips.
		foreach (string clip in new[] { "idle", "walk", "run", "jump", "doubleJump", "scratch", "bite", "focus" })
		{
			AnimationClip c = new AnimationClip();
			c.name = clip;
			c.length = 1;
			// The idle and movement clips loop while they play.
			c.wrapMode = clip == "idle" || clip == "walk" || clip == "run" ? WrapMode.Loop : WrapMode.Default;
			animation.AddClip(c, clip);
		}
		WalkAnimations walk = cat.AddComponent<WalkAnimations>();
		walk.idle = "idle";
		walk.walk = "walk";
		walk.run = "run";
		walk.jump = "jump";
		walk.doubleJump = "doubleJump";
		walk.isAttackAnimRandom = true;
		walk.attackAnimations = new List<string> { "scratch", "bite" };
		cat.AddComponent<InteractionAnimations>().focusAnimations = new List<string> { "focus" };
		cat.AddComponent<InteractionAnimationManager>();
		return cat;
	}

	/// <summary>
	/// The street map, a first house level unlocked by default, and two levels each unlocked by a score reward of
	/// the one before or bought with gems.
	/// </summary>
	static List<LevelData> levels()
	{
		// Arguments are display name, scene name, type, number, unlocked by default and gem price.
		// Attic has the House type with number 1, so only its number tells it apart from House.
		LevelData map = level("Street", "Street", PrefsKeys.LevelType.Map, 0, true, 0);
		LevelData house = level("House", "House", PrefsKeys.LevelType.House, 0, true, 0);
		LevelData attic = level("Attic", "Attic", PrefsKeys.LevelType.House, 1, false, 20);
		LevelData garden = level("Garden", "Garden", PrefsKeys.LevelType.Garden, 0, false, 30);
		// Rewards in rising point order: on House, 500 points give 50 gold, 1000 unlock Attic and
		// 2000 give 5 gems; on Attic, 800 give 100 gold and 1500 unlock Garden.
		house.rewards.Add(money(500, 50, 0));
		// The unlock reward keeps the target level's own levelParams object rather than a new one
		// with equal values.
		house.rewards.Add(unlock(1000, attic.levelParams));
		house.rewards.Add(money(2000, 0, 5));
		attic.rewards.Add(money(800, 100, 0));
		attic.rewards.Add(unlock(1500, garden.levelParams));
		return new List<LevelData> { map, house, attic, garden };
	}

	static LevelData level(string displayName, string sceneName, PrefsKeys.LevelType type, int number, bool unlocked, int gems)
	{
		LevelData data = new LevelData();
		data.displayName = displayName;
		data.sceneName = sceneName;
		data.levelParams = new LevelParams(type, number, 0);
		data.levelPrefs = new LevelPrefs();
		data.unlockedByDefault = unlocked;
		data.gems = gems;
		// Every level shares these scoring values; only name, scene, params, default unlock and
		// gem price differ between levels.
		data.pointsStartGivingGold = 100;
		data.pointsForOneGold = 10;
		data.pointsOneStar = 300;
		data.pointsTwoStar = 1000;
		data.pointsThreeStar = 2000;
		data.gemsOneStar = 1;
		data.gemsTwoStar = 2;
		data.gemsThreeStar = 3;
		data.rewards = new List<RewardData>();
		return data;
	}

	static RewardData money(int points, int gold, int gems)
	{
		RewardData reward = new RewardData();
		reward.type = RewardData.RewardType.Money;
		reward.pointsRequired = points;
		reward.gold = gold;
		reward.gems = gems;
		return reward;
	}

	static RewardData unlock(int points, LevelParams level)
	{
		RewardData reward = new RewardData();
		reward.type = RewardData.RewardType.Level;
		reward.pointsRequired = points;
		reward.levelParams = level;
		return reward;
	}
}
