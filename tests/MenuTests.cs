using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests
{
	[Fact]
	public void IntroFillsTheGaugeOnceThenPlayGoesThroughTheLoadingScreenToLevelZero()
	{
		Host host = new Host();
		host.Run("add Main Main wheel=17\nset f1 Image.fillAmount 0\nwait 7.5");
		Assert.True(GameObject.Find("ChoclatePar").GetComponent<ParticleSystem>().isPlaying);
		Assert.InRange(GameObject.Find("f1").GetComponent<Image>().fillAmount, 0.3f, 0.7f);
		host.Run("wait 3");
		Assert.True(GameObject.Find("fill").GetComponent<SpriteRenderer>().enabled);
		Assert.Equal(0f, GameObject.Find("f1").GetComponent<Image>().fillAmount);
		Assert.False(GameObject.Find("ChoclatePar").GetComponent<ParticleSystem>().isPlaying);
		Assert.False(GameObject.Find("FillS").GetComponent<AudioSource>().isPlaying);
		host.Run("call Main next 1");
		Assert.Equal("LoadingScene", Engine.scene);
		host.Run("wait 0.1");
		Assert.Equal("1", Engine.scene);
	}
}
