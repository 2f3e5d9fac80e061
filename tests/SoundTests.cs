using UnityEngine;
using Xunit;

public class SoundTests : Play
{
	static SoundController built;

	static void MenuScene()
	{
		GameObject go = new GameObject("SoundController");
		SoundController sound = go.AddComponent<SoundController>();
		sound.audioLoop = go.AddComponent<AudioSource>();
		sound.audioPlayOneShoot = go.AddComponent<AudioSource>();
		sound.menuMusic = new AudioClip { name = "MenuMusic" };
		sound.btnClickSound = new AudioClip { name = "ButtonClick" };
		built = sound;
	}

	[Fact]
	public void MusicAndClickFollowTheSettingsAndOneControllerOutlivesSceneLoads()
	{
		Host.RegisterScene("MainMenu", MenuScene);
		Application.LoadLevel("MainMenu");
		Host.RunSeconds(0.02f);
		SoundController sound = Object.FindObjectOfType<SoundController>();
		sound.MenuMusicPlay();
		sound.ButtonClickPlay();
		Assert.Contains("Music: MenuMusic", output.ToString());
		Assert.Contains("Sound: ButtonClick", output.ToString());

		sound.SetPlayerPrefValue("IsMusicOn", 0);
		sound.SetPlayerPrefValue("IsSoundOn", 0);
		output.GetStringBuilder().Clear();
		sound.MenuMusicPlay();
		sound.ButtonClickPlay();
		Assert.Equal("", output.ToString());

		Application.LoadLevel("MainMenu");
		Host.RunSeconds(0.02f);
		Assert.Same(sound, SoundController.instance_);
		Assert.NotSame(sound, built);
		Assert.False(built.gameObject.activeInHierarchy);
		Assert.True(sound.gameObject.activeInHierarchy);
	}
}
