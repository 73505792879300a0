/*
 * Runs the "Movement" scene for fixed spans of simulated time, then checks where the follow
 * camera, marker, path mover, block and deer end up and how the buttons scale and click. Positions
 * are compared with AssertNear, which allows 0.05 units of distance either way.
 */
using UnityEngine;
using Xunit;

// The followers, CustomPath, CollisionScript, the deer and the buttons, in the "Movement" scene.
[Collection("engine")]
public class MovementTests
{
	static Transform Find(string name)
	{
		return GameObject.Find(name).transform;
	}

	static void AssertNear(Vector3 expected, Vector3 actual)
	{
		Assert.True(Vector3.Distance(expected, actual) < 0.05f, expected + " != " + actual);
	}

	[Fact]
	public void SmoothFollowAndFollowTransformKeepOnTheirTarget()
	{
		Scenes.Start("Movement");
		Host.Run(3);
		Transform car = Find("Car"), camera = Find("FollowCamera"), marker = Find("Marker");
		Assert.True(car.position.x > 9);
		// The camera sits 10 units behind the car along its forward direction and 5 up, and looks
		// at the car. The marker keeps the car's position and facing.
		AssertNear(car.position - car.forward * 10 + Vector3.up * 5, camera.position);
		AssertNear((car.position - camera.position).normalized, camera.forward);
		AssertNear(car.position, marker.position);
		AssertNear(car.forward, marker.forward);
	}

	[Fact]
	public void CustomPathMovesAlongItsPathObjectsChildren()
	{
		Scenes.Start("Movement");
		Host.Run(0.5f);
		// After half a second the mover is at (0, 0, 70). One second later it has moved 20 along
		// x.
		AssertNear(new Vector3(0, 0, 70), Find("Mover").position);
		Host.Run(1);
		AssertNear(new Vector3(20, 0, 70), Find("Mover").position);
	}

	[Fact]
	public void CollisionScriptMovesForwardEachStepHoldsAtTheWallAndGoesOnWhenItParts()
	{
		Scenes.Start("Movement");
		Transform block = Find("Block");
		// The spans are counted in 1/30 s, and z grows one unit per 1/30 s: 5 after five. The wall
		// holds the block at 9, and two 1/30 s spans after the wall moves 5 along x the block is
		// at 11.
		Host.Run(5 / 30f);
		AssertNear(new Vector3(-20, 0, 5), block.position);
		Host.Run(2);
		AssertNear(new Vector3(-20, 0, 9), block.position);
		Find("Wall").position += new Vector3(5, 0, 0);
		Host.Run(2 / 30f);
		AssertNear(new Vector3(-20, 0, 11), block.position);
	}

	[Fact]
	public void EachDeerWalksToItsPlaceAtTwoUnitsASecondOnAKinematicBody()
	{
		Scenes.Start("Movement");
		Host.Run(2.1f);
		Transform first = Find("Deer1"), second = Find("Deer2");
		Assert.True(first.rigidbody.isKinematic && second.rigidbody.isKinematic);
		AssertNear(new Vector3(5, 0, 104), second.position);
		// After 2.1 s the second deer has reached (5, 0, 104) and the first is still within half a
		// unit past z 104. Three seconds later the first deer stands at (-5, 0, 110).
		Assert.InRange(first.position.z, 104, 104.5f);
		Host.Run(3);
		AssertNear(new Vector3(-5, 0, 110), first.position);
	}

	[Fact]
	public void APressScalesTheButtonsAndAReleaseOverThemClicksByMouseAndByTouchOnAndroid()
	{
		Scenes.Start("Movement");
		Host.Step();
		Button race = GameObject.Find("RaceButton").GetComponent<Button>();
		DialogButton ok = GameObject.Find("OkButton").GetComponent<DialogButton>();
		int clicks = 0;
		race.TouchDown_Click_Event += () => clicks++;
		ok.TouchDown_Click_Event += sender => clicks += 10;
		Vector3 p = Camera.main.WorldToScreenPoint(race.transform.position);
		Host.SetMouse(p, true);
		Host.Run(0.5f);
		// Holding the press scales the race button to 1.05. Releasing over it fires its event once
		// and restores scale 1.
		Assert.Equal(1.05f, race.transform.localScale.x, 2);
		Host.SetMouse(p, false);
		Host.Run(0.5f);
		Assert.Equal(1, clicks);
		Assert.Equal(1, race.transform.localScale.x, 2);
		Host.platform = RuntimePlatform.Android;
		Vector2 q = Camera.main.WorldToScreenPoint(ok.transform.position);
		// On Android, a Began touch scales the ok button to 0.5, and Ended fires its handler,
		// which adds 10, so clicks reaches 1 + 10 = 11.
		Host.SetTouches(new Touch(q, TouchPhase.Began));
		Host.Run(0.5f);
		Assert.Equal(0.5f, ok.transform.localScale.x, 2);
		Host.SetTouches(new Touch(q, TouchPhase.Ended));
		Host.Run(0.5f);
		Assert.Equal(11, clicks);
		Assert.Equal(1, ok.transform.localScale.x, 2);
	}
}
