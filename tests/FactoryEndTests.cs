/*
 * Plays the later factory levels through Play's scripted host. Start runs a newline-separated
 * command script, host.Run feeds it further chunks, and the asserts between chunks read objects by
 * name and the static GM counters and flags. FlavouringUpToTheGrinders and ThreeRounds build
 * openings that several tests share. Waits add up across chunks, so each asserted position or
 * alpha holds only at the total time run so far. Most tests close by calling next and checking
 * LoadingScene.SceneNumber, which runs 8 to 14 here and then 18.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

/// <summary>The factory levels, second half: flavouring, cooling, filling, sealing, stamping, boxes, loading, delivery, eating.</summary>
public class FactoryEndTests
{
	/// <summary>The flavouring level up to its three grinders: the valves poured and closed, the first grinder's switch on.</summary>
	static Host FlavouringUpToTheGrinders()
	{
		// The Buttons list alternates a button name and a method name, as val1 with openval1. The
		// arr counts of 11 match the 11 sprites per row set below.
		StringBuilder setup = new StringBuilder("add flavor Flavoring arr1=11 arr2=11 arr3=11\n" + Buttons("flavor", "val1 openval1 val2 openval2 val3 openval3 val4 openval4 "
			+ "val5 openval5 val6 openval6 onbtn1 on_almondmac onbtn2 on_pistamac onbtn3 on_peanutmac on1 mixMac1 on2 mixMac2 on3 mixMac3"));
		foreach (string array in new[] { "arr1", "arr2", "arr3" })
			for (int i = 0; i < 11; i++) setup.Append("set \"" + array + " (" + i + ")\" SpriteRenderer.color 1,1,1,0\n");
		Host host = Start(setup + "wait 0.2\npress val1\npress val3\nwait 0.2\npress val2\nwait 0.2\npress val1\nwait 20");
		Assert.Equal(1f, Obj("k3").transform.localScale.y);
		Assert.True(Get<ParticleSystem>("pour_ketchup3").isPlaying);
		// Closes the valves in reverse order, 3.3 s apart. The helper returns only once onbtn1 is
		// enabled, so both callers begin at the grinder step.
		host.Run("press val3\nwait 3.3\npress val2\nwait 3.3\npress val1");
		Assert.False(Get<ParticleSystem>("pour_ketchup").isPlaying);
		Assert.True(Get<tk2dButton>("onbtn1").enabled);
		return host;
	}

	[Fact]
	public void FlavouringPoursGrindsMixesAndFillsThePipesInTheGuidedOrder()
	{
		Host host = FlavouringUpToTheGrinders();
		host.Run("press onbtn1\npress onbtn2\npress onbtn3\nwait 13");
		Assert.InRange(Get<SpriteRenderer>("arr1 (10)").color.a, 0.9f, 0.91f);
		Assert.InRange(Get<SpriteRenderer>("arr3 (10)").color.a, 0.9f, 0.91f);
		host.Run("press onbtn1\nwait 0.3\npress onbtn2\nwait 0.3\npress onbtn3\nwait 10.5");
		// The precision argument rounds both values to two decimals, so an x of -2.786 passes and
		// -2.796 fails.
		Assert.Equal(-2.79f, Obj("mixmac1").transform.localPosition.x, 2);
		host.Run("press on1\nwait 0.3\npress on2\nwait 0.3\npress on3\nwait 7");
		Assert.InRange(Get<SpriteRenderer>("arr1 (0)").color.a, 0.49f, 0.5f);
		Assert.True(GM.fg8);
		// Switches the mixers off 5 s apart and opens val4 to val6; 7.3 s later k3 must be empty
		// to three decimals.
		host.Run("press on1\nwait 5\npress on2\nwait 5\npress on3\nwait 0.3\npress val4\nwait 0.3\npress val5\nwait 0.3\npress val6\nwait 7.3");
		Assert.Equal(0f, Obj("k3").transform.localScale.y, 3);
		Assert.False(Get<SpriteRenderer>("k3a").enabled);
		host.Run("press val4\nwait 0.3\npress val5\nwait 0.3\npress val6\nwait 1.1");
		Assert.Equal(1.28f, Obj("next").transform.localPosition.y, 2);
		host.Run("call flavor next");
		Assert.Equal(8, LoadingScene.SceneNumber);
	}

	[Fact]
	public void FlavouringsHandWaitsForASlowPlayerToSwitchOnTheThirdGrinderAndMixer()
	{
		Host host = FlavouringUpToTheGrinders();
		// With only the first grinder on, the hand must stand at x 0.65 after 13 s while onbtn1 is
		// disabled, so the hand waits at the switches still off.
		host.Run("press onbtn1\nwait 13");
		Assert.Equal(0.65f, Obj("hand").transform.localPosition.x, 2);
		Assert.False(Get<tk2dButton>("onbtn1").enabled);
		// The slow player turns on grinders two and three, presses all three again, then starts
		// only mixer one; the hand must then reach x -0.67.
		host.Run("press onbtn2\nwait 0.3\npress onbtn3\nwait 0.3\npress onbtn1\nwait 0.3\npress onbtn2\nwait 0.3\npress onbtn3\nwait 10.5\npress on1\nwait 10");
		Assert.Equal(-2.79f, Obj("mixmac1").transform.localPosition.x, 2);
		Assert.Equal(-0.67f, Obj("hand").transform.localPosition.x, 2);
	}

	[Fact]
	public void CoolingPoursTheMouldsCoolsThemWithSteamAndDrainsThem()
	{
		Host host = Start("add cooling coolingS\n" + Buttons("cooling", "val1 openval1 val1a openval3 val1b openval5 onbtn OnSteamer val2 openPipe2 val2a openPipe4 val2b openPipe6")
			+ "set steam1 SpriteRenderer.color 1,1,1,0\nset steam2 SpriteRenderer.color 1,1,1,0\nset steam3 SpriteRenderer.color 1,1,1,0\n"
			+ "wait 0.6\npress val1a\npress val1\nwait 0.6\npress val1a\nwait 0.6\npress val1b\nwait 11.1");
		Assert.False(Get<tk2dButton>("onbtn").enabled);
		// onbtn is pressed twice in a row. Steam must play 3.5 s later while the button stays
		// disabled.
		host.Run("press val1\nwait 0.6\npress val1a\nwait 0.6\npress val1b\nwait 0.6\npress onbtn\npress onbtn\nwait 3.5");
		Assert.True(Get<ParticleSystem>("Steam").isPlaying);
		Assert.False(Get<tk2dButton>("onbtn").enabled);
		host.Run("wait 8.6");
		Assert.Equal("chili1", Get<SpriteRenderer>("choclate2").sprite.name);
		// Pressing onbtn again and opening the drain valves must stop Steam and empty choclate1
		// within 7.1 s.
		host.Run("press onbtn\nwait 0.6\npress val2\nwait 0.6\npress val2a\nwait 0.6\npress val2b\nwait 7.1");
		Assert.False(Get<ParticleSystem>("Steam").isPlaying);
		Assert.Equal(0f, Obj("choclate1").transform.localScale.y, 3);
		host.Run("press val2\nwait 0.6\npress val2a\nwait 0.6\npress val2b\nwait 2.1");
		Assert.Equal(1.13f, Obj("next").transform.localPosition.y, 2);
		host.Run("call cooling next");
		Assert.Equal(9, LoadingScene.SceneNumber);
	}

	/// <summary>Filling, sealing and stamping: the valve, three machines on and off, three rounds through abc.</summary>
	static Host ThreeRounds(string scene, string script, string coll, float stopWait)
	{
		// scene names the object holding script, and coll is the collider that meets line at the
		// end of each round; the wire ties valve to movebelt.
		Host host = Start("add " + scene + " " + script + " wheel=17\nadd " + coll + " Colliderscript\nset " + coll + " BoxCollider.enabled true\nset line BoxCollider.isTrigger true\n"
			+ "wire valve " + scene + " movebelt\n" + Buttons(scene, "onbtn1 StartMac1 onbtn2 StartMac2 onbtn3 StartMac3") + "wait 0.1\npress valve");
		// Each round presses valve, presses each machine twice and waits, waits 5 s, presses each
		// machine once with stopWait after it, then presses valve and lets coll meet line.
		// fillingS waits 6.1 s per machine, 18.3 s a round; the other scripts wait 3.3 s.
		for (int round = 0; round < 3; round++)
		{
			host.Run("wait 2.1\npress valve\npress onbtn2\nwait 1.1\n");
			for (int m = 1; m <= 3; m++) host.Run("press onbtn" + m + "\npress onbtn" + m + "\nwait " + (script == "fillingS" ? 6.1 : 1.1));
			host.Run("wait 5");
			for (int m = 1; m <= 3; m++) host.Run("press onbtn" + m + "\nwait " + stopWait);
			host.Run("press valve\nwait 2.1\nmeet " + coll + " line\nwait 1.2");
			// Checked inside the loop, so a missed round fails at its own count and not only at
			// the end.
			Assert.Equal(round + 1, GM.count);
		}
		host.Run("wait 2.2");
		Assert.Equal(1.08f, Obj("next").transform.localPosition.y, 2);
		return host;
	}

	[Fact]
	public void FillingFillsEachGaugeAndShowsItsMarkerForThreeRounds()
	{
		Host host = Start("add fill fillingS wheel=17\n" + Buttons("fill", "onbtn1 StartMac1") + "wire valve fill movebelt\nwait 0.1\npress valve\nwait 2.1\npress valve\nwait 1.1\npress onbtn1\nwait 7.5");
		Assert.InRange(Get<Image>("onion").fillAmount, 0.4f, 0.6f);
		host.Run("wait 3");
		Assert.True(Get<SpriteRenderer>("choc3").enabled);
		Assert.Equal(0f, Get<Image>("onion").fillAmount);
		// ThreeRounds calls Start itself, so its rounds begin from a new script, not from the
		// gauge state checked above.
		ThreeRounds("fill", "fillingS", "coll2", 2.3f).Run("call fill next");
		Assert.Equal(10, LoadingScene.SceneNumber);
	}

	[Fact]
	public void SealingSealsThreeRounds()
	{
		Host host = ThreeRounds("seal", "seal1", "coll6", 3.2f);
		Assert.True(Get<SpriteRenderer>("cap1").enabled);
		Assert.Equal(2.77f, Obj("sealmac3").transform.localPosition.y, 2);
		host.Run("call seal next");
		Assert.Equal(11, LoadingScene.SceneNumber);
	}

	[Fact]
	public void StampingStampsThreeRoundsAndMovesOnToTheNextLevel()
	{
		Host host = ThreeRounds("stamp", "stamp1", "coll7", 2.3f);
		Assert.Equal(3.34f, Obj("stmac3").transform.localPosition.y, 2);
		host.Run("call stamp next");
		Assert.Equal(12, LoadingScene.SceneNumber);
		// Right after next the engine is in LoadingScene, and within 0.1 s it must be in scene 13.
		Assert.Equal("LoadingScene", Engine.scene);
		host.Run("wait 0.1");
		Assert.Equal("13", Engine.scene);
	}

	[Fact]
	public void SixItemsFillThePacksThreeTimesAndThePistaTurnsTheArms()
	{
		StringBuilder setup = new StringBuilder("add Fill FillBox wheel=17\nadd coll9 Colliderscript\nset coll9 BoxCollider.enabled true\nset line BoxCollider.isTrigger true\nwire valve Fill movebelt\n");
		string[] kinds = { "peanut", "almond", "pista" };
		for (int i = 1; i <= 6; i++)
		{
			// The six fronts share the tag pack1. Item i takes kinds[i % 3], so items 1 to 6 are
			// almond, pista, peanut, almond, pista, peanut.
			setup.Append("add p" + i + "front Colliderscript\ntag p" + i + "front pack1\nset p" + i + "front BoxCollider.isTrigger true\n");
			for (int round = 0; round < 3; round++) setup.Append("tag r" + round + "item" + i + " " + kinds[i % 3] + "\nset r" + round + "item" + i + " BoxCollider.enabled true\n");
		}
		Host host = Start(setup + "wait 0.1\npress valve");
		for (int round = 0; round < 3; round++)
		{
			host.Run("wait 2.1\npress valve\npress valve\nwait 1.1");
			Assert.True(Get<ParticleSystem>("spray").isPlaying == false && Get<Drag>("p6front") != null);
			// Items 1 to 5 meet their own fronts. Item 6 meeting p1front must leave GM.ctr at 5,
			// and its meeting with p6front brings the count back to 0 within 0.3 s.
			for (int i = 1; i <= 5; i++) host.Run("meet p" + i + "front r" + round + "item" + i);
			host.Run("meet p1front r" + round + "item6");
			Assert.Equal(5, GM.ctr);
			host.Run("meet p6front r" + round + "item6\nwait 0.3");
			Assert.Equal(0, GM.ctr);
			host.Run("press valve\nwait 2.1\nmeet coll9 line\nwait 1.2");
		}
		Assert.Equal(4, GM.count);
		Assert.Equal("s2", Get<SpriteRenderer>("p1front").sprite.name);
		host.Run("wait 2.2\nadd pista Colliderscript\ntag pista pista\nset pista BoxCollider.enabled true\nset pk1 BoxCollider.enabled true\nmeet pista pk1\nwait 1.3");
		Assert.Equal(-70f, Obj("arm1").transform.eulerAngles.z, 2);
		Assert.Equal(5, GM.count);
		Assert.Equal(1.08f, Obj("next").transform.localPosition.y, 2);
		host.Run("call Fill next");
		Assert.Equal(13, LoadingScene.SceneNumber);
	}

	[Fact]
	public void FiveBoxesLoadInTurnAndTheTruckDrivesOff()
	{
		// The slot collider gets five positions, 0,1,0 to 4,1,0, and each box is tagged box,
		// carries a Drag and has its collider off.
		StringBuilder setup = new StringBuilder("add loader loadboxes trail1=5\nadd slot box_collider\nset slot box_collider.pos 0,1,0;1,1,0;2,1,0;3,1,0;4,1,0\ntag slot empty\nset slot BoxCollider.enabled true\nset truck Transform.localPosition 2,-1,0\n");
		for (int i = 1; i <= 5; i++) setup.Append("tag box" + i + " box\nadd box" + i + " Drag\nset box" + i + " BoxCollider.enabled false\n");
		// box4 hits the slot before box5, yet GM.countl1 must be 1. box5 is the box parented to
		// the truck and stripped of its Drag, and box4's collider is turned back on.
		Host host = Start(setup + "wait 0.1\nhit slot box4\nhit slot box5");
		Assert.Equal(1, GM.countl1);
		Assert.Same(Obj("truck").transform, Obj("box5").transform.parent);
		Assert.Null(Get<Drag>("box5"));
		Assert.True(Get<BoxCollider>("box4").enabled);
		Assert.Equal("bg", Get<TrailRenderer>("trail1 (4)").sortingLayerName);
		// Boxes 5 down to 1 go in 1.1 s apart. box1, the fifth loaded, must sit at local x 4, the
		// x of the fifth slot position.
		host.Run("hit slot box5\nwait 1.1\nhit slot box4\nwait 1.1\nhit slot box3\nwait 1.1\nhit slot box2\nwait 1.1\nhit slot box1\nwait 2.7");
		Assert.Equal(5, GM.countl1);
		Assert.Equal(4f, Obj("box1").transform.localPosition.x);
		Assert.Equal(11.38f, Obj("truck").transform.localPosition.x, 2);
		host.Run("wait 1.6");
		Assert.Equal(1.49f, Obj("next").transform.localPosition.y, 2);
		host.Run("call loader next");
		Assert.Equal(14, LoadingScene.SceneNumber);
	}

	[Fact]
	public void TheTruckDrivesOnlyWhileTheButtonIsHeldAndLeavesAtTheRoadsEnd()
	{
		// The truck is driven for 1 s and released. bg must be at x -5 with no iTween left on t1
		// and truckS silent.
		Host host = Start("add delivery Dilivery\nwait 0.1\ncall delivery moveCar_down\nwait 1\ncall delivery moveCar_up");
		Assert.Equal(-5f, Obj("bg").transform.position.x, 2);
		Assert.Empty(Obj("t1").GetComponents<iTween>());
		Assert.False(Get<AudioSource>("truckS").isPlaying);
		// Driven again for 1.8 s, the road must be at its end: move_car false, Go hidden and spi
		// playing.
		host.Run("wait 1\ncall delivery moveCar_down\nwait 1.8");
		Assert.False(GM.move_car);
		Assert.False(Get<SpriteRenderer>("Go").enabled);
		Assert.True(Get<ParticleSystem>("spi").isPlaying);
		host.Run("wait 2.1");
		Assert.Equal(13.7f, Obj("truck").transform.position.x, 2);
		Assert.Equal(1.64f, Obj("next").transform.position.y, 2);
		host.Run("call delivery next");
		Assert.Equal(18, LoadingScene.SceneNumber);
	}

	[Fact]
	public void TwoPoursThenEatingAndNextGoesBackToTheMenu()
	{
		Host host = Start("add eat eat\nadd bgS BgSoundScript\nwire ket eat PourKetchup\nset kt2a SpriteRenderer.enabled false\nactive slice1 false\nactive slice2 false\n"
			+ "wait 0.1\npress ket\npress ket\nwait 2.6");
		Assert.True(Get<ParticleSystem>("ChoclatePar").isPlaying);
		host.Run("wait 6.1");
		Assert.True(Get<SpriteRenderer>("kt2a").enabled);
		Assert.True(Get<tk2dButton>("ket").enabled);
		host.Run("press ket\nwait 11.3");
		// The third pour must leave ket's Animator with the very controller object held in eat's
		// x.
		Assert.Same(Get<eat>("eat").x, Get<Animator>("ket").runtimeAnimatorController);
		Assert.True(Obj("slice1").activeSelf);
		Assert.False(Obj("sl1a").activeSelf);
		host.Run("wait 7");
		Assert.Equal(1.08f, Obj("next").transform.localPosition.y, 2);
		host.Run("call eat next");
		// next must leave no object named bgS and load scene 0.
		Assert.Null(Engine.Named("bgS"));
		Assert.Equal("0", Engine.scene);
	}

	[Fact]
	public void TheChocolatesReachingTheMouthsAreEatenAndTheChewingStops()
	{
		Host host = Start("add eat eat\nadd choc1 Colliderscript\nadd choc2 Colliderscript\nadd choc1 Drag\nadd choc2 Drag\nset choc1 BoxCollider.enabled true\n"
			+ "set choc2 BoxCollider.enabled true\nset mouthcoll1 BoxCollider.enabled true\nset mouthcoll2 BoxCollider.enabled true\nset mouth Animator.enabled false\n"
			+ "set mouth2 Animator.enabled false\nwait 0.1\nmeet choc2 mouthcoll1\nmeet choc1 mouthcoll1\nmeet choc1 mouthcoll1");
		Assert.Equal(1, GM.ctr);
		Assert.True(Get<Animator>("mouth").enabled);
		Assert.Null(Get<Drag>("choc1"));
		host.Run("meet choc2 mouthcoll2\nwait 1.2");
		// choc2 at mouthcoll2 must shrink to height 0 within 1.2 s. Then 0.4 s later both mouths
		// and eatS must have stopped and GM.ctr be 2.
		Assert.Equal(0f, Obj("choc2").transform.localScale.y, 3);
		Assert.True(Get<Animator>("mouth2").enabled);
		Assert.True(Get<AudioSource>("eatS").isPlaying);
		host.Run("wait 0.4");
		Assert.False(Get<Animator>("mouth").enabled);
		Assert.False(Get<Animator>("mouth2").enabled);
		Assert.False(Get<AudioSource>("eatS").isPlaying);
		Assert.Equal(2, GM.ctr);
	}
}
