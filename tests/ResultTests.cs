/*
 * Checks how a level ends. Meeting the target saves the best star count, unlocks the next level
 * and shows the complete panel. Running out of time, losing every life at a barrier or hitting a
 * pedestrian shows the game-over panel with controls off.
 */
using UnityEngine;
using Xunit;

public class ResultTests : GameTest
{
	// A level whose target is already met completes on the next frame, with this much time left.
	static void Complete(int level, float timeLeft)
	{
		checkPoint bus = Enter(level);
		bus.timer = timeLeft;
		bus.targetMoney = 0;
		// In the first test the panel is absent 1.1 s after the drop-off and present by 4.1 s, so
		// 3.1 s after entering covers the delay.
		Run("wait 3.1");
	}

	[Fact]
	public void ReachingTheTargetSavesStarsUnlocksTheNextLevelAndShowsTheCompletePanel()
	{
		checkPoint bus = Enter(1);
		Cross(bus, "Pick1");
		Cross(bus, "Drop1");
		Run("wait 1.1");
		Assert.False(bus.GetComponent<EVP.VehicleController>().enabled);
		Assert.Null(Find("GameCompletePanel"));
		Run("wait 3");
		Assert.NotNull(Find("GameCompletePanel"));
		// The full route finishes with far more than 71 s left, which earns 3 stars.
		Assert.Equal(3, StarsShown());
		Assert.Equal(3, PlayerPrefs.GetInt("1_Star_"));
		Assert.Equal(1, PlayerPrefs.GetInt("PrevLevel"));
		Assert.Equal(2, PlayerPrefs.GetInt("TotalLevelsUnlock"));
		Assert.Contains("Analytics: GameComplete_UI", Output);
	}

	[Fact]
	public void StarsFollowTheTimeLeftAndTheBestCountIsKept()
	{
		Complete(1, 71);
		Assert.Equal(3, StarsShown());
		// A worse run shows its own 2 stars, but the saved count stays at the earlier best of 3.
		Complete(1, 40);
		Assert.Equal(2, StarsShown());
		Assert.Equal(3, PlayerPrefs.GetInt("1_Star_"));
		Complete(2, 5);
		Assert.Equal(1, StarsShown());
		Assert.Equal(1, PlayerPrefs.GetInt("2_Star_"));
	}

	[Fact]
	public void OnlyTheHighestUnlockedLevelUnlocksTheNextAndNeverPastTen()
	{
		// Only completing the highest unlocked level raises the unlock count. Level 1 leaves it at
		// 3, level 3 raises it to 4, and level 10 leaves it at 10.
		PlayerPrefs.SetInt("TotalLevelsUnlock", 3);
		Complete(1, 71);
		Assert.Equal(3, PlayerPrefs.GetInt("TotalLevelsUnlock"));
		Complete(3, 71);
		Assert.Equal(4, PlayerPrefs.GetInt("TotalLevelsUnlock"));
		PlayerPrefs.SetInt("TotalLevelsUnlock", 10);
		Complete(10, 71);
		Assert.Equal(10, PlayerPrefs.GetInt("TotalLevelsUnlock"));
	}

	[Fact]
	public void RunningOutOfTimeEndsTheLevelWithControlsOff()
	{
		checkPoint bus = Enter(1);
		// With 0.5 s left, the level is still running at 0.4 s and over by 0.6 s.
		bus.timer = 0.5f;
		Run("wait 0.4");
		Assert.Null(Find("GameOverPanel"));
		Run("wait 0.2");
		Assert.NotNull(Find("GameOverPanel"));
		Assert.False(bus.GetComponent<EVP.VehicleController>().enabled);
		Assert.Contains("Analytics: GameOver_UI", Output);
	}

	[Fact]
	public void EachBarrierHitCostsALifeAndTheLastOneEndsTheLevel()
	{
		checkPoint bus = Enter(1);
		// Three lives: LivesText reads 2, 1, then 0 after successive barrier hits. Between hits
		// the bus is moved off to DropReset1.
		for (int hit = 1; hit <= 3; hit++)
		{
			Assert.Null(Find("GameOverPanel"));
			Move(bus, "Barrier");
			Assert.Equal("LIVES: " + (3 - hit), TextOf("LivesText"));
			Move(bus, "DropReset1");
		}
		Assert.NotNull(Find("GameOverPanel"));
		Assert.False(bus.GetComponent<EVP.VehicleController>().enabled);
	}

	[Fact]
	public void HittingAPedestrianKillsItFreezesTheBusAndEndsTheLevelFourSecondsLater()
	{
		checkPoint bus = Enter(1);
		GameObject walker = Find("Pedestrian");
		Move(bus, "Pedestrian");
		Assert.True(walker.GetComponent<Animator>().GetBool("Die"));
		Assert.False(walker.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled);
		// The bus is held with the same constraint value 126 used at a stop, and its controls are
		// switched off.
		Assert.Equal((RigidbodyConstraints)126, bus.GetComponent<Rigidbody>().constraints);
		Assert.False(bus.GetComponent<EVP.VehicleController>().enabled);
		Assert.Equal(walker.transform.position, Find("HitEffect(Clone)").transform.position);
		Assert.NotNull(Find("BusStopCamera"));
		// The game-over panel follows the hit by between 3.9 and 4.1 s.
		Run("wait 3.9");
		Assert.Null(Find("GameOverPanel"));
		Run("wait 0.2");
		Assert.NotNull(Find("GameOverPanel"));
	}
}
