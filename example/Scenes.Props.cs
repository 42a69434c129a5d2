/*
 * Builds one object for each level prop, sets its components' inspector values, and registers the
 * SoundManager groups that those values name. Props are linked to each other through receiver
 * objects and method-name strings, so any object used as a receiver is created before the line
 * that links it. The prop helpers place solid objects, with a BoxCollider and a Rigidbody, in a
 * row at z = 5. The trigger helpers place objects with a trigger BoxCollider and no Rigidbody at z
 * = -5, so the x argument sets a prop's slot along the row. Interactions get a USSequencer child,
 * and sequenceEvent adds timed events to it.
 */
using System.Collections.Generic;
using UnityEngine;
using WellFired;

/// <summary>
/// One of each level prop with its inspector values, and the sound groups they play. The player is
/// "Player" (layer 15); "Ball" and "Yarn" are toys (layer 8, the ball tagged Toy), "Floor" is plain.
/// </summary>
public static partial class Scenes
{
	/// <summary>
	/// A layer number for prop's layer argument; as a mask it becomes 1 &lt;&lt; 8 = 256.
	/// </summary>
	const int toyLayer = 8;

	static partial void buildProps(LevelData level)
	{
		SoundManager sounds = SoundManager.Instance;
		// Each group gets its lowercased name as its one entry, so "GlassCrash" gets "glasscrash".
		foreach (string group in new[] { "Ceramic", "Glass", "Book", "GlassCrash", "BookCrash", "Woof", "Clap", "Yelp", "Tick",
			"Chime", "TVNoise", "Pump", "DoorOpen", "DoorClose", "Scratch", "Eat", "ChestOpen", "Gift", "Snore" })
			sounds.addGroup(group, group.ToLower());
		// The piano group has three entries, and the piano later names "piano_c" as its specific
		// sound.
		sounds.addGroup("Piano", "piano_c", "piano_e", "piano_g");
		// These are bit masks, not layer numbers: with the player on layer 15, player = 1 << 15 =
		// 32768, and toys = 256.
		int player = 1 << GameData.playerLayer, toys = 1 << toyLayer;
		// The scene must already hold an object named GameflowController, or GetComponent is
		// called on null.
		GameflowController flow = GameObject.Find("GameflowController").GetComponent<GameflowController>();

		// Toys to hit and trigger things with.
		prop("Ball", 1, toyLayer).tag = "Toy";
		// Yarn is on the toy layer but has no Toy tag, so the tip zone below, which requires the
		// tag, reacts only to the ball.
		prop("Yarn", 2, toyLayer);

		// Scoring.
		Points vase = prop<Points>("Vase", 3);
		vase.PointsForMess = 30;
		vase.soundOnCollision = Points.materialType.Ceramic;
		// Pushed moves the vase a short way along each hit's relative velocity.
		vase.gameObject.AddComponent<Pushed>();

		PointsOnCollision bottle = prop<PointsOnCollision>("Bottle", 4);
		// The player's hits give instant points, and toy hits give conditional points.
		onCollision(bottle, 40, Points.materialType.Glass, PointsOnCollision.CrashSounds.GlassCrash, player, toys);
		// ChangeCustomColor's Start assigns renderer.material, so the bottle needs a renderer
		// before that runs.
		bottle.gameObject.AddComponent<MeshRenderer>();
		bottle.gameObject.AddComponent<PrefabEvolution.EvolvePrefab>();
		Material green = new Material(Shader.Find("Diffuse"));
		green.name = "Green";
		bottle.gameObject.AddComponent<ChangeCustomColor>().newMaterial = green;
		FractureReplace replace = bottle.gameObject.AddComponent<FractureReplace>();
		replace.isReplaceImmediate = true;
		// The replacement is built once here and handed to FractureReplace as its fractured
		// object.
		replace.fracturedObject = fracturedBottle();

		// The combo asks for 3 items, with at most 1 second between hits, and gives 50 gold the
		// first time and 5 after that.
		Combo books = Build.obj<Combo>("Books");
		books.comboName = "Book avalanche";
		books.comboID = "books";
		books.levelUniqueID = true;
		books.partialName = "Books";
		books.maxTimeBetweenHits = 1f;
		books.requiredItems = 3;
		books.rewardFirstTime = money(50);
		books.rewardNextTime = money(5);
		// The sparkles object is the combo's main receiver, and the hint zone and the scratcher
		// later reuse it.
		books.customReceiver = prop<ParticleSystem>("Sparkles", 5).gameObject;
		books.customReceiver.AddComponent<ParticleController>();
		books.methodName = "playParticleEffect";
		PlaySimpleSound chime = prop<PlaySimpleSound>("Chime", 6);
		// The chime does not play on start, so it sounds only when a receiver entry calls
		// playSound on it.
		chime.playOnStart = false;
		chime.sound = sound("Chime");
		books.tipForThisCombo = tip("BooksTip", "Knock all three books down at once!", 20f);
		// The three books share x = 7 and are children of the combo object. A conditional mask of
		// 0 holds no layer, so toy hits give them no conditional points.
		for (int i = 1; i <= 3; i++)
			onCollision(prop<PointsOnCollision>("Book" + i, 7, 0, books.gameObject), 10, Points.materialType.Book,
				PointsOnCollision.CrashSounds.BookCrash, player, 0);

		PlaySoundOnTouch piano = prop<PlaySoundOnTouch>("Piano", 8);
		piano.soundGroup = "Piano";
		piano.soundToPlay = "piano_c";
		// Besides its main receiver, the combo calls the chime's playSound and the piano's
		// playRandomSoundFromGroup. Both objects exist before this assignment.
		books.additionalReceiverData = new[] { new ComboReceiverData { receiver = chime.gameObject, method = "playSound" },
			new ComboReceiverData { receiver = piano.gameObject, method = "playRandomSoundFromGroup" } };
		// Entered only by the player, the hint shows yellow text once, plays the piano's specific
		// sound and starts the sparkles.
		CustomTrigger hint = trigger("HintZone", 9, player);
		hint.textWhenEntered = "Careful with the vase!";
		hint.textColor = Color.yellow;
		hint.callObject = piano.gameObject;
		hint.methodName = "playSpecificSound";
		hint.otherObjectsToCall = new List<EventReceiverData> { new EventReceiverData { receiver = books.customReceiver, method = "playParticleEffect" } };
		// Its state is kept in prefs under "hintZone" for this level only.
		hint.saveInPrefs = true;
		hint.prefsID = "hintZone";
		hint.isLevelExclusive = true;
		hint.showTextOnce = true;
		hint.points = 20;
		// The collider comes back 5 seconds after it is triggered.
		hint.reactivateColliderLater = true;
		hint.timeToReactivate = 5f;
		// Its mask admits only the toy layer, and the tag check narrows that to the ball. Its
		// collider stays in place afterwards.
		CustomTrigger toyTip = trigger("TipZone", 10, toys);
		toyTip.textWhenEntered = "Cats love a ball of wool";
		toyTip.tipInsteadOfText = true;
		toyTip.isTagRequired = true;
		toyTip.tagIfRequired = "Toy";
		toyTip.destroyCollider = false;

		// Collectibles.
		trigger<GoldScript>("Coin", 11).value = GoldScript.GoldValue.value20;
		OpenDoors cupboard = prop<OpenDoors>("Cupboard", 12);
		// The cupboard door is an Animation child with a one-second "door_open" clip, and it is
		// the cupboard's only animation.
		Animation door = Build.obj<Animation>("CupboardDoor", cupboard.gameObject);
		door.clip = new AnimationClip("door_open", 1f);
		cupboard.animations = new List<Animation> { door };
		cupboard.soundOpen = sound("DoorOpen");
		cupboard.soundClose = sound("DoorClose");
		// When the player touches the key, it calls the cupboard's open, plays the chime and
		// destroys the padlock prop.
		KeyCollision key = trigger<KeyCollision>("Key", 13);
		key.collisionMask = player;
		key.eventReceiver = cupboard.gameObject;
		key.methodName = "open";
		key.otherObjectsToCall = new List<EventReceiverData> { new EventReceiverData { receiver = chime.gameObject, method = "playSound" } };
		key.objectsToDestroyOnCollect = new List<GameObject> { prop("Padlock", 14) };
		Interaction chest = interaction("Chest", 15, InteractionController.InteractionType.turn_on, 1f, false);
		// Its own trigger is off: only the key opens it, and the cupboard shuts as it ends.
		chest.collider.enabled = false;
		chest.startAutomatically = true;
		chest.completedText = "Treasure!";
		chest.pointsForCompletion = 50;
		// The chest sound fires at 0.2 s, and the cupboard's close fires at 1 s, the sequence's
		// full duration.
		sequenceEvent<PlaySoundEffect>(chest, 0.2f, 0).sound = sound("ChestOpen");
		CallCustomMethod shut = sequenceEvent<CallCustomMethod>(chest, 1f, 0);
		shut.eventReceiver = cupboard.gameObject;
		shut.methodName = "close";
		key.keyInteraction = chest;

		// The hat prefab becomes a trigger gift that gives hat number 1 and selects it.
		GameObject hatGift = Build.prefab("HatGift");
		AddCustomStuff hat = gift(hatGift, PrefsKeys.StuffType.Hat, 1, player);
		hat.isSelecting = true;
		// The scene must hold an object named ObjectInitializer with a StuffInitializer.
		hat.stuffInitializer = GameObject.Find("ObjectInitializer").GetComponent<StuffInitializer>();
		hat.playSound = true;
		hat.sound = sound("Gift");
		// Chance 1 the first time and 0 on later times, so the hat spawns on the first visit only.
		// Its counts are kept per level.
		RandomSpawner hats = spawner("HatSpawner", 16, "hatGift", hatGift, 1f, 0f);
		hats.isLevelExclusive = true;
		GameObject coin = Build.prefab("Coin");
		// The coin prefab gets a trigger sphere and GoldScript, so each spawned copy is a
		// collectible.
		coin.AddComponent<SphereCollider>().isTrigger = true;
		coin.AddComponent<GoldScript>();
		RandomSpawner coins = spawner("CoinSpawner", 17, "coinSpawner", coin, 1f, 1f);
		// At most 2 coins spawn, and at most 1 can be used.
		coins.maxSpawnCount = 2;
		coins.maxUsedCount = 1;
		// The collar is a solid prop and also carries a trigger sphere, so the player can collect
		// it by touch. Unlike the hat, it is not given instantly.
		AddCustomStuff collar = gift(prop("CollarGift", 18), PrefsKeys.StuffType.Collar, 2, player);
		collar.isInstant = false;
		// The returned TipInvoke is not kept; the tip only needs to exist.
		tip("TipSpot", "Scratch the post for points", 5f);

		// Interactions.
		CameraEyes eyes = Build.obj<CameraEyes>("CameraEyes", GameObject.Find("Main Camera"));
		eyes.eyelids = Build.panel("Eyelids", eyes.gameObject);
		// The scratcher's 3-second timeline runs as follows: resources 0–2.5 s, camera matching
		// 0–2.9 s, scratch sound at 0.5 s, eyes close at 1 s and open at 2 s, end point at 2.6 s,
		// sparkles at 2.7 s, animations end at 2.8 s and the sequence ends at 3 s.
		Interaction scratcher = interaction("Scratcher", 20, InteractionController.InteractionType.scratch, 3f, true);
		scratcher.startingText = "Scratch time!";
		scratcher.completedText = "Claws sharpened";
		scratcher.pointsForCompletion = 100;
		scratcher.partialPoints = 5;
		scratcher.partialGold = 3;
		scratcher.freezePlayersRigidbody = true;
		scratcher.playerHandle = Build.obj("ScratcherHandle", scratcher.gameObject).transform;
		// This event runs for 2.5 seconds, and giveResources hands out the partial points and gold
		// set above.
		sequenceEvent<PartialResourcesAndProgress>(scratcher, 0f, 2.5f).giveResources = true;
		sequenceEvent<PlayMoveAnimation>(scratcher, 0f, 0).speed = 1f;
		SetRotateToPoint rotate = sequenceEvent<SetRotateToPoint>(scratcher, 0f, 0);
		rotate.pointToSet = Build.obj("ScratcherLookPoint", scratcher.gameObject).transform;
		rotate.rotateTowards = scratcher.transform;
		rotate.thisInteraction = scratcher;
		sequenceEvent<MatchFinalCameraPointWithActiveCamera>(scratcher, 0f, 2.9f).finalCameraPoint = Build.obj("ScratcherCameraPoint", scratcher.gameObject).transform;
		sequenceEvent<PlaySoundEffect>(scratcher, 0.5f, 0).sound = sound("Scratch");
		sequenceEvent<WinkEyes>(scratcher, 1f, 0).eyes = eyes;
		WinkEyes open = sequenceEvent<WinkEyes>(scratcher, 2f, 0);
		open.eyes = eyes;
		open.shouldOpen = true;
		// The end correction starts at the rotate event's look point, so it needs
		// rotate.pointToSet to be set first.
		CorrectEndPoint end = sequenceEvent<CorrectEndPoint>(scratcher, 2.6f, 0);
		end.goFromPoint = rotate.pointToSet;
		end.goToPoint = Build.obj("ScratcherEndPoint", scratcher.gameObject).transform;
		CallCustomMethod call = sequenceEvent<CallCustomMethod>(scratcher, 2.7f, 0);
		call.eventReceiver = books.customReceiver;
		call.methodName = "playParticleEffect";
		sequenceEvent<EndAllAnimations>(scratcher, 2.8f, 0);
		sequenceEvent<CustomEndSequence>(scratcher, 3f, 0);

		// The bowl starts by itself and shows its starting text as a tip.
		Interaction bowl = interaction("Bowl", 21, InteractionController.InteractionType.eat, 1.5f, false);
		bowl.startAutomatically = true;
		bowl.tipInsteadOfStartingText = true;
		bowl.startingText = "Yum";
		bowl.completedText = "Full belly";
		bowl.pointsForCompletion = 30;
		sequenceEvent<PlaySoundEffect>(bowl, 0.2f, 0).sound = sound("Eat");
		Interaction nap = interaction("NapSpot", 22, InteractionController.InteractionType.sleep, 2f, true);
		nap.startingText = "Zzz";
		nap.completedText = "Rested";
		sequenceEvent<PlaySoundEffect>(nap, 0.5f, 0).sound = sound("Snore");
		// The nap also starts through SetAutomaticAndStartInteraction, and the Cushion trigger
		// below calls its proceed.
		nap.gameObject.AddComponent<SetAutomaticAndStartInteraction>().inter = nap;
		// The street's intro at the player's spawn point; the game starts as it ends.
		if (level.levelParams.type == PrefsKeys.LevelType.Map)
		{
			Interaction intro = interaction("Intro", 1, InteractionController.InteractionType.start, 3f, true);
			// The scene must hold a DefaultSpawnPoint. The x = 1 passed above is overwritten here.
			intro.transform.position = GameObject.Find("DefaultSpawnPoint").transform.position;
			intro.startingText = "Welcome to the street!";
			CallCustomMethod begin = sequenceEvent<CallCustomMethod>(intro, 3f, 0);
			begin.eventReceiver = flow.gameObject;
			begin.methodName = "actualGameStart";
		}

		// Sounds and props.
		GameObject dog = prop("Dog", 23);
		// The dog's components get an AudioSource to play on.
		dog.AddComponent<AudioSource>();
		CharacterSounds woof = dog.AddComponent<CharacterSounds>();
		woof.regularSounds = sound("Woof");
		woof.playRegularSound = true;
		woof.randomSoundFrequency = false;
		// With random frequency off, barks come at most 8 seconds apart.
		woof.maxPeriodBetweenSounds = 8f;
		NPCAnimationSound npc = dog.AddComponent<NPCAnimationSound>();
		npc.clapSound = sound("Clap");
		npc.hitSound = sound("Yelp");
		npc.barkSound = sound("Woof");
		PlaySimpleSound clock = prop<PlaySimpleSound>("Clock", 24);
		// The clock keeps the AudioSource it plays on, and after a 1-second delay it loops the
		// tick.
		clock.audioSource_ = clock.gameObject.AddComponent<AudioSource>();
		clock.playLoop = true;
		clock.playDelay = 1f;
		clock.sound = sound("Tick");
		TVScreen tv = prop<TVScreen>("TV", 25);
		tv.gameObject.AddComponent<AudioSource>();
		// The TV gets a renderer with its own Diffuse material, and it changes screens every 2
		// seconds.
		tv.gameObject.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Diffuse"));
		tv.changeScreenRepeatRate = 2f;
		tv.tvSound = sound("TVNoise");
		// The player near the dog, a toy knocked onto the TV, the player on the nap cushion.
		CustomTrigger dogZone = trigger("DogZone", 23, player);
		dogZone.callObject = dog;
		dogZone.methodName = "playClapSound";
		dogZone.otherObjectsToCall = new List<EventReceiverData> { new EventReceiverData { receiver = dog, method = "playBarkSound" } };
		// A toy entering at the TV calls destroyTV and makes the dog yelp.
		CustomTrigger tvZone = trigger("TVZone", 25, toys);
		tvZone.callObject = tv.gameObject;
		tvZone.methodName = "destroyTV";
		tvZone.otherObjectsToCall = new List<EventReceiverData> { new EventReceiverData { receiver = dog, method = "playHitSound" } };
		// When the player enters, it advances the nap, stops the clock's tick and stops the
		// sparkles.
		CustomTrigger cushion = trigger("Cushion", 19, player);
		cushion.callObject = nap.gameObject;
		cushion.methodName = "proceed";
		cushion.otherObjectsToCall = new List<EventReceiverData> { new EventReceiverData { receiver = clock.gameObject, method = "stopSound" },
			new EventReceiverData { receiver = books.customReceiver, method = "stopParticleEffect" } };

		BalloonFactory pump = trigger<BalloonFactory>("BalloonPump", 26);
		pump.BalloonPrefab = Build.prefab("Balloon");
		((GameObject)pump.BalloonPrefab).AddComponent<Rigidbody>();
		pump.spawnPosition = Build.obj("Nozzle", pump.gameObject).transform;
		pump.pumpAnimation = new AnimationClip("pump", 1f);
		pump.sound = sound("Pump");
		// This is the trigger BoxCollider that trigger() added.
		pump.triggerCollider = pump.collider;
		// A second trigger component on the pump calls spawnBalloon when the player enters.
		// Because its collider is kept, the pump can spawn balloons again.
		CustomTrigger pumpTrigger = pump.gameObject.AddComponent<CustomTrigger>();
		pumpTrigger.triggerMask = player;
		pumpTrigger.destroyCollider = false;
		pumpTrigger.callObject = pump.gameObject;
		pumpTrigger.methodName = "spawnBalloon";

		SimpleRotate fan = prop<SimpleRotate>("Fan", 27);
		fan.rotationSpeed = new Vector3(0, 180, 0);
		// The fan rotates only at quality level 2 and above.
		fan.gameObject.AddComponent<QualityRotationEnabler>().requiredLevelToRotate = 2;
		Transform fanTip = Build.obj("FanTip", fan.gameObject).transform;
		// The tip sits 1 unit out on the fan's local x, so it circles with the fan. The moth
		// follows it and the owl watches it.
		fanTip.localPosition = new Vector3(1, 0, 0);
		prop<FollowPoint>("Moth", 28).target = fanTip;
		prop<simpleLookat>("Owl", 29).target = fanTip;

		SetRigidbodyOnCollision picture = prop<SetRigidbodyOnCollision>("Picture", 30);
		picture.instantPointsMask = player;
		picture.conditionalPointsMask = toys;
		picture.useGravityAfterCollision = true;
		// The picture hangs still, being kinematic and without gravity, until a collision switches
		// gravity on.
		picture.rigidbody.isKinematic = true;
		picture.rigidbody.useGravity = false;

		LiteVersionController lite = Build.obj<LiteVersionController>("LiteVersion");
		lite.GF = flow;
		lite.Doors = new[] { prop("LiteDoor", 31, 0, lite.gameObject) };
		lite.TriggerObjects = new[] { prop<ShowPopupOnCollision>("BuyFullWall", 32, 0, lite.gameObject).gameObject };
		// The triggers and the colliders are the same one-element array, holding the popup wall.
		lite.ColliderObjects = lite.TriggerObjects;
	}

	/// <summary>
	/// A prop with a collider and a rigidbody, placed along the room.
	/// </summary>
	static GameObject prop(string name, float x, int layer = 0, GameObject parent = null)
	{
		// The object starts as a new object under the parent, or at the root when the parent is
		// null.
		GameObject go = Build.obj(name, parent);
		go.layer = layer;
		// Props sit on the z = 5 row, and spawners and triggers sit on the z = -5 row.
		go.transform.position = new Vector3(x, 0, 5);
		go.AddComponent<BoxCollider>();
		go.AddComponent<Rigidbody>();
		return go;
	}

	/// <summary>
	/// Returns the added component, so callers reach the object through .gameObject.
	/// </summary>
	static T prop<T>(string name, float x, int layer = 0, GameObject parent = null) where T : Component
	{
		return prop(name, x, layer, parent).AddComponent<T>();
	}

	/// <summary>
	/// Trigger objects are created at the root, on the default layer, with no Rigidbody.
	/// </summary>
	static GameObject trigger(string name, float x)
	{
		GameObject go = Build.obj(name);
		go.transform.position = new Vector3(x, 0, -5);
		go.AddComponent<BoxCollider>().isTrigger = true;
		return go;
	}

	static T trigger<T>(string name, float x) where T : Component
	{
		return trigger(name, x).AddComponent<T>();
	}

	/// <summary>
	/// The mask is a bit mask, such as player or toys, and not a layer number.
	/// </summary>
	static CustomTrigger trigger(string name, float x, int mask)
	{
		CustomTrigger t = trigger<CustomTrigger>(name, x);
		t.triggerMask = mask;
		return t;
	}

	static void onCollision(PointsOnCollision p, int points, Points.materialType material, PointsOnCollision.CrashSounds crash, int instant, int conditional)
	{
		p.PointsForMess = points;
		p.soundOnCollision = material;
		p.crashSound = crash;
		p.instantPointsMask = instant;
		p.conditionalPointsMask = conditional;
	}

	/// <summary>
	/// Only the group name is set. The clip list stays null, and volume and pitch keep their 1f
	/// defaults.
	/// </summary>
	static AnimationSoundSerialized sound(string group)
	{
		AnimationSoundSerialized s = new AnimationSoundSerialized();
		s.useGroup = true;
		s.group = group;
		return s;
	}

	static RewardData money(int gold)
	{
		RewardData r = new RewardData();
		r.type = RewardData.RewardType.Money;
		r.gold = gold;
		return r;
	}

	/// <summary>
	/// The text is stored as a localization key. Setting the minimum and maximum to the same value
	/// gives a fixed delay, such as 5 s, and a 3-second fade.
	/// </summary>
	static TipInvoke tip(string name, string text, float delay)
	{
		TipInvoke t = Build.obj<TipInvoke>(name);
		t.textLocalizationKey = text;
		t.invokeAfterMin = t.invokeAfterMax = delay;
		t.autoFadeDuration = 3f;
		return t;
	}

	/// <summary>
	/// The gift gets a trigger sphere and a Stuff reward of the given type and index. It is removed
	/// when an object in the mask touches it.
	/// </summary>
	static AddCustomStuff gift(GameObject go, PrefsKeys.StuffType type, int index, int mask)
	{
		go.AddComponent<SphereCollider>().isTrigger = true;
		AddCustomStuff stuff = go.AddComponent<AddCustomStuff>();
		stuff.rewardToGive = new RewardData();
		stuff.rewardToGive.type = RewardData.RewardType.Stuff;
		stuff.rewardToGive.stuffType = type;
		stuff.rewardToGive.stuffIndex = index;
		stuff.useTrigger = true;
		stuff.destroyOnCollision = true;
		stuff.triggerMask = mask;
		return stuff;
	}

	/// <summary>
	/// Spawns a copy of the prefab, or else shows its hidden Fallback child, keeping the counts in prefs.
	/// </summary>
	static RandomSpawner spawner(string name, float x, string prefsID, GameObject prefab, float firstChance, float nextChance)
	{
		RandomSpawner s = Build.obj<RandomSpawner>(name);
		s.transform.position = new Vector3(x, 0, -5);
		s.isObjectAPrefab = true;
		s.objectToSpawn = prefab;
		s.objectToSpawnIfNot = Build.panel(name + "Fallback", s.gameObject);
		s.spawnChanceFirstTime = firstChance;
		s.spawnChanceNextTime = nextChance;
		s.saveInPrefs = true;
		s.prefsID = prefsID;
		return s;
	}

	static Interaction interaction(string name, float x, InteractionController.InteractionType type, float duration, bool cinematic)
	{
		Interaction i = trigger<Interaction>(name, x);
		i.type = type;
		i.changesStateToCinematic = cinematic;
		i.sequence = Build.obj<USSequencer>(name + "Sequence", i.gameObject);
		i.sequence.Duration = duration;
		return i;
	}

	/// <summary>
	/// Each event is a child of the sequence named after its type, so two WinkEyes events become
	/// two siblings with the same name. A duration of 0 is used for events that fire once.
	/// </summary>
	static T sequenceEvent<T>(Interaction owner, float fireTime, float duration) where T : USEventBase
	{
		T e = Build.obj<T>(typeof(T).Name, owner.sequence.gameObject);
		e.FireTime = fireTime;
		e.Duration = duration;
		return e;
	}

	/// <summary>
	/// The bottle's fractured replacement: two chunks that come loose when it crashes.
	/// </summary>
	static GameObject fracturedBottle()
	{
		GameObject root = Build.prefab("BottleFractured");
		root.AddComponent<BoxCollider>();
		root.AddComponent<Rigidbody>();
		FracturedObject fractured = root.AddComponent<FracturedObject>();
		for (int i = 1; i <= 2; i++)
		{
			GameObject chunk = Build.prefab("BottleChunk" + i);
			chunk.transform.parent = root.transform;
			chunk.AddComponent<BoxCollider>().enabled = false;
			chunk.AddComponent<Rigidbody>().isKinematic = true;
			// Two materials per chunk give ChangeColorFractured both indices: 0 for the outside
			// and 1 for the inside.
			chunk.AddComponent<MeshRenderer>().sharedMaterials = new[] { new Material(Shader.Find("Diffuse")), new Material(Shader.Find("Diffuse")) };
			chunk.AddComponent<ChunkSoundOnCollision>().soundOnCollision = Points.materialType.Glass;
			// Each chunk is listed in the root's fractured object, in order 1 then 2.
			fractured.ListFracturedChunks.Add(chunk.AddComponent<FracturedChunk>());
		}
		root.AddComponent<customFracture>();
		root.AddComponent<ChangeColorFractured>();
		// The root's PointsOnCollision keeps its default values.
		root.AddComponent<PointsOnCollision>();
		return root;
	}
}

/// <summary>
/// Stands in for the physics a hit sets going: the object slides for a tenth of a second at the hit's speed.
/// </summary>
public class Pushed : MonoBehaviour
{
	void OnCollisionEnter(Collision col)
	{
		// A hit with a relative velocity of (2, 0, 0) moves the object 0.2 units along x.
		transform.position += col.relativeVelocity * 0.1f;
	}
}
