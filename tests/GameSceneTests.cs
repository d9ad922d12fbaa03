/*
 * Plays the MainGame scene and checks the endless road pieces, the camera, the police car, the
 * scrolling road texture, the thief car's waypoint mover and its gizmos, and the fail screen. The
 * constructor points Random.source at a Draw before loading the scene, so each test picks the
 * game's next piece by setting draw.value. Enter fakes the police car driving into a trigger by
 * sending OnTriggerEnter with the car's collider. X reads an object's x position so the tests can
 * check where a piece landed.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class GameSceneTests : Play {
	// Random.Range draws this value.
	class Draw : System.Random {
		public int value;
		/// <summary>
		/// Ignores min and max and returns value, whatever range is asked for.
		/// </summary>
		public override int Next(int min, int max) => value;
	}

	readonly Draw draw = new Draw();

	public GameSceneTests() {
		// This is set before Load so that any draw made while the scene loads already comes from
		// this source.
		Random.source = draw;
		Load("MainGame");
	}

	static void Enter(string trigger) => Find(trigger).SendMessage("OnTriggerEnter", Find("PoliceCar").GetComponent<Collider>());
	static float X(string name) => Find(name).transform.position.x;

	[Fact]
	public void EnteringAPiecePlacesAnotherAtItsEndAndTheCameraEasesByPiece() {
		// Drawing 3 makes the first trigger remove StartPath and place Turn3 at the x of p0.
		draw.value = 3;
		Enter("PathTrigger0");
		Assert.Null(Find("StartPath"));
		Assert.Equal(X("p0"), X("Turn3"));
		draw.value = 4;
		Enter("PathTrigger3");
		Assert.Equal(X("p3"), X("Turn4"));
		draw.value = 1;
		Enter("PathTrigger4");
		// Two seconds lets the camera ease its offset below a y of 8 and settle at the car's
		// position plus that offset.
		Host.Run(2);
		Assert.True(camfollow.mee.camoffSet.y < 8);
		Assert.Equal(Find("PoliceCar").transform.position + camfollow.mee.camoffSet, Find("Main Camera").transform.position);
	}

	[Fact]
	public void TheNextPieceIsNeverTheCurrentOne() {
		draw.value = 7;
		Enter("PathTrigger0");
		// draw.value is still 7, the current piece, yet Turn6 is placed, so a draw equal to the
		// current piece yields another one; from piece 6, a draw of 6 gives 7.
		Enter("PathTrigger7");
		Assert.Equal(X("p7"), X("Turn6"));
		draw.value = 6;
		Enter("PathTrigger6");
		Assert.Equal(X("p6"), X("Turn7"));
	}

	[Fact]
	public void ACaughtThiefHoldsTheCarStill() {
		Transform car = Find("PoliceCar").transform;
		float x = car.position.x;
		Host.Run(0.5f);
		// Half a second of driving moves the car more than 4 units.
		Assert.True(car.position.x > x + 4);
		carControlls.TheifDied = true;
		// One frame lets the flag take effect before the start x is sampled, so movement during
		// that frame can't spoil the comparison.
		Host.Frame();
		x = car.position.x;
		Host.Run(0.5f);
		Assert.Equal(x, car.position.x);
	}

	[Fact]
	public void TheRoadTextureScrollsEitherAxisEitherWayKeepsTheOtherAxisAndHoldsWhenStopped() {
		GameObject road = Find("RoadSurface");
		var scroll = road.GetComponent<DallelixTextureMovement>();
		// The offsets are checked on the road's second material.
		Material lines = road.GetComponent<Renderer>().materials[1];
		Assert.Equal(new Vector2(0.5f, Time.time % 10), lines.mainTextureOffset);
		scroll.backward = true;
		Host.Frame();
		// The C# % operator keeps the dividend's sign, so at Time.time 12.5 this is -2.5 and y
		// scrolls the other way.
		Assert.Equal(new Vector2(0.5f, -Time.time % 10), lines.mainTextureOffset);
		scroll.front = false;
		scroll.ToLeft = true;
		// y is captured so the test can show that switching to the x axis leaves it unchanged.
		float y = lines.mainTextureOffset.y;
		Host.Frame();
		Assert.Equal(new Vector2(-Time.time % 10, y), lines.mainTextureOffset);
		Vector2 held = lines.mainTextureOffset;
		scroll.StartAnimation = false;
		Host.Frame();
		Assert.Equal(held, lines.mainTextureOffset);
	}

	[Fact]
	public void TheMoverLooksAtItsTargetAndStopsAtTheLastWaypointOrWrapsWithLoop() {
		// Holding the police car still gives the mover a fixed car to aim at.
		carControlls.TheifDied = true;
		Transform mover = Find("ThiefCar").transform, car = Find("PoliceCar").transform;
		var path = Find("ThiefCar").GetComponent<arjwayCheck>();
		Host.Run(1);
		Vector3 toCar = car.position - mover.position;
		// The rotated forward axis must match the unit vector toward the car to within 1e-3.
		Assert.True(Vector3.Distance(mover.rotation * new Vector3(0, 0, 1), toCar / toCar.magnitude) < 1e-3f);
		Host.Run(11);
		Assert.False(path.enabled);
		Assert.True(Vector3.Distance(mover.position, Find("waypoint2").transform.position) < 1.5f);

		// Reloading the scene makes the loop case start from the same place.
		Load("MainGame");
		Find("ThiefCar").GetComponent<arjwayCheck>().loop = true;
		Host.Run(12);
		Assert.True(Find("ThiefCar").GetComponent<arjwayCheck>().enabled);
		Assert.True(Vector3.Distance(Find("ThiefCar").transform.position, Find("waypoint2").transform.position) > 10);

		// With no target to look at, it still moves and only skips the look.
		Find("ThiefCar").GetComponent<arjwayCheck>().targettolook = null;
		Vector3 at = Find("ThiefCar").transform.position;
		Host.Frame();
		Assert.NotEqual(at, Find("ThiefCar").transform.position);
	}

	[Fact]
	public void GizmosDrawASphereAWaypointAndALineBetweenConsecutiveOnes() {
		Find("ThiefCar").SendMessage("OnDrawGizmos");
		string drawn = printed.ToString();
		// Three waypoints give three spheres and two lines, one line per consecutive pair,
		// starting with waypoint0 to waypoint1.
		Assert.Equal(3, Regex.Matches(drawn, "gizmo sphere").Count);
		Assert.Equal(2, Regex.Matches(drawn, "gizmo line").Count);
		Assert.Contains($"gizmo line from {Find("waypoint0").transform.position} to {Find("waypoint1").transform.position}", drawn);
	}

	[Fact]
	public void TheFailScreenMarksTheLevelFailedAndOnlyPlayGoesBackToTheMenu() {
		// The flag is cleared first, so the true after loading shows that the scene itself sets
		// it.
		LevelFail.LevelFailed = false;
		Load("LevelFail");
		Assert.True(LevelFail.LevelFailed);
		// Tapping a second object named retry that has a collider, and then tapping empty space,
		// must both leave the scene on LevelFail; only play loads NewMenu.
		var other = new GameObject("retry");
		other.transform.position = new Vector3(3, 2, 0);
		other.AddComponent<Collider>();
		Tap("retry");
		Host.Tap(new Vector3(10, 10, 0));
		Assert.Equal("LevelFail", Application.loadedLevelName);
		Tap("play");
		Assert.Equal("NewMenu", Application.loadedLevelName);
		// The printed log names retry before play.
		Assert.Matches("retry\\s+play", printed.ToString());
	}
}
