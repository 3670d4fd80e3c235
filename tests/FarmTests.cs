/*
 * Runs farm scenes through the host's text commands and checks what the game's scripts leave
 * behind. Each test builds a scene from add, set and tag lines and starts it with Start. It then
 * advances the scene with host.Run, using meet, leave, particles, click, drag and wait, and
 * asserts on objects and GameManager fields between steps. Field and SeedSpots are setup strings
 * the tests share, and Repeat generates numbered command lines.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

/// <summary>The farm: field, holes, bugs and corn, washing, crates.</summary>
public class FarmTests
{
	/// <summary>
	/// Shared scene setup. scene_1 gets the count 232, which matches the arr (0) to arr (231)
	/// pieces the first test tags. The tools start as triggers so their contacts go through
	/// on_trigger.
	/// </summary>
	const string Field = "add scene_1 scene_1 arr=232\nadd fertilizer_particle particle_trigger\nadd tool_1 on_trigger\nadd tool_1 Drag\n"
		+ "add scissor on_trigger\nadd scissor Drag\nadd seed_packet on_trigger\nset Image Image.fillAmount 0\nset tool_1 BoxCollider.isTrigger true\n"
		+ "set scissor BoxCollider.isTrigger true\nset fertilizerpiece BoxCollider.enabled true\nset seed_packet_1 BoxCollider.enabled true\n";

	/// <summary>
	/// Joins count lines built from their index, each ending in a newline, so the result can be
	/// concatenated straight into a command script; a count of 0 gives an empty string.
	/// </summary>
	static string Repeat(int count, System.Func<int, string> line)
	{
		StringBuilder lines = new StringBuilder();
		for (int i = 0; i < count; i++) lines.Append(line(i)).Append('\n');
		return lines.ToString();
	}

	static string SeedSpots()
	{
		// Tags seed_collider_1 to seed_collider_6 and enables their colliders; the index is
		// shifted by one because Repeat counts from 0.
		return Repeat(6, i => "tag seed_collider_" + (i + 1) + " seed_collider\nset seed_collider_" + (i + 1) + " BoxCollider.enabled true");
	}

	[Fact]
	public void FertilizerIsSprayedThenCutAwayAndTheShovelComesIn()
	{
		// All 232 pieces are tagged fertilizer and made collidable; the trailing wait 0.1 lets the
		// scripts start before any contact.
		Host host = Start(Field + SeedSpots() + Repeat(232, i => "tag \"arr (" + i + ")\" fertilizer\nset \"arr (" + i + ")\" BoxCollider.enabled true") + "wait 0.1");
		// Cutting fertilizerpiece with the scissor frees the bag: after 3.6 seconds the piece is
		// hidden and fertilizerbag1 can be dragged.
		host.Run("meet scissor fertilizerpiece\nwait 3.6");
		Assert.False(Obj("fertilizerpiece").activeSelf);
		Assert.NotNull(Get<Drag>("fertilizerbag1"));
		// One hit on bug_1 and 200 hits on pieces bring the gauge to 0.8 while the spray keeps
		// running.
		host.Run("particles fertilizer_particle bug_1\n" + Repeat(200, i => "particles fertilizer_particle \"arr (" + i + ")\"") + "wait 0.1");
		Assert.Equal(0.8f, Get<Image>("Image").fillAmount, 3);
		// Sixteen more hits, on pieces 0 to 15 again, stop the particle system. Two seconds later
		// the gauge is full, the pieces are grown, the bag no longer drags and tool_1 is moving.
		host.Run(Repeat(16, i => "particles fertilizer_particle \"arr (" + i + ")\"") + "wait 0.1");
		Assert.False(Get<ParticleSystem>("fertilizer_particle").isPlaying);
		host.Run("wait 2");
		Assert.Equal(1f, Get<Image>("Image").fillAmount);
		Assert.Equal(1.5f, Obj("arr (0)").transform.localScale.x, 3);
		Assert.Null(Get<Drag>("fertilizerbag1"));
		Assert.NotEmpty(Obj("tool_1").GetComponents<iTween>());
		// 2430 contacts cycle through the pieces with i % 232. Since 2430 = 10 × 232 + 110, pieces
		// 0 to 109, arr (5) among them, are met 11 times and the rest 10 times.
		host.Run(Repeat(2430, i => "meet tool_1 \"arr (" + (i % 232) + ")\""));
		// Eleven contacts at 0.1 each give 1 - 1.1 = -0.1; the expression keeps that arithmetic
		// visible.
		Assert.Equal(1 - 0.1f * 11, Get<SpriteRenderer>("arr (5)").color.a, 3);
		Assert.InRange(Get<Image>("Image_1").fillAmount, 0.14f, 0.15f);
		host.Run("wait 0.1");
		// After a short wait the worn piece's collider is off and tool_1 no longer drags. 3.5
		// seconds later Image_1 is empty, tool_1 is at y 5 and tool_2 is moving.
		Assert.False(Get<BoxCollider>("arr (5)").enabled);
		Assert.Null(Get<Drag>("tool_1"));
		host.Run("wait 3.5");
		Assert.Equal(0f, Get<Image>("Image_1").fillAmount);
		Assert.Equal(5f, Obj("tool_1").transform.position.y, 2);
		Assert.NotEmpty(Obj("tool_2").GetComponents<iTween>());
	}

	[Fact]
	public void TheScissorFreesTheSeedPacketWhichSowsTheSixSpotsOnce()
	{
		// The packet is cut free the same way as the bag; stone gets a collider so the packet can
		// touch something that is not a seed spot.
		Host host = Start(Field + SeedSpots() + "set stone BoxCollider.enabled true\nwait 0.1\nmeet scissor seed_packet_1\nwait 3.6");
		Assert.False(Obj("seed_packet_1").activeSelf);
		Assert.NotNull(Get<Drag>("seed_packet"));
		Assert.True(Get<BoxCollider>("seed_packet").isTrigger);
		// Touching and leaving stone must not start sowing; only a seed spot does.
		host.Run("meet seed_packet stone\nleave seed_packet stone");
		Assert.False(Get<ParticleSystem>("seed_particle").isPlaying);
		host.Run("meet seed_packet seed_collider_1");
		Assert.True(Get<ParticleSystem>("seed_particle").isPlaying);
		// Leaving all six spots untags them, shown on the last one, and ends dragging. A second
		// later the packet is at x 10 and upright.
		host.Run("wait 0.5\n" + Repeat(6, i => "leave seed_packet seed_collider_" + (i + 1)) + "wait 0.1");
		Assert.Equal("Untagged", Obj("seed_collider_6").tag);
		Assert.Null(Get<Drag>("seed_packet"));
		host.Run("wait 1");
		Assert.Equal(10f, Obj("seed_packet").transform.position.x, 2);
		Assert.Equal(0f, Obj("seed_packet").transform.eulerAngles.z, 2);
		// The next call waits before loading: 0.5 seconds in, no scene is loaded. After 0.6
		// seconds more, the loading scene holds number 1 and scene 2, one past it, is loaded.
		host.Run("call scene_1 scene_1_next\nwait 0.5");
		Assert.Equal("", Engine.scene);
		host.Run("wait 0.6");
		Assert.Equal(1, LoadingScene.SceneNumber);
		Assert.Equal("2", Engine.scene);
	}

	[Fact]
	public void EachToolDigsOrFillsInThreeTapsThenHandsOverAndTheLastBringsThePlants()
	{
		// Twelve tools: six that dig and six that fill, each made clickable below.
		string tools = "tool_2 tool_3 tool_4 tool_5 tool_6 tool_7 filling_tool_1 filling_tool_2 filling_tool_3 filling_tool_4 filling_tool_5 filling_tool_6";
		StringBuilder setup = new StringBuilder("add scene_1 scene_1 arr=232\nadd scissor on_trigger\n" + SeedSpots());
		foreach (string tool in tools.Split(' ')) setup.Append("add " + tool + " on_mouseDown\nset " + tool + " BoxCollider.enabled true\n");
		// Holes start at zero scale, and the mud and stone sprites and plant_collider_6 start off,
		// so the asserts show the tools turning them on.
		setup.Append("set hole1 Transform.localScale 0,0,0\nset hole11 Transform.localScale 0,0,0\nset plant_collider_6 BoxCollider.enabled false\n");
		foreach (string sprite in "mud1 stone1 mud66".Split(' ')) setup.Append("set " + sprite + " SpriteRenderer.enabled false\n");
		// Two clicks on tool_2 at once count as one dig: hole1 reaches full size and dig_count is
		// 1.
		Host host = Start(setup + "wait 0.1\nclick tool_2\nclick tool_2\nwait 1");
		Assert.Equal(1f, Obj("hole1").transform.localScale.x);
		host.Run("wait 1.8");
		Assert.True(Get<SpriteRenderer>("mud1").enabled);
		Assert.Equal(1, GM.dig_count);
		// The second counted tap grows hole11 to 0.7. The third reveals stone1, swaps tool_2 for
		// tool_3 and resets dig_count to 0.
		host.Run("click tool_2\nwait 1");
		Assert.Equal(0.7f, Obj("hole11").transform.localScale.x, 3);
		host.Run("wait 1.8\nclick tool_2\nwait 2.8");
		Assert.True(Get<SpriteRenderer>("stone1").enabled);
		Assert.False(Obj("tool_2").activeSelf);
		Assert.True(Obj("tool_3").activeSelf);
		Assert.Equal(0, GM.dig_count);
		// Each remaining tool gets three taps 2.8 seconds apart, in list order, as tool_2 showed
		// each one handing over to the next.
		foreach (string tool in tools.Split(' ')) if (tool != "tool_2") host.Run(Repeat(3, i => "click " + tool + "\nwait 2.8"));
		// After the last filling tool the scissor drags again and mud63 is hidden while mud66
		// shows. The outer plants also appear, plant_collider_6 is on, enter_loop is set and the
		// water bucket has reached positive x.
		Assert.NotNull(Get<Drag>("scissor"));
		Assert.False(Obj("mud63").activeSelf);
		Assert.True(Get<SpriteRenderer>("mud66").enabled);
		Assert.False(Obj("filling_tool_6").activeSelf);
		Assert.True(Obj("outer_p1").activeSelf && Obj("outer_p6").activeSelf);
		Assert.True(Get<BoxCollider>("plant_collider_6").enabled);
		Assert.True(GM.enter_loop);
		Assert.True(Obj("water_bucket").transform.position.x > 0);
	}

	[Fact]
	public void SprayedBugsFallAndOnlyWhenAllAreDownTheCornGoesIntoTheBasket()
	{
		// bug_bool is set by a part of the larger game that this commit lacks; the test sets it as that part would.
		Host host = Start("add sprayer spary_collider\nadd basket1 on_trigger\nset basket1 BoxCollider.isTrigger true\n"
			+ Repeat(16, i => "tag bug_" + (i + 1) + " bugs\nset bug_" + (i + 1) + " BoxCollider.enabled true\nset bug_" + (i + 1) + " Rigidbody.useGravity false")
			+ Repeat(6, i => "tag corn_" + (i + 1) + " corns") + "gm bug_bool true\nwait 0.1\n" + Repeat(15, i => "particles sprayer bug_" + (i + 1)) + "wait 0.1");
		// Fifteen sprayed bugs lose their collider, fall under gravity and are untagged, but
		// germ_killer stays and no corn drags yet.
		Assert.Empty(Obj("bug_1").GetComponents<BoxCollider>());
		Assert.True(Get<Rigidbody>("bug_1").useGravity);
		Assert.Equal("Untagged", Obj("bug_1").tag);
		Assert.True(Obj("germ_killer").activeSelf);
		Assert.Null(Get<Drag>("corn_1"));
		// The sixteenth bug ends the spray: germ_killer goes and the corn become draggable and
		// animated.
		host.Run("particles sprayer bug_16\nwait 0.1");
		Assert.False(Obj("germ_killer").activeSelf);
		Assert.NotNull(Get<Drag>("corn_6"));
		Assert.True(Get<Animator>("corn_6").enabled);
		// Two contacts from the same corn count once: corn_count is 1, and corn_1 sits under
		// basket at local x -0.41 and no longer drags.
		host.Run("drag corn_1 1 1\nmeet corn_1 basket1\nmeet corn_1 basket1\nwait 0.2");
		Assert.Equal(1, GM.corn_count);
		Assert.Same(Obj("basket").transform, Obj("corn_1").transform.parent);
		Assert.Equal(-0.41f, Obj("corn_1").transform.localPosition.x, 3);
		Assert.Null(Get<Drag>("corn_1"));
		// The other five bring the total to six, after which corn_count reads 0; a second later
		// nxt_btn is at x 4.
		host.Run(Repeat(5, i => "meet corn_" + (i + 2) + " basket1") + "wait 0.1");
		Assert.Equal(0, GM.corn_count);
		host.Run("wait 1");
		Assert.Equal(4f, Obj("nxt_btn").transform.position.x, 2);
	}

	[Fact]
	public void EachBrushCleansItsArmAndTheEleventhWashEndsTheLevelOnce()
	{
		// wash_count's starting value comes from a part of the larger game that this commit lacks:
		// three brushes must reach 11, so the test starts it at 8.
		Host host = Start(Repeat(3, i => "add brush_" + (i + 1) + " on_trigger\nset brush_" + (i + 1) + " BoxCollider.isTrigger true\ntag dirt_" + (i + 1)
			+ " dirt\nset dirt_" + (i + 1) + " BoxCollider.enabled true\nset arm" + (i + 1) + "_on Button.enabled false") + "set mud BoxCollider.enabled true\ngm wash_count 8\nwait 0.1");
		// 27 contacts spread nine to each brush's own dirt through i % 3; nine rubs leave alpha at
		// 1 - 0.9 = 0.1.
		host.Run("meet brush_1 mud\n" + Repeat(27, i => "meet brush_" + (i % 3 + 1) + " dirt_" + (i % 3 + 1)));
		Assert.Equal(0.1f, Get<SpriteRenderer>("dirt_1").color.a, 3);
		// Nine rubs do not finish an arm: dirt_1 stays and wash_count is still 8.
		host.Run("wait 3.2");
		Assert.True(Obj("dirt_1").activeSelf);
		Assert.Equal(8, GM.wash_count);
		// The first brush is rubbed on its dirt again while its arm moves away; that arm counts once.
		host.Run(Repeat(3, i => "meet brush_" + (i + 1) + " dirt_" + (i + 1)) + "wait 1\nmeet brush_1 dirt_1\nwait 3.2");
		// A tenth rub on each clears its dirt and enables arm3_on; wash_count reads 12, the effect
		// plays and skip_btn is hidden.
		Assert.False(Obj("dirt_2").activeSelf);
		Assert.True(Get<Button>("arm3_on").enabled);
		Assert.Equal(12, GM.wash_count);
		Assert.True(Get<ParticleSystem>("effectsPartical").isPlaying);
		Assert.False(Obj("skip_btn").activeSelf);
	}

	[Fact]
	public void CratesGoOntoTheTruckOnlyInTurn()
	{
		Host host = Start("add truck on_trigger\nset truck BoxCollider.isTrigger true\nset crade_1 BoxCollider.enabled true\nset crade_2 BoxCollider.enabled false\n"
			+ "set crade_3 BoxCollider.enabled false\nset crade_22 SpriteRenderer.enabled false\nwait 0.1\nmeet crade_2 truck");
		// crade_2 touching the truck before crade_1 changes nothing.
		Assert.True(Obj("crade_2").activeSelf);
		Assert.False(Get<SpriteRenderer>("crade_22").enabled);
		// Loaded in the order 1, 2, 3, they go on: crade_3 goes, crade_33 shows, truck_front moves
		// to local y 0.5 and Button reaches x 4.
		host.Run("meet crade_1 truck\nmeet crade_2 truck\nmeet crade_3 truck\nwait 2.1");
		Assert.False(Obj("crade_3").activeSelf);
		Assert.True(Get<SpriteRenderer>("crade_33").enabled);
		Assert.Equal(0.5f, Obj("truck_front").transform.localPosition.y, 3);
		Assert.Equal(4f, Obj("Button").transform.position.x, 3);
	}
}
