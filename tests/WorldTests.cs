/*
 * Checks the objects in a level. Passengers take a walk flag and hide on touch, and pedestrians
 * patrol between two points. The countdown text drops in whole seconds, the indicator blinks, and
 * a trigger logs what enters it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests : GameTest
{
	[Fact]
	public void PassengersPassTheWalkFlagAndHideOnTouchingTheBusOrAnExit()
	{
		checkPoint bus = Enter(1);
		GameObject first = Find("Passenger1_1"), second = Find("Passenger1_2");
		Assert.False(first.GetComponent<Animator>().GetBool("canWalk"));
		// CanWalk(true) sets the animator's flag, which is read a frame later.
		first.GetComponent<AMINATIONController>().CanWalk(true);
		Run("wait 0.02");
		Assert.True(first.GetComponent<Animator>().GetBool("canWalk"));
		// A passenger hides on reaching ExitPoint, and another hides on touching the bus.
		Move(first.transform, "ExitPoint");
		Assert.False(first.activeSelf);
		Move(second.transform, "Bus");
		Assert.False(second.activeSelf);
	}

	// The pedestrian's lowest and highest z over that many seconds.
	static float[] Patrol(float seconds)
	{
		Transform walker = Find("Pedestrian").transform;
		List<float> z = new List<float>();
		for (float t = 0; t < seconds; t += 0.5f)
		{
			Host.RunSeconds(0.5f);
			z.Add(walker.position.z);
		}
		// The third value is the last z sampled, which shows where in the patrol the walker ends.
		return new[] { z.Min(), z.Max(), z.Last() };
	}

	[Fact]
	public void PedestriansPatrolBetweenTwoWaypointsAndAgainInTheNextLevelAfterAHit()
	{
		checkPoint bus = Enter(1);
		// In 24 s the walker reaches z near 22 and near 58, then heads back below 50.
		float[] patrol = Patrol(24);
		Assert.InRange(patrol[0], 21, 23);
		Assert.InRange(patrol[1], 57, 59);
		Assert.True(patrol[2] < 50);

		// The level 2 pedestrian still patrols, reaching a z of 40 or more, after a hit in level
		// 1.
		Move(bus, "Pedestrian");
		Enter(2);
		Assert.InRange(Patrol(10)[1], 40, 59);
	}

	[Fact]
	public void TheTimeControllerCountsDownInWholeSeconds()
	{
		Enter(1);
		// The countdown starts at 120 and reads 118 after 2 s.
		Assert.Equal("TIME:120", TextOf("TimeText"));
		Run("wait 2");
		Assert.Equal("TIME:118", TextOf("TimeText"));
	}

	[Fact]
	public void TheDestinationIndicatorBlinksRedEveryThreeTenthsOfASecond()
	{
		Enter(1);
		Material material = Find("Indicator1").GetComponent<MeshRenderer>().material;
		float alpha = material.color.a;
		// The indicator colour is red with green and blue at 8/255 each.
		Assert.Equal(new[] { 1f, 8 / 255f, 8 / 255f }, new[] { material.color.r, material.color.g, material.color.b });
		Run("wait 0.3");
		// Every 0.3 s the alpha flips to one minus its value, and then back.
		Assert.Equal(1 - alpha, material.color.a);
		Run("wait 0.3");
		Assert.Equal(alpha, material.color.a);
	}

	[Fact]
	public void TheTestingTriggerLogsWhatEntersIt()
	{
		Enter(1);
		Run("Canvas ForwardDown", "wait 0.5");
		// The bus's name is logged as a line of its own.
		Assert.Contains(Environment.NewLine + "Bus" + Environment.NewLine, Output);
	}
}
