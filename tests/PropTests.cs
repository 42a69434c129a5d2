/*
 * Plays the House level's props with typed lines. Hit sends a collision between two named objects,
 * with a number. Enter and leave send trigger contacts, tap calls a component method, and wait
 * advances time. The printed sounds, labels and panels are then matched, often in exact order.
 * level loads House through a restart so prefs set beforehand are read at load. Passing an earlier
 * Play restarts from its saved prefs, which is how the tests check what lasts between runs: spawn
 * counts, finished combos and shown hints.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using WellFired;
using Xunit;

/// <summary>
/// The level's props, played in the House level with typed lines (see Scenes.Props.cs for their names).
/// </summary>
public class PropTests
{
	/// <summary>
	/// Key for reading the House level's saved combo and interaction state.
	/// </summary>
	static readonly LevelParams house = new LevelParams(PrefsKeys.LevelType.House, 0, 0);

	/// <summary>
	/// The House level past its first launch (no tutorial) at quality 2, running; setup may change prefs before the load.
	/// </summary>
	static Play level(Play previous = null, System.Action setup = null)
	{
		// Only a new run gets the first-launch and quality prefs. An earlier Play already has them
		// in its folder.
		if (previous == null)
		{
			previous = new Play("House");
			PrefsKeysMain.setFirstLaunch(false);
			// The fractured props are used from quality 2.
			PrefsKeysMain.setQuality(2);
		}
		// setup runs before the restart, so its prefs are saved and read when House loads.
		setup?.Invoke();
		Play play = previous.restart("House");
		// Six seconds let the level start. Output printed meanwhile stays reachable through
		// play.all.
		play.run("wait 6");
		return play;
	}

	static string run(Play play, params string[] lines)
	{
		// Strips carriage returns so expected text can be written with plain newlines.
		return play.run(lines).Replace("\r", "");
	}

	static T find<T>(string name)
	{
		// The name must exist: GameObject.Find returns null otherwise, and the GetComponent call
		// then throws.
		return GameObject.Find(name).GetComponent<T>();
	}

	static int count(string text, string part)
	{
		// Escapes the part so characters such as + are matched literally. Matches are counted
		// without overlap.
		return Regex.Matches(text, Regex.Escape(part)).Count;
	}

	[Fact]
	public void scoringByDistanceImpactComboAndTriggerShowsOnTheHud()
	{
		Play play = level();
		// A hit at 0.5 only sounds. Over the hits at 1 and 2, exactly one Vase +30 label is
		// expected.
		string s = run(play, "hit Vase Player 0.5", "wait 1");
		Assert.Contains("sound ceramic", s);
		Assert.DoesNotContain("Vase +", s);
		s = run(play, "hit Vase Player 1", "wait 1", "hit Vase Player 2", "wait 1");
		Assert.Equal(1, count(s, "label SmallLabel: Vase +30"));

		// Bottle hits at 1 and 2 only make a glass sound. At 4 the bottle breaks, scores 40, and
		// its first chunk detaches.
		s = run(play, "hit Bottle Floor 1", "hit Bottle Ball 2");
		Assert.Equal("sound glass\n", s);
		s = run(play, "hit Bottle Ball 4");
		Assert.Contains("label PointsLabel: 40\nlabel SmallLabel: Bottle +40\nsound glasscrash", s);
		Assert.True(find<FracturedChunk>("BottleChunk1").IsDetachedChunk);

		// Three book hits in a row build the combo to x3. Completing it adds 100 points, pays 50
		// gold on this first completion, plays its sounds and starts the sparkles.
		s = run(play, "hit Book1 Player 1", "hit Book2 Player 1", "hit Book3 Player 1");
		Assert.Contains("label SmallLabel: Book1 +10", s);
		Assert.Contains("label SmallLabel: Book2 +10", s);
		Assert.Contains("label MediumLabel: Books x2", s);
		Assert.Contains("label MediumLabel: Books x3\nlabel PointsLabel: 160\nlabel BigLabel: Book avalanche\n + 100\nsound combo_completed\nlabel GoldLabel: 50\nsound gold\nsound chime\nsound piano_", s);
		Assert.True(find<ParticleSystem>("Sparkles").isPlaying);

		// The hint zone shows its hint and scores 20, then disables its collider. It is enabled
		// again after 5.1 seconds, and its interaction is saved as finished for the House level.
		s = run(play, "wait 3", "enter HintZone Player");
		Assert.Contains("label BigLabel: Careful with the vase!\nsound piano_c\nlabel PointsLabel: 20\nlabel SmallLabel:  +20", s);
		Assert.False(find<Collider>("HintZone").enabled);
		play.run("wait 5.1");
		Assert.True(find<Collider>("HintZone").enabled);
		Assert.True(PrefsKeysInteractions.getInteractionFinished("hintZone", house));
	}

	[Fact]
	public void collectiblesGiveGoldKeysItemsSpawnsAndTips()
	{
		Play play = level();
		// The scratching-post tip was shown exactly once while the level started.
		Assert.Equal(1, count(play.all, "label TipText: Scratch the post for points"));
		string s = run(play, "enter Coin Player", "wait 0.1");
		// A coin pays 20 gold and is removed.
		Assert.Contains("label GoldLabel: 20\nsound gold", s);
		Assert.Null(GameObject.Find("Coin"));

		// The chest stays shut until the key is taken. Then the cupboard door opens, the chest
		// opens, and the door closes again, with speed -1 playing door_open backwards. The padlock
		// and key are gone, and the treasure shows +50.
		Assert.DoesNotContain("chestopen", run(play, "enter Chest Player", "wait 1.5"));
		s = run(play, "enter Key Player", "wait 1.5");
		Assert.Contains("sound dooropen\nsound chime", s);
		Assert.Contains("sound chestopen", s);
		Assert.Contains("sound doorclose\nlabel BigLabel: Treasure!\n + 50", s);
		Assert.Equal(-1f, find<Animation>("CupboardDoor")["door_open"].speed);
		Assert.Null(GameObject.Find("Padlock"));
		Assert.Null(GameObject.Find("Key"));

		// The spawned hat gift unlocks and selects hat 1, putting the top hat on the player. The
		// spawned coin raises gold to 30.
		s = run(play, "enter HatGift(Clone) Player", "enter Coin(Clone) Player", "wait 0.1");
		Assert.Contains("sound gift", s);
		Assert.Contains("label GoldLabel: 30", s);
		Assert.NotNull(GameObject.Find("Player/HatGrip/Top hat"));
		Assert.Equal(1, PrefsKeys.getSelectedStuff(PrefsKeys.StuffType.Hat, -1));
		Assert.True(PrefsKeys.getStuffParam(PrefsKeys.StuffType.Hat, 1, PrefsKeys.StuffKey.Unlocked));

		// The collar gift unlocks collar 2 but leaves the collar selection at the default -1.
		s = run(play, "enter CollarGift Player", "wait 0.1");
		Assert.Contains("label InfoText: New item unlocked!", s);
		Assert.True(PrefsKeys.getStuffParam(PrefsKeys.StuffType.Collar, 2, PrefsKeys.StuffKey.Unlocked));
		Assert.Equal(-1, PrefsKeys.getSelectedStuff(PrefsKeys.StuffType.Collar, -1));

		// After the popup closes, invoking the tip spot does not show the scratching-post tip
		// again.
		s = run(play, "tap PopupController infoOkPressed", "tap TipSpot invokeTip", "wait 6");
		Assert.DoesNotContain("Scratch the post", s);
	}

	[Fact]
	public void interactionsAreOfferedPlayedAndEnded()
	{
		Play play = level();
		// The interaction button follows entering and leaving the scratcher's zone.
		Assert.Contains("panel InteractionButton shown", run(play, "enter Scratcher Player"));
		Assert.Contains("panel InteractionButton hidden", run(play, "leave Scratcher Player"));
		// Pressing interact starts a cinematic that hides jumping, freezes the player's rigidbody
		// and plays walk.
		string s = run(play, "enter Scratcher Player", "tap GuiBindings interactionPressed");
		Assert.Contains("label BigLabel: Scratch time!\npanel JumpButton hidden", s);
		Assert.True(GameState.Instance.cinematicAcive);
		Assert.True(find<Animation>("Player").IsPlaying("walk"));
		Assert.Equal(RigidbodyConstraints.FreezeAll, find<Rigidbody>("Player").constraints);

		// During the sequence the camera point is parented to the main camera, and eyelids show.
		// When the sequence ends it pays gold and 100 points, and the camera point returns under
		// Scratcher.
		s = run(play, "wait 1.2");
		Assert.Contains("sound scratch", s);
		Assert.Contains("panel Eyelids shown", s);
		Assert.Same(GameObject.Find("Main Camera").transform, GameObject.Find("ScratcherCameraPoint").transform.parent);
		s = run(play, "wait 2");
		Assert.Contains("label GoldLabel: 2", s);
		Assert.Contains("panel Eyelids hidden", s);
		Assert.Contains("label BigLabel: Claws sharpened\n + 100\npanel JumpButton shown", s);
		Assert.Contains("label PointsLabel: 100", s);
		Assert.False(GameState.Instance.cinematicAcive);
		Assert.True(find<Animation>("Player").IsPlaying("idle"));
		Assert.Same(GameObject.Find("Scratcher").transform, GameObject.Find("ScratcherCameraPoint").transform.parent);

		// The bowl starts eating, with a tip, sparkles and the clock sound.
		s = run(play, "enter Bowl Player");
		Assert.Contains("label TipText: Yum", s);
		Assert.True(find<ParticleSystem>("Sparkles").isPlaying && find<AudioSource>("Clock").isPlaying);
		// The cushion then pays 30 for the full belly and starts sleeping, which stops the clock
		// and sparkles. The cat is rested 2.5 seconds later.
		s = run(play, "wait 2", "enter Cushion Player");
		Assert.Contains("label TipText: Full belly\nlabel BigLabel:  + 30", s);
		Assert.Contains("label BigLabel: Zzz", s);
		Assert.False(find<AudioSource>("Clock").isPlaying);
		Assert.False(find<ParticleSystem>("Sparkles").isPlaying);
		Assert.Contains("label BigLabel: Rested", run(play, "wait 2.5"));
	}

	[Fact]
	public void soundsAndPropsPlayMoveAndBreak()
	{
		Play play = level();
		// The ambient sounds started during the six-second load.
		Assert.Contains("sound tvnoise", play.all);
		Assert.Contains("sound tick", play.all);
		Assert.Contains("sound music_house", play.all);
		// With the music stopped, the dog barks within three seconds. The dog zone claps, then
		// barks.
		string s = run(play, "tap MusicPlayer stopMusic", "wait 3");
		Assert.False(find<AudioSource>("MusicPlayer").isPlaying);
		Assert.Contains("sound woof", s);
		Assert.Equal("sound clap\nsound woof\n", run(play, "enter DogZone Player"));

		Assert.Contains("sound glasscrash", run(play, "hit Bottle Player 1"));
		// After the bottle breaks, hitting one of its chunks only makes the glass sound.
		Assert.Equal("sound glass\n", run(play, "hit BottleChunk1 Floor 2"));

		// The TV screen's texture is offset while it plays. A ball in the TV zone breaks it: the
		// offset then stays fixed over four seconds and the TV audio stops.
		Material screen = find<Renderer>("TV").material;
		Assert.NotEqual(Vector2.zero, screen.mainTextureOffset);
		Assert.True(find<AudioSource>("TV").isPlaying);
		Assert.Equal("sound yelp\n", run(play, "enter TVZone Ball"));
		Vector2 broken = screen.mainTextureOffset;
		play.run("wait 4");
		Assert.Equal(broken, screen.mainTextureOffset);
		Assert.False(find<AudioSource>("TV").isPlaying);

		// Twelve entries, two of them 0.1 seconds apart and ten 2.5 seconds apart, are expected to
		// give ten pump sounds and ten rigidbodies under the pump.
		s = run(play, "enter BalloonPump Player", "wait 0.1", "enter BalloonPump Player");
		for (int i = 0; i < 10; i++)
			s += run(play, "wait 2.5", "enter BalloonPump Player");
		Assert.Equal(10, count(s, "sound pump"));
		Assert.Equal(10, GameObject.Find("BalloonPump").GetComponentsInChildren<Rigidbody>().Length);

		// At quality 2 the bottle is fractured and the fan turns. The moth sits at the fan tip,
		// and the owl faces it to within a degree.
		Assert.NotNull(find<FracturedObject>("Bottle"));
		Transform tip = GameObject.Find("FanTip").transform;
		Vector3 before = tip.position;
		play.run("wait 0.5");
		Assert.NotEqual(before, tip.position);
		Assert.Equal(tip.position, GameObject.Find("Moth").transform.position);
		Assert.True(Vector3.Angle(GameObject.Find("Owl").transform.forward, tip.position - GameObject.Find("Owl").transform.position) < 1f);

		// A ball hit leaves the picture kinematic, and a player hit frees it to fall under
		// gravity.
		Rigidbody picture = find<Rigidbody>("Picture");
		play.run("hit Picture Ball 2");
		Assert.True(picture.isKinematic);
		play.run("hit Picture Player 1");
		Assert.False(picture.isKinematic);
		Assert.True(picture.useGravity);

		Assert.Null(GameObject.Find("LiteDoor"));
		// Hitting the buy wall opens an info popup, and its OK button opens a URL.
		Assert.Contains("panel InfoPopup shown", run(play, "hit BuyFullWall Player 1"));
		Assert.Contains("open url", run(play, "tap PopupController infoOkPressed"));

		// A restart at quality 1 removes the fractured bottle, and the fan tip stays still.
		play = level(play, () => PrefsKeysMain.setQuality(1));
		Assert.Null(find<FracturedObject>("Bottle"));
		before = GameObject.Find("FanTip").transform.position;
		play.run("wait 0.5");
		Assert.Equal(before, GameObject.Find("FanTip").transform.position);
	}

	[Fact]
	public void comboResetsWhenHitsAreTooFarApart()
	{
		Play play = level();
		// The 1.5-second gap after the first book breaks the chain. Book2 and Book3 reach only x2,
		// so the combo neither completes nor is saved as finished.
		string s = run(play, "hit Book1 Player 1", "wait 1.5", "hit Book2 Player 1", "hit Book3 Player 1", "wait 2");
		Assert.Contains("label SmallLabel: Book2 +10", s);
		Assert.Contains("label MediumLabel: Books x2", s);
		Assert.DoesNotContain("Books x3", s);
		Assert.DoesNotContain("Book avalanche", s);
		Assert.False(PrefsKeysCombo.getComboFinished("books", house));
	}

	[Fact]
	public void comboPaysItsFirstRewardOnceThenTheNextReward()
	{
		Play play = level();
		// The first completion pays 50 gold and marks the combo finished for this level only.
		Assert.Contains("label GoldLabel: 50", run(play, "hit Book1 Player 1", "hit Book2 Player 1", "hit Book3 Player 1"));
		Assert.True(PrefsKeysCombo.getComboFinished("books", house));
		Assert.False(PrefsKeysCombo.getComboFinished("books", new LevelParams(PrefsKeys.LevelType.House, 1, 0)));

		play = level(play);
		// After a restart, completing it again pays 100 points and 5 gold, for 55 in total. The
		// combo's instruction tip is not shown again.
		string s = run(play, "wait 15", "hit Book1 Player 1", "hit Book2 Player 1", "hit Book3 Player 1");
		Assert.Contains("label BigLabel: Book avalanche\n + 100", s);
		Assert.Contains("label GoldLabel: 55", s);
		Assert.DoesNotContain("Knock all three books", play.all);
		Assert.Equal(55, PrefsKeysMain.getGold());
	}

	[Fact]
	public void triggerAnswersOnlyItsLayersAndTagAndShowsItsTextOnce()
	{
		Play play = level();
		// TipZone ignores Player and Yarn but answers Ball. HintZone ignores Ball but answers
		// Player.
		Assert.Equal("", run(play, "enter TipZone Player", "enter TipZone Yarn"));
		Assert.Contains("label TipText: Cats love a ball of wool", run(play, "enter TipZone Ball"));
		Assert.Equal("", run(play, "enter HintZone Ball"));
		Assert.Contains("Careful with the vase!", run(play, "enter HintZone Player"));

		play = level(play);
		// In a second run the hint text is not repeated, but the zone still plays its sound and
		// gives 20 points.
		string s = run(play, "enter HintZone Player");
		Assert.DoesNotContain("Careful", s);
		Assert.Contains("sound piano_c\nlabel PointsLabel: 20", s);
	}

	[Fact]
	public void spawnersKeepTheirCountsAndLimits()
	{
		// The first run spawns a coin and a hat gift. The second spawns the coin but falls back
		// for the hat, and the third falls back for the coin too.
		Play play = level();
		Assert.NotNull(GameObject.Find("CoinSpawner/Coin(Clone)"));
		Assert.NotNull(GameObject.Find("HatSpawner/HatGift(Clone)"));
		play = level(play);
		Assert.NotNull(GameObject.Find("CoinSpawner/Coin(Clone)"));
		Assert.NotNull(GameObject.Find("HatSpawnerFallback"));
		Assert.Null(GameObject.Find("HatGift(Clone)"));
		play = level(play);
		Assert.Null(GameObject.Find("Coin(Clone)"));
		Assert.NotNull(GameObject.Find("CoinSpawnerFallback"));

		play = level();
		// In a fresh run, taking the coin counts one spawn event for index 0, and the next run
		// falls back.
		play.run("enter Coin(Clone) Player");
		Assert.Equal(1, PrefsKeys.getSpawnEventCount("coinSpawner", 0));
		play = level(play);
		Assert.Null(GameObject.Find("Coin(Clone)"));
		Assert.NotNull(GameObject.Find("CoinSpawnerFallback"));
	}

	[Fact]
	public void interactionPaysItsTotalsInBatchesEachTimeAndNothingMoreWhenStoppedEarly()
	{
		Play play = level();
		// A full scratch pays its gold in batches, 2 then 3, each with a +1 points label.
		string s = run(play, "enter Scratcher Player", "tap GuiBindings interactionPressed", "wait 4");
		Assert.Contains("label GoldLabel: 2\n", s);
		Assert.Contains("label GoldLabel: 3\n", s);
		Assert.Equal(3, PrefsKeysMain.getGold());
		Assert.Contains("label SmallLabel:  +1", s);

		// Pressing interact again after 0.5 seconds stops the sequence early. It still ends with
		// the Claws sharpened label, but gold stays at 3.
		s = run(play, "leave Scratcher Player", "enter Scratcher Player", "tap GuiBindings interactionPressed", "wait 0.5",
			"tap GuiBindings interactionPressed", "wait 3");
		Assert.Contains("label BigLabel: Claws sharpened\n + 100", s);
		Assert.False(GameObject.Find("ScratcherSequence").GetComponent<USSequencer>().IsPlaying);
		Assert.Equal(3, PrefsKeysMain.getGold());

		// With givePoints off, a full run still adds 3 gold, to 6, but shows no points labels.
		find<PartialResourcesAndProgress>("PartialResourcesAndProgress").givePoints = false;
		s = run(play, "leave Scratcher Player", "enter Scratcher Player", "tap GuiBindings interactionPressed", "wait 4");
		Assert.Equal(6, PrefsKeysMain.getGold());
		Assert.DoesNotContain("label SmallLabel:  +", s);
	}

	[Fact]
	public void walkingOutOfAPlayingInteractionLetsItEnd()
	{
		Play play = level();
		// Leaving the bowl mid-interaction lets it run to its end with the full-belly reward, and
		// afterwards no interaction is active.
		string s = run(play, "enter Bowl Player", "wait 0.5", "leave Bowl Player", "wait 2");
		Assert.Contains("label TipText: Full belly\nlabel BigLabel:  + 30", s);
		Assert.Null(InteractionController.Instance.activeInteraction);
	}
}
