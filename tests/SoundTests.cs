/*
 * Checks the single sound controller. It keeps one instance across scene loads, and the IsMusicOn
 * and IsSoundOn settings decide which calls print a Music or Sound line.
 */
using UnityEngine;
using Xunit;

public class SoundTests : GameTest
{
	[Fact]
	public void OneSoundControllerPlaysAcrossScenesWhileTheSettingsAllow()
	{
		SoundController sound = SoundController.instance_;
		Assert.Contains("Music: menuMusic", Output);
		Run("Canvas LevelSelectionPanel");
		Assert.Contains("Sound: btnClickSound", Output);

		// With both settings off, a trip into a level and back to the menu prints neither kind of
		// line.
		sound.SetPlayerPrefValue("IsMusicOn", 0);
		sound.SetPlayerPrefValue("IsSoundOn", 0);
		int before = Output.Length;
		Enter(1);
		Run("Canvas Home", "wait 0.1", "Canvas LevelSelectionPanel");
		Assert.DoesNotContain("Music:", Output.Substring(before));
		Assert.DoesNotContain("Sound:", Output.Substring(before));
		// The same instance survives the scene loads, and exactly one active object carries a
		// SoundController.
		Assert.Same(sound, SoundController.instance_);
		Assert.Single(Host.ActiveObjects(), go => go.GetComponent<SoundController>() != null);
	}

	[Fact]
	public void TheMusicSettingGatesMusicAndTheSoundSettingTheEffects()
	{
		SoundController sound = SoundController.instance_;
		// With effects off, only the game-over call prints, and it prints as music.
		sound.SetPlayerPrefValue("IsSoundOn", 0);
		int before = Output.Length;
		sound.ButtonClickPlay();
		sound.BussStop_Music();
		sound.Buss_Collision_Sound();
		sound.GameOverSound();
		Assert.Equal(new[] { "Music: gameOverMusic" }, Output.Substring(before).Split(System.Environment.NewLine, System.StringSplitOptions.RemoveEmptyEntries));

		sound.SetPlayerPrefValue("IsSoundOn", 1);
		// With music off, InGamePlay and GameComplete print nothing, while the three effect calls
		// still print.
		sound.SetPlayerPrefValue("IsMusicOn", 0);
		before = Output.Length;
		sound.ButtonClickPlay();
		sound.BussStop_Music();
		sound.Buss_Collision_Sound();
		sound.InGamePlay();
		sound.GameComplete();
		Assert.Equal(new[] { "Sound: btnClickSound", "Sound: bussStopMusic", "Sound: bussCollisionSound" }, Output.Substring(before).Split(System.Environment.NewLine, System.StringSplitOptions.RemoveEmptyEntries));
		// The vehicle's audio stays enabled even with music off.
		Assert.True(Enter(1).GetComponent<EVP.VehicleAudio>().enabled);
	}
}
