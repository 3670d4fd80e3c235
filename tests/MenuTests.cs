/*
 * Drives the menu and its components through the same command host and checks what they leave. The
 * Main tests follow its intro timing, its next calls that route through LoadingScene, and what
 * survives a scene load. The other tests each add one component and check its effect on objects,
 * meshes or GameManager. Output captures console text where a call leaves no object state.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Water;
using Xunit;
using static Play;

/// <summary>The menu, the loading screen, the music and the small components, with the game's own classes they rest on.</summary>
public class MenuTests
{
	[Fact]
	public void IntroFillsTheGaugeOnceThenPlayGoesThroughTheLoadingScreenToLevelZero()
	{
		// At 7.5 seconds the particles play and gauge f1 is partly filled. Three seconds later the
		// gauge is reset, fill is shown, and the particles, the FillS sound and chiliFill are off.
		Host host = Start("add Main Main wheel=17\nset f1 Image.fillAmount 0\nwait 7.5");
		Assert.True(Get<ParticleSystem>("ChoclatePar").isPlaying);
		Assert.InRange(Get<Image>("f1").fillAmount, 0.3f, 0.7f);
		host.Run("wait 3");
		Assert.True(Get<SpriteRenderer>("fill").enabled);
		Assert.Equal(0f, Get<Image>("f1").fillAmount);
		Assert.False(Get<ParticleSystem>("ChoclatePar").isPlaying);
		Assert.False(Get<AudioSource>("FillS").isPlaying);
		Assert.False(GM.chiliFill);
		// next 1 first loads LoadingScene holding number 0; a tenth of a second later scene 1, one
		// past that number, is loaded.
		host.Run("call Main next 1");
		Assert.Equal("LoadingScene", Engine.scene);
		Assert.Equal(0, LoadingScene.SceneNumber);
		host.Run("wait 0.1");
		Assert.Equal("1", Engine.scene);
	}

	[Fact]
	public void TheLineReachingTheColliderGoesBackAndRunsTheIntroAgain()
	{
		// Fourteen seconds let the intro run before the line is made to touch the collider.
		Host host = Start("add Main Main wheel=17\nadd line Colliderscript\nset line BoxCollider.isTrigger true\nset collider BoxCollider.enabled true\nwait 14");
		// The touch sends the line back to x -8.83, hides fill and shows cap1; a second later the
		// line moves forward again with beltS playing.
		host.Run("meet line collider");
		Assert.Equal(-8.83f, Obj("line").transform.localPosition.x, 2);
		Assert.False(Get<SpriteRenderer>("fill").enabled);
		Assert.True(Get<SpriteRenderer>("cap1").enabled);
		host.Run("wait 1");
		Assert.True(Obj("line").transform.localPosition.x > -8.83f);
		Assert.True(Get<AudioSource>("beltS").isPlaying);
	}

	[Fact]
	public void StoreButtonsOpenTheirPagesAndEveryPressShowsAnAd()
	{
		Host host = Start("add Main Main wheel=17\nwait 0.1");
		// Output captures what each call prints: 2 and 3 each open a store page, 7 opens none, and
		// all three show a video ad without loading a scene.
		string two = Output(host, "call Main next 2"), three = Output(host, "call Main next 3"), other = Output(host, "call Main next 7");
		Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.examplestudio.ketchup.factory", two);
		Assert.Contains("OpenURL: https://play.google.com/store/apps/developer?id=Example+Studio", three);
		Assert.DoesNotContain("OpenURL", other);
		Assert.All(new[] { two, three, other }, printed => Assert.Contains("ad: video", printed));
		Assert.Equal("", Engine.scene);
	}

	[Fact]
	public void MusicAndSharedStateOutliveASceneLoadAndTheLevelsObjectsDoNot()
	{
		// bgS exists before Main loads level 1, and wash_count is set just before the load to show
		// that GameManager state carries over.
		Host host = Start("add bgS BgSoundScript\nadd Main Main wheel=17\nwait 0.1\ngm wash_count 9\ncall Main next 1");
		Assert.NotNull(Engine.Named("bgS"));
		Assert.Null(Engine.Named("Main"));
		Assert.Null(Engine.Named("wheel (0)"));
		Assert.Equal(9, GM.wash_count);
		// The menu is loaded again with its own copy of the music, which goes.
		host.Run("add bgS2 BgSoundScript\nwait 0.1");
		Assert.NotNull(Engine.Named("bgS"));
		Assert.Null(Engine.Named("bgS2"));
	}

	[Fact]
	public void ALevelsNextEndsWithTheLevelItNumbersLoaded()
	{
		// Dilivery's next stores number 18, and scene 19, one past it, is loaded.
		Host host = Start("add d Dilivery\nwait 0.1\ncall d next");
		Assert.Equal(18, LoadingScene.SceneNumber);
		host.Run("wait 0.1");
		Assert.Equal("19", Engine.scene);
	}

	[Fact]
	public void ADraggedObjectFollowsThePointerUntilItsDragIsRemoved()
	{
		// p1front starts at z 4; the two valve presses, with waits between them, run the belt
		// before the drag.
		Host host = Start("add Fill FillBox wheel=17\nwire valve Fill movebelt\nset p1front Transform.localPosition 0,0,4\nset p1front BoxCollider.enabled true\nwait 0.1");
		host.Run("press valve\nwait 2.1\npress valve\nwait 1.1\ndrag p1front 2 -1");
		// Dragging to (2, -1) moves only x and y; z stays 4.
		Assert.Equal(new[] { 2f, -1f, 4f }, new[] { Obj("p1front").transform.position.x, Obj("p1front").transform.position.y, Obj("p1front").transform.position.z });
		// With flag set, movebelt removes the Drag, so the later drag leaves p1front at x 2.
		host.Run("gm flag true\ncall Fill movebelt\nwait 0.1\ndrag p1front -3 3");
		Assert.Null(Get<Drag>("p1front"));
		Assert.Equal(2f, Obj("p1front").transform.position.x, 3);
	}

	[Fact]
	public void FixedChildKeepsItsWorldRotationWhileItsParentTurns()
	{
		Start("add child fixed_child\nparent child arm\nwait 0.1");
		// The arm turns toward 60 degrees over 0.5 seconds. After 0.3 seconds it is past 10
		// degrees, while the child's world z stays 0.
		iTween.RotateTo(Obj("arm"), iTween.Hash("z", 60f, "time", 0.5f));
		Engine.Run(0.3f);
		Assert.True(Obj("arm").transform.eulerAngles.z > 10);
		Assert.Equal(0f, Obj("child").transform.rotation.eulerAngles.z, 3);
	}

	[Fact]
	public void ReverseNormalsTurnsTheMeshInsideOutAndHandsItToTheCollider()
	{
		Host host = Start("add quad MeshFilter\nadd quad MeshCollider");
		Mesh mesh = Get<MeshFilter>("quad").mesh;
		// Each normal's components sum to +1 or -1, so negating a normal flips its sum; two
		// submeshes show that each one is reversed.
		mesh.normals = new[] { new Vector3(0, 0, 1), new Vector3(0, 1, 0), new Vector3(1, 0, 0), new Vector3(0, 0, -1) };
		mesh.SetTriangles(new[] { 0, 1, 2 }, 0);
		mesh.SetTriangles(new[] { 0, 2, 3 }, 1);
		host.Run("add quad ReverseNormals\nwait 0.1");
		Assert.Equal(new[] { -1f, -1f, -1f, 1f }, mesh.normals.Select(n => n.x + n.y + n.z));
		// The first two indices of each triangle swap, reversing the winding: 0,1,2 becomes 1,0,2
		// and 0,2,3 becomes 2,0,3.
		Assert.Equal(new[] { 1, 0, 2 }, mesh.GetTriangles(0));
		Assert.Equal(new[] { 2, 0, 3 }, mesh.GetTriangles(1));
		Assert.Same(mesh, Get<MeshCollider>("quad").sharedMesh);
	}

	[Fact]
	public void WaterTileTellsItsParentsWaterOrItsOwnOfEachRender()
	{
		// tile, under pool, hands itself and the main camera to pool's WaterBase. lone, with no
		// parent, gets its own PlanarReflection, and kept holds the reflection it was given.
		Start("add pool PlanarReflection\nadd pool WaterBase\nadd tile WaterTile\nparent tile pool\nadd lone WaterTile\nadd kept WaterTile reflection=pool\nwait 0.1");
		Assert.Same(Obj("tile").transform, Get<WaterBase>("pool").tile);
		Assert.Same(Camera.main, Get<WaterBase>("pool").tileCamera);
		Assert.Same(Obj("lone").transform, Get<PlanarReflection>("lone").tile);
		Assert.Same(Get<PlanarReflection>("pool"), Get<WaterTile>("kept").reflection);
	}
}
