/*
 * Drives the in-level HUD through text commands: the first run's control picker, the touch buttons
 * that move the bus, pause and resume, and the return to the menu. It also checks the time scale
 * while panels are open.
 */
using UnityEngine;
using Xunit;

public class HudTests : GameTest
{
	[Fact]
	public void TheHudPicksControlsOnTheFirstRunDrivesPausesAndReturnsToTheMenu()
	{
		Run("Canvas LevelSelectionPanel", "LevelSelection LevelClicked 1", "wait 0.3");
		Assert.NotNull(Find("ControllPanel"));
		Run("Canvas ControllSetting 1");
		Assert.Null(Find("ControllPanel"));
		Assert.NotNull(Find("LeftRightPanel"));
		Assert.Equal(1, PlayerPrefs.GetInt("First_Time_Start"));

		Transform bus = Find("Bus").transform;
		// The vehicle controller moves at maxSpeed 10 per second of forward drive, so 0.5 s of
		// ForwardDown should leave z near 5.
		Run("Canvas ForwardDown", "wait 0.5");
		Assert.InRange(bus.position.z, 4.5f, 5.5f);
		Run("Canvas RightSteerInputDown", "wait 0.5", "Canvas RightSteerInputUp", "Canvas ForwardUp");
		Assert.True(bus.position.x > 0.5f);
		// With ForwardUp the drive value is zero, so the bus must not move over the next 0.2 s.
		Vector3 stopped = bus.position;
		Run("wait 0.2");
		Assert.Equal(stopped, bus.position);

		Run("Canvas Pause");
		Assert.NotNull(Find("PausePanel"));
		Run("Canvas Resume");
		Assert.Null(Find("PausePanel"));
		Run("Canvas MainManu", "wait 0.02");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void PauseAndThePickerSlowTimeAndTheFirstRunPickerShowsOnce()
	{
		checkPoint bus = Enter(1);
		float left = bus.timer;
		Run("Canvas Pause", "wait 1");
		Assert.Equal(0.00001f, Time.timeScale);
		// Paused time runs at 0.00001 of real time, so a 1 s wait should take almost nothing off
		// the countdown.
		Assert.InRange(left - bus.timer, 0, 0.001f);
		Run("Canvas Resume", "Canvas ControllButton");
		Assert.NotNull(Find("ControllPanel"));
		Assert.Equal(0.00001f, Time.timeScale);
		Run("Canvas ControllSetting 1");
		Assert.Equal(1f, Time.timeScale);

		Run("Canvas Home", "wait 0.1", "Canvas LevelSelectionPanel", "LevelSelection LevelClicked 1", "wait 0.3");
		Assert.Null(Find("ControllPanel"));
		Assert.NotNull(Find("LeftRightPanel"));
	}
}
