/*
 * Plays the earlier factory levels through Play's scripted host. Start runs a newline-separated
 * command script, host.Run continues it, and the asserts between chunks read named objects and the
 * static GM counters. The belt levels loop one round three times and check GM.count after each
 * round. Most tests end with next and a LoadingScene.SceneNumber of 2 to 7, in level order.
 */
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>The factory levels, first half: baskets, sorting, crushing, washing, slicing, mixing.</summary>
public class FactoryTests
{
	/// <summary>
	/// Appended by the belt levels, whose rounds end with a collider meeting line.
	/// </summary>
	const string Belt = "set line BoxCollider.isTrigger true\n";

	[Fact]
	public void TheKidCarriesFourBasketsInTurnThenTheTruckLeaves()
	{
		// Of the basket targets only bas1 starts enabled. t_front is wired to t_door and pressed
		// twice before the first carry.
		Host host = Start("add load Load1 b=3\nadd bas Colliderscript\nset bas BoxCollider.enabled false\nset bas1 BoxCollider.enabled true\n"
			+ "set bas2 BoxCollider.enabled false\nwire t_front load t_door\nwait 3.1\npress t_front\npress t_front\nmeet bas bas1");
		Assert.Equal(1, GM.ctr);
		host.Run("wait 4.4\nmeet bas bas2\nmeet bas bas1");
		Assert.Equal(2, GM.ctr);
		Assert.False(Get<BoxCollider>("bas1").enabled);
		host.Run("wait 9");
		Assert.True(Get<BoxCollider>("bas2").enabled);
		Assert.Equal("b (0)", Get<SpriteRenderer>("bas").sprite.name);
		host.Run("meet bas bas2\nwait 9\nmeet bas bas3\nwait 9\nmeet bas bas4\nwait 4");
		Assert.Equal(5, GM.ctr);
		Assert.True(Get<tk2dButton>("t_front").enabled);
		// With all baskets carried GM.ctr is 5. Pressing t_front must then bring Truckback to x
		// 9.21 within 8.1 s.
		host.Run("press t_front\nwait 8.1");
		Assert.Equal(9.21f, Obj("Truckback").transform.position.x, 2);
		Assert.Equal(1f, Obj("next").transform.localPosition.y, 2);
		host.Run("call load next");
		Assert.Equal(2, LoadingScene.SceneNumber);
	}

	[Fact]
	public void BadSeedsAreScannedAndDroppedOnTheirRawTargetsForThreeRounds()
	{
		StringBuilder setup = new StringBuilder("add divide divideScr wheel=17 light=2 rawseeds=3 exp=5 expS=5\nadd coll Colliderscript\nset coll BoxCollider.enabled true\n"
			+ Belt + Buttons("divide", "valve movebelt sc_on onScanner"));
		for (int s = 1; s <= 3; s++)
		{
			// Each of the three seeds is tagged seed1, rides on line and has three children, for
			// example seed2_0 to seed2_2. The six raw targets, tagged seed2, start disabled.
			setup.Append("add seed" + s + " Colliderscript\ntag seed" + s + " seed1\nparent seed" + s + " line\nset seed" + s + " BoxCollider.isTrigger true\n");
			for (int c = 0; c < 3; c++) setup.Append("parent seed" + s + "_" + c + " seed" + s + "\n");
		}
		for (int r = 1; r <= 6; r++) setup.Append("tag raw" + r + " seed2\nset raw" + r + " BoxCollider.enabled false\n");
		Host host = Start(setup + "wait 0.1\nset valve tk2dButton.enabled true");
		for (int round = 0; round < 3; round++)
		{
			// Only round 0 opens with a valve press.
			host.Run((round == 0 ? "press valve\n" : "") + "wait 2.1\npress valve\nwait 0.2\npress sc_on\npress sc_on\nwait 6.6\npress sc_on\nwait 0.1");
			// A seed counts as bad if it still carries a Drag after the scan, and the count must
			// match GM.ctr1. The round then uses bad[0], so the scan must mark at least one seed.
			string[] bad = new[] { "seed1", "seed2", "seed3" }.Where(s => Get<Drag>(s) != null).ToArray();
			Assert.Equal(GM.ctr1, bad.Length);
			// Round r opens raw 2r+1 and, for a second bad seed, raw 2r+2: round 1 uses raw3 and
			// raw4.
			Assert.True(Get<BoxCollider>("raw" + (2 * round + 1)).enabled);
			host.Run("drag " + bad[0] + " -3 -3\nmeet " + bad[0] + " raw" + (2 * round + 1));
			Assert.False(Get<SpriteRenderer>(bad[0] + "_1").enabled);
			if (bad.Length == 2) host.Run("meet " + bad[1] + " raw" + (2 * round + 2));
			host.Run("wait 0.5\npress valve\nwait 3.3\nmeet coll line\nwait 1.2");
			Assert.Equal(round + 1, GM.count);
		}
		host.Run("wait 1.5");
		Assert.Equal(1.08f, Obj("next").transform.localPosition.y, 2);
		host.Run("call divide next");
		Assert.Equal(3, LoadingScene.SceneNumber);
	}

	[Fact]
	public void ASecondRawSeedOpensTheRoundsSecondTargetOnlyWhenTwoAreBad()
	{
		// Each Start is a separate case. With GM.ctr1 at 1, raw2 must stay closed. With GM.ctr1 at
		// 2 and GM.count at 1 (the second round), raw4 must open beside raw3.
		const string children = "parent a seed1\nparent b seed1\nparent c seed1\n";
		Start(children + "add seed1 Colliderscript\ntag seed1 seed1\ntag raw1 seed2\nset seed1 BoxCollider.enabled true\nset raw1 BoxCollider.enabled true\n"
			+ "set raw2 BoxCollider.enabled false\ngm ctr1 1\nmeet seed1 raw1");
		Assert.False(Get<BoxCollider>("raw2").enabled);
		Assert.Equal(1, GM.ctr);
		Start(children + "add seed1 Colliderscript\ntag seed1 seed1\ntag raw3 seed2\nset seed1 BoxCollider.enabled true\nset raw3 BoxCollider.enabled true\n"
			+ "set raw4 BoxCollider.enabled false\ngm ctr1 2\ngm count 1\nmeet seed1 raw3");
		Assert.True(Get<BoxCollider>("raw4").enabled);
	}

	[Fact]
	public void EachMachineCrushesInTwoTapsForThreeRounds()
	{
		Host host = Start("add crush crushing wheel=17 exp=6 expS=6\nadd collid Colliderscript\nset collid BoxCollider.enabled true\n" + Belt
			+ Buttons("crush", "valve movebelt machine1 on_machine1 machine2 on_machine2 machine3 on_machine3") + "set valve tk2dButton.enabled true\nwait 0.1");
		for (int round = 0; round < 3; round++)
		{
			host.Run((round == 0 ? "press valve\n" : "") + "wait 2.1\npress machine1\npress valve\nwait 0.1\npress machine2");
			if (round == 0) Assert.Equal(0f, Obj("machine2").transform.position.y);
			// For each machine: a press, 1.1 s, two more presses, then 4.5 s. Afterwards machine3
			// must stand at y 3.41, and l3 must stay hidden under t3 until collid meets line.
			for (int m = 1; m <= 3; m++) host.Run("press machine" + m + "\nwait 1.1\npress machine" + m + "\npress machine" + m + "\nwait 4.5");
			Assert.Equal(3.41f, Obj("machine3").transform.position.y, 2);
			Assert.False(Get<SpriteRenderer>("l3").enabled);
			Assert.Same(Obj("t3").transform, Obj("l3").transform.parent);
			host.Run("press valve\nwait 3.3\nmeet collid line");
			Assert.True(Get<SpriteRenderer>("l3").enabled);
			host.Run("wait 1.2");
		}
		Assert.Equal(3, GM.count);
		host.Run("wait 2.2");
		Assert.True(Get<ParticleSystem>("spi").isPlaying);
		Assert.Equal(1.55f, Obj("next").transform.localPosition.y, 2);
		host.Run("call crush next");
		Assert.Equal(4, LoadingScene.SceneNumber);
	}

	[Fact]
	public void TheBagReachingThePipeGoesOnDownThePipe()
	{
		// The pipe is placed at local 3,2,0. After beg meets pipecoll it must be a child of pipe
		// at x 3.85 within 2 s, then 1.1 s later at local y -6.74 and hidden.
		Host host = Start("add crush crushing wheel=17 exp=6 expS=6\nadd beg Colliderscript\nset beg BoxCollider.enabled true\nset pipecoll BoxCollider.enabled true\n"
			+ "set pipe Transform.localPosition 3,2,0\nwait 0.1\nmeet beg pipecoll\nwait 2");
		Assert.Same(Obj("pipe").transform, Obj("beg").transform.parent);
		Assert.Equal(3.85f, Obj("beg").transform.position.x, 2);
		host.Run("wait 1.1");
		Assert.Equal(-6.74f, Obj("beg").transform.localPosition.y, 2);
		Assert.False(Get<SpriteRenderer>("beg").enabled);
	}

	[Fact]
	public void TheWashingMachinesShowerAndFadeTheDirtForThreeRounds()
	{
		Host host = Start("add wash washing wheel=17 exp=6 expS=6\nadd collid1 Colliderscript\nset collid1 BoxCollider.enabled true\n" + Belt
			+ Buttons("wash", "valve movebelt onbtn1 on_machine1 onbtn2 on_machine2 onbtn3 on_machine3") + "set valve tk2dButton.enabled true\nwait 0.1");
		for (int round = 0; round < 3; round++)
		{
			host.Run((round == 0 ? "press valve\n" : "") + "wait 2.1\npress onbtn1\npress valve\nwait 0.1");
			// Each machine is pressed twice and then left for 1.1 s. d1 must then be at alpha 0.7
			// to 0.85, and d3 near 0 after 10.1 s more.
			for (int m = 1; m <= 3; m++) host.Run("press onbtn" + m + "\npress onbtn" + m + "\nwait 1.1");
			Assert.True(Get<ParticleSystem>("shower_particl1").isPlaying);
			Assert.InRange(Get<SpriteRenderer>("d1").color.a, 0.7f, 0.85f);
			host.Run("wait 10.1");
			Assert.InRange(Get<SpriteRenderer>("d3").color.a, 0f, 0.1f);
			for (int m = 1; m <= 3; m++) host.Run("press onbtn" + m + "\nwait 1.1");
			Assert.False(Get<ParticleSystem>("shower_particl3").isPlaying);
			Assert.Equal(2.84f, Obj("machine3").transform.position.y, 2);
			host.Run("press valve\nwait 3.3\nmeet collid1 line\nwait 1.1");
			// d1 must be back at full alpha before the next round starts.
			Assert.Equal(1f, Get<SpriteRenderer>("d1").color.a);
		}
		host.Run("wait 1.5");
		Assert.Equal(1.55f, Obj("next").transform.localPosition.y, 2);
		host.Run("call wash next");
		Assert.Equal(5, LoadingScene.SceneNumber);
	}

	[Fact]
	public void SlicingRunsTwoRoundsOfSixPiecesOnEachNeedle()
	{
		StringBuilder setup = new StringBuilder("add slice slice wheels=12\nadd needle needlecollision\nadd needle2 needlecollision\ntag needle need\ntag needle2 need1\n"
			+ "set needle BoxCollider.enabled true\nset needle2 BoxCollider.enabled true\nwire beltbtn slice beltmovement\n"
			+ Buttons("slice", "on1 machineon1btn on2 machineon2btn onbtn1 switchonbtn1 onbtn2 switchonbtn2 onbtn3 switchonbtn3"));
		string[][] pieces = { new[] { "p31", "p3", "p21", "p2", "p1", "p1" }, new[] { "p61", "P6", "p51", "P5", "p41", "P4" } };
		foreach (string[] round in pieces)
			for (int n = 1; n <= 6; n++)
				for (int p = 0; p < 6; p += 2) setup.Append("tag " + round[p] + n + " " + round[p + 1] + "\nset " + round[p] + n + " BoxCollider.enabled false\n");
		Host host = Start(setup + "set s1 SpriteRenderer.enabled false\nset s4 SpriteRenderer.enabled false\nwait 1.1");
		Assert.Equal(1, GM.counter);
		foreach (string[] round in pieces)
		{
			host.Run("press beltbtn\nwait 1.6\npress beltbtn\npress on1");
			Assert.False(Get<BoxCollider>(round[0] + "1").enabled);
			for (int m = 1; m <= 3; m++) host.Run("press onbtn" + m + "\npress onbtn" + m + "\nwait 2.1\npress onbtn" + m);
			Assert.True(GM.b && GM.c);
			// potato6 has no parent in the first round and must be under machine1 in the second.
			Assert.Equal(round == pieces[0] ? null : Obj("machine1").transform, Obj("potato6").transform.parent);
			for (int n = 1; n <= 6; n++)
				host.Run("press on1\nhit " + round[0] + n + " needle\nhit " + round[2] + n + " needle\npress on2\nhit " + round[4] + n + " needle2\nwait 1.1");
			// Substring(1, 1) takes the digit after p: p1 gives s1 and p41 gives s4, the two
			// sprites hidden at the start.
			Assert.True(Get<SpriteRenderer>("s" + round[4].Substring(1, 1)).enabled);
			host.Run("wait 0.1");
		}
		Assert.Equal(3, GM.counter);
		Assert.Equal(7, GM.countpiece3);
		host.Run("press beltbtn\nwait 1.6\npress beltbtn");
		Assert.True(Get<ParticleSystem>("fire").isPlaying);
		// 0.5 s after gotonext the scene is still empty; 0.6 s later SceneNumber must be 6.
		host.Run("call slice gotonext\nwait 0.5");
		Assert.Equal("", Engine.scene);
		host.Run("wait 0.6");
		Assert.Equal(6, LoadingScene.SceneNumber);
	}

	[Fact]
	public void MixingFeedsFifteenSeedsThenGrindsMixesAndEmptiesTheBox()
	{
		StringBuilder setup = new StringBuilder("add mixing mixing seeds=15 seed2=15 t_slice=60 pos=15\nadd s1 Colliderscript\ntag s1 seed1\nset s1 BoxCollider.isTrigger true\n"
			+ Buttons("mixing", "onbtn1 on_almondmac onbtn2 on_pistamac onbtn3 on_peanutmac on1 mixMac1 val KetcupInPipe") + "wire wheel mixing moveSeeds\n");
		foreach (string layer in "blackLayer saltLayer t1layer t2layer t3layer t2front t3front".Split(' ')) setup.Append("set " + layer + " SpriteRenderer.color 1,1,1,0\n");
		// seeds=15 matches the fifteen "seed2 (i)" objects tagged seed4, each with a dot child
		// that starts hidden.
		for (int i = 0; i < 15; i++) setup.Append("tag \"seed2 (" + i + ")\" seed4\nset \"seed2 (" + i + ")\" BoxCollider.enabled false\nparent \"seed2 (" + i + ") dot\" \"seed2 (" + i + ")\"\nset \"seed2 (" + i + ") dot\" SpriteRenderer.enabled false\n");
		// s1 meets seed2 (1) right after the wheel's two presses, and GM.count must still be 0.
		Host host = Start(setup + "wait 0.1\npress wheel\npress wheel\nmeet s1 \"seed2 (1)\"\nwait 2.3");
		Assert.Equal(0, GM.count);
		// Fifteen meetings 2.3 s apart must bring GM.count to 15, show the last dot and deactivate
		// s1.
		for (int i = 0; i < 15; i++) host.Run("meet s1 \"seed2 (" + i + ")\"\nwait 2.3");
		Assert.Equal(15, GM.count);
		Assert.True(Get<SpriteRenderer>("seed2 (14) dot").enabled);
		Assert.False(Obj("s1").activeSelf);
		host.Run("press wheel\nwait 0.3\npress onbtn1\nwait 0.3\npress onbtn3\nwait 13.5\npress onbtn1\nwait 0.3\npress onbtn3\nwait 0.3\npress onbtn2\nwait 16.5");
		Assert.True(Get<ParticleSystem>("spi").isPlaying);
		host.Run("press onbtn2\nwait 7.2\npress on1\nwait 2.1");
		Assert.True(Obj("t_slice (13)").activeSelf);
		Assert.False(Obj("seed2 (0)").activeSelf);
		host.Run("wait 31");
		Assert.True(Get<tk2dButton>("on1").enabled);
		// Once on1 is enabled again, it is pressed and val is pressed twice; 5.5 s later t3layer
		// must be flat.
		host.Run("press on1\nwait 0.3\npress val\npress val\nwait 5.5");
		Assert.Equal(0f, Obj("t3layer").transform.localScale.y, 3);
		host.Run("press val\nwait 3.1");
		Assert.Equal(1.27f, Obj("next").transform.localPosition.y, 2);
		host.Run("call mixing next");
		Assert.Equal(7, LoadingScene.SceneNumber);
	}
}
