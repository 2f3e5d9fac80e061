/*
 * Checks the route of a level: pick-up and drop-off zones complete only in turn, and only the next
 * stage's indicator is shown. The tests also check what a stop does to passengers, camera,
 * controls and bus position, and the fare each stop pays.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class RouteTests : GameTest
{
	[Fact]
	public void DrivingTheRouteAdvancesTheFiveStopsInOrderShowingEachStagesIndicator()
	{
		checkPoint bus = Enter(1);
		// A target of 1000 keeps the level from completing before the route ends.
		bus.targetMoney = 1000;
		List<int> stages = new List<int> { 0 };
		Run("Canvas ForwardDown");
		// Runs for up to 250 half-second steps, 125 s in all, or until stage 10 is reached.
		for (int i = 0; i < 250 && RayCastTesting.routeStage < 10; i++)
		{
			// Exactly one indicator exists at a time, the one for the stage after the current one.
			Assert.Equal(new[] { "Indicator" + (RayCastTesting.routeStage + 1) }, Enumerable.Range(1, 10).Select(k => "Indicator" + k).Where(k => Find(k) != null));
			Host.RunSeconds(0.5f);
			if (RayCastTesting.routeStage != stages.Last())
				stages.Add(RayCastTesting.routeStage);
		}
		// Sampling every 0.5 s, each stage from 0 to 10 must appear in order with none skipped.
		Assert.Equal(Enumerable.Range(0, 11), stages);
	}

	[Fact]
	public void AZoneOutOfTurnDoesNotCompleteAndTheFirstDropOffCompletesOverFourFrames()
	{
		checkPoint bus = Enter(1);
		// Crossing a later pick-up zone first leaves the stage at 0.
		Cross(bus, "Pick2");
		Assert.Equal(0, RayCastTesting.routeStage);
		Cross(bus, "Pick1");
		Assert.Equal(1, RayCastTesting.routeStage);
		// The drop-off counts only once its fourth marker is crossed: three frames leave stage 1,
		// and the fourth gives stage 2.
		for (int j = 1; j <= 3; j++)
			Move(bus, "Drop1_" + j, 2);
		Assert.Equal(1, RayCastTesting.routeStage);
		Move(bus, "Drop1_4", 2);
		Assert.Equal(2, RayCastTesting.routeStage);
	}

	[Fact]
	public void AtAPickUpStopPassengersWalkAndBoardWhileTheBusIsHeldUnderTheStopCamera()
	{
		checkPoint bus = Enter(1);
		// 1.6 s of driving reaches the first pick-up stop. Passengers start walking, the fade
		// shows, and the bus is held.
		Run("Canvas ForwardDown", "wait 1.6");
		Assert.True(Find("Passenger1_1").GetComponent<Animator>().GetBool("canWalk"));
		Assert.NotNull(Find("FadeImage"));
		Assert.False(bus.GetComponent<EVP.VehicleController>().enabled);
		Assert.Equal((RigidbodyConstraints)126, bus.GetComponent<Rigidbody>().constraints);

		// A second later the bus sits at PickUpReset1 under the stop camera, and the passengers
		// have boarded and are hidden.
		Run("wait 1");
		Assert.Equal(Find("PickUpReset1").transform.position, bus.transform.position);
		Assert.NotNull(Find("BusStopCamera"));
		Assert.Null(Find("MainCamera"));
		Assert.Null(Find("Passenger1_1"));
		Assert.Null(Find("Passenger1_2"));
		Assert.Contains("Sound: bussStopMusic", Output);

		// After 8.2 s more the bus is free and the main camera is back.
		Run("wait 8.2");
		Assert.True(bus.GetComponent<EVP.VehicleController>().enabled);
		Assert.Equal(RigidbodyConstraints.None, bus.GetComponent<Rigidbody>().constraints);
		Assert.NotNull(Find("MainCamera"));
	}

	[Fact]
	public void AtADropOffStopPassengersAreSpawnedAtTheDropPointsAndPayTheirFares()
	{
		// Level 2 must be unlocked before it can be entered from the menu.
		PlayerPrefs.SetInt("TotalLevelsUnlock", 2);
		checkPoint bus = Enter(2);
		Run("Canvas ForwardDown", "wait 12.2");
		Assert.Equal(2, RayCastTesting.routeStage);
		Run("wait 1.2");
		Assert.Equal(Find("DropReset1").transform.position, bus.transform.position);
		for (int k = 1; k <= 2; k++)
		{
			GameObject spawned = Find("Passenger1_" + k + "(Clone)");
			Assert.Equal(Find("DropPoint1_" + k).transform.position, spawned.transform.position);
			Assert.True(spawned.GetComponent<Animator>().GetBool("canWalk"));
		}
		// The first stop pays between 10 and 18.
		Assert.InRange(int.Parse(TextOf("MoneyText")), 10, 18);

		// A retry after a loss starts the fares again.
		bus.timer = 0;
		// Money shows 10 to 18 again, so a retry does not carry over the earlier fare.
		Run("wait 0.1", "Canvas Retry", "wait 13.4");
		Assert.InRange(int.Parse(TextOf("MoneyText")), 10, 18);
	}

	[Fact]
	public void EachOfTheFiveStopsPaysItsOwnFareRange()
	{
		checkPoint bus = Enter(1);
		bus.targetMoney = 1000;
		List<int> fares = new List<int>();
		int money = 0;
		Run("Canvas ForwardDown");
		// Each change in MoneyText is taken as one fare; an empty text is skipped.
		for (int i = 0; i < 250 && fares.Count < Scenes.Stops; i++)
		{
			Host.RunSeconds(0.5f);
			if (TextOf("MoneyText") != "" && int.Parse(TextOf("MoneyText")) != money)
			{
				fares.Add(int.Parse(TextOf("MoneyText")) - money);
				money += fares.Last();
			}
		}
		// Stop n pays from 10n to 10n+8; for example, stop 3 pays 30 to 38.
		for (int stop = 1; stop <= Scenes.Stops; stop++)
			Assert.InRange(fares[stop - 1], 10 * stop, 10 * stop + 8);
	}
}
