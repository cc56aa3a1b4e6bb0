/*
 * Drives the game scene through Game.Run, where each line gives a count followed by inputs such as
 * touch, tilt, axis, keys or click. It then checks the bike, traffic, score, HUD, road tiles,
 * camera and crash flow through public component state and through Scene, which records the level,
 * the drawn GUI items and the live objects. Most tests start from "load GameScene". Helpers place
 * traffic cars, measure how far a wheel turns and time the return to the menu.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each job through the scenes as the example builds them, driven as the example drives them.
/// </summary>
public class GameTests {

	static Transform Bike () {
		// Looked up on every call rather than cached, so tests that reload the scene get the
		// current bike.
		return Game.One<MotoPhysics>().transform;
	}

	/// <summary>
	/// What the GUI drew this frame, from index from on.
	/// </summary>
	internal static string Drawn (int from, int count) {
		// Scene.drawn holds one entry per drawn item, such as a digit or "blank", so joining them
		// lets a whole row compare as one string.
		return string.Join(" ", Scene.drawn.Skip(from).Take(count));
	}

	/// <summary>
	/// How far one line of input turns t forward about its x axis, as the sine of the angle.
	/// </summary>
	static float Turn (Transform t, string line) {
		Vector3 before = t.up;
		Game.Run(line);
		// This is the x component of the cross product of the old and new up vectors; for a
		// rotation about x alone it equals the sine of the angle turned, positive for a forward
		// turn.
		return before.y * t.up.z - before.z * t.up.y;
	}

	/// <summary>
	/// The level stays until just before the seconds are up, and is the menu just after.
	/// </summary>
	static void MenuLoadsAfter (int seconds) {
		// Counts 60 frames per second: for 3 seconds this runs 170 frames, then the 20 below carry
		// it to 190, so the load must fall between frames 170 and 190.
		Game.Run((seconds * 60 - 10).ToString());
		Assert.Equal("GameScene", Scene.level);
		Game.Run("20");
		Assert.Equal("MenuScene", Scene.level);
	}

	/// <summary>
	/// A traffic car from the spawner's prefab, at lane x and dz ahead of the bike.
	/// </summary>
	static GameObject Car (float x, float dz) {
		// Only the first prefab is used; z is measured from the bike's current position.
		return (GameObject)Object.Instantiate(Game.One<spawncars>().spawnPrefabs[0], new Vector3(x, 40.07891f, Bike().position.z + dz), Quaternion.identity);
	}

	[Fact]
	public void OneTouchRaisesSpeedAndMovesTheBikeForward () {
		Game.Run("load GameScene");
		Game.Run("60 touch=1");
		Assert.InRange(MotoPhysics.Speed, 10, 69);
		Assert.True(Bike().position.z > 5);
	}

	[Fact]
	public void AfterACarIsHitTouchNoLongerRaisesSpeedOrEnginePitch () {
		Game.Run("load GameScene");
		Game.Run("30 touch=1");
		// A car placed in the bike's lane at its own z forces a hit on the next frame.
		Car(395, 0);
		Game.Run("1 touch=1");
		// Speed and pitch are sampled just after the hit; 60 more frames of touch must leave both
		// unchanged.
		int speed = MotoPhysics.Speed;
		float pitch = Bike().GetComponent<AudioSource>().pitch;
		Game.Run("60 touch=1");
		Assert.True(AnimationControl1.crashed);
		Assert.Equal(speed, MotoPhysics.Speed);
		Assert.Equal(pitch, Bike().GetComponent<AudioSource>().pitch);
	}

	[Fact]
	public void ACarBesideTheBikeScoresOneHundredOnce () {
		Game.Run("load GameScene");
		Car(388.5f, 1);
		Game.Run("1");
		Assert.Equal(100, MotoScore.playerScore);
		// Ten more frames must not score the same car a second time.
		Game.Run("10");
		Assert.Equal(100, MotoScore.playerScore);
	}

	[Fact]
	public void RideAcceleratesToTopSpeedAndTwoTouchesBrake () {
		Game.Run("load GameScene");
		Game.Run("300 touch=1");
		// 300 frames of touch reach the top speed of 70, and the HUD text mirrors it.
		Assert.Equal(70, MotoPhysics.Speed);
		Assert.Equal("Speed:70/h", Game.One<TextMesh>().text);
		// Two touches put a brake torque of 40 on the rear wheel and bring Speed, the integer part
		// of the rigidbody's speed, to between 40 and 69; a single touch clears the torque.
		Game.Run("30 touch=2");
		Assert.Equal(40, Game.One<MotoPhysics>().WheelB.brakeTorque);
		Assert.Equal((int)Bike().rigidbody.velocity.magnitude, MotoPhysics.Speed);
		Assert.InRange(MotoPhysics.Speed, 40, 69);
		Game.Run("1 touch=1");
		Assert.Equal(0, Game.One<MotoPhysics>().WheelB.brakeTorque);
	}

	[Fact]
	public void TiltSteersTheFrontWheelAndTheAxisLeansTheRenderBody () {
		Game.Run("load GameScene");
		Game.Run("300 touch=1");
		// Tilt 0.5 turns the front wheel to 5 degrees and moves the bike right of 395; axis 1
		// leans the render body to 340, that is -20 degrees, up to half a unit left of the bike.
		Game.Run("30 tilt=0.5 axis=1");
		Assert.Equal(5, Game.One<Wheel_F>().transform.localEulerAngles.y, 3);
		Assert.True(Bike().position.x > 395);
		Assert.InRange(Game.One<MotoRender>().transform.position.x - Bike().position.x, -0.5f, 0);
		Assert.Equal(340, Game.One<MotoRender>().transform.localEulerAngles.z, 3);
		Assert.Equal("R3", Game.One<Animation>().playing);
	}

	[Fact]
	public void LeanPicksItsClipBandAndTheStuntClipWins () {
		Game.Run("load GameScene");
		Game.Run("300 touch=1");
		// Magnitudes 0.375, 0.75 and 1 pick clips 1, 2 and 3 on their side, while 0 and 0.2 stay
		// idle.
		foreach ((string axis, string clip) in new[] { ("-0.375", "L1"), ("-0.75", "L2"), ("-1", "L3"), ("0", "idle"), ("0.2", "idle"), ("0.375", "R1"), ("0.75", "R2"), ("1", "R3") }) {
			Game.Run("1 axis=" + axis);
			Assert.Equal(clip, Game.One<Animation>().playing);
		}
		// Lifted 5 units into the air, the bike plays Stunt even at full axis.
		Bike().position += new Vector3(0, 5, 0);
		Game.Run("30 axis=1");
		Assert.Equal("Stunt", Game.One<Animation>().playing);
	}

	[Fact]
	public void WheelsSpinWithSpeedAndStickToTheGroundClampedAtStickPoint () {
		Game.Run("load GameScene");
		Game.Run("60 touch=1");
		Transform wheel = Game.One<WheelRotate>().transform;
		WheelRender render = Game.One<WheelRender>();
		Transform[] wheels = { render.RenderWheelFL, render.RenderWheelDL, render.RenderWheelFR, render.RenderWheelDR };
		Transform[] rays = { render.RayWheelFL, render.RayWheelDL, render.RayWheelFR, render.RayWheelDR };
		// 50 degrees per second per unit of speed, a sixtieth of that per frame: at Speed 30 the
		// wheel turns 25 degrees, and Turn returns sin 25° ≈ 0.423. W turns it forward; s or no
		// key turns it back by the same step.
		float step = (float)System.Math.Sin(50 * MotoPhysics.Speed / 60f * Mathf.Deg2Rad);
		Assert.Equal(step, Turn(wheel, "1 keys=w"), 3);
		Assert.Equal(-step, Turn(wheel, "1 keys=s"), 3);
		Assert.Equal(-step, Turn(wheel, "1"), 3);
		for (int i = 0; i < 4; i++) {
			Assert.Equal(40, wheels[i].position.y, 3);
			Assert.Equal(rays[i].position.z, wheels[i].position.z, 3);
		}
		// Turning only the front rays must leave the rear wheels following their own rays.
		rays[0].Rotate(30, 0, 0);
		rays[2].Rotate(30, 0, 0);
		Game.Run("1");
		Assert.Equal(rays[1].position.z, wheels[1].position.z, 3);
		Assert.Equal(rays[3].position.z, wheels[3].position.z, 3);
		// With no ground below, every wheel drops to its stick point at local y -0.4.
		Bike().position += new Vector3(0, 5, 0);
		Game.Run("30");
		Assert.All(wheels, w => Assert.Equal(-0.4f, w.localPosition.y, 3));
	}

	[Fact]
	public void HoldingUAtSpeedLooksUpTo45DegreesAndEasesBack () {
		Game.Run("load GameScene");
		Transform lookUp = Game.One<MotoLookUp>().transform;
		Game.Run("60 keys=u");
		// At rest, u has no effect.
		Assert.Equal(0, lookUp.localEulerAngles.x);
		Game.Run("60 touch=1");
		Game.Run("15 keys=u");
		// 15 frames of u give 345, one degree a frame; 60 more stop at the 45-degree limit of 315.
		Assert.Equal(345, lookUp.localEulerAngles.x, 3);
		Game.Run("60 keys=u");
		Assert.Equal(315, lookUp.localEulerAngles.x, 3);
		Game.Run("60");
		Assert.InRange(lookUp.localEulerAngles.x, 0, 1.5f);
	}

	[Fact]
	public void AirborneTheBikeSpinsWithoutThrustAndLandsUpright () {
		Game.Run("load GameScene");
		Transform stunt = Game.One<MotoRotate>().transform;
		// Airborne, touch gives no speed, and ToGD is the stunt pivot's height above 40.
		Bike().position += new Vector3(0, 5, 0);
		Game.Run("30 touch=1");
		Assert.Equal(0, MotoPhysics.Speed);
		Assert.Equal(stunt.position.y - 40, MotoRotate.ToGD, 3);
		float yaw = stunt.localEulerAngles.y;
		Game.Run("1");
		// Each airborne frame turns the yaw by 7.5 degrees; back on the ground it returns to 0.
		Assert.Equal(yaw - 7.5f, stunt.localEulerAngles.y, 3);
		Bike().position -= new Vector3(0, 5, 0);
		Game.Run("30");
		Assert.Equal(0, stunt.localEulerAngles.y);
	}

	[Fact]
	public void EnginePitchFollowsSpeed () {
		Game.Run("load GameScene");
		Game.Run("60 touch=1");
		// At Speed 70 the pitch is 1.5 + 1 = 2.5.
		Assert.Equal(1.5f + MotoPhysics.Speed / 70f, Bike().GetComponent<AudioSource>().pitch, 5);
	}

	[Fact]
	public void TrafficSpawnsInLanesAheadBrightensAndIsRemovedBehind () {
		Game.Run("load GameScene");
		Game.Run("900 touch=1");
		movecarforward[] cars = Scene.All<movecarforward>().ToArray();
		Assert.NotEmpty(cars);
		foreach (movecarforward car in cars) {
			Assert.Contains(car.transform.position.x, new[] { 388.5f, 393, 397, 401, 404.5f });
			Assert.True(car.transform.position.z > Bike().position.z - 200);
			float ahead = car.transform.position.z - Bike().position.z;
			if (ahead > 0 && ahead < 300)
				Assert.Equal(Mathf.Max(0.4f - ahead / 1000, 0.15f), ((LensFlare)car.GetComponentsInChildren(typeof(LensFlare))[0]).brightness, 2);
		}
	}

	[Fact]
	public void SpawnGapHasAFloorOf50AndTwoLanesHaveTheirOwnSpeeds () {
		Game.Run("load GameScene");
		Transform fast = Car(393, 10).transform, plain = Car(397, 10).transform, slow = Car(401, 10).transform;
		Game.Run("60");
		// Over 60 frames the car in lane 397 moves 3, the one in 393 moves 3.15 and the one in 401
		// moves 2.85.
		Assert.Equal(13.15f, fast.position.z, 3);
		Assert.Equal(13f, plain.position.z, 3);
		Assert.Equal(12.85f, slow.position.z, 3);
		// The gap is 99 near the start and drops to its floor of 50 once the bike is 30000 further
		// on.
		Assert.Equal(99, Game.One<spawncars>().spawnDistance);
		Bike().position += new Vector3(0, 0, 30000);
		Game.Run("1");
		Assert.Equal(50, Game.One<spawncars>().spawnDistance);
	}

	[Fact]
	public void NoCarsSpawnWhileOneLiesBeyondTheHorizon () {
		Game.Run("load GameScene");
		// A car 2000 ahead blocks spawning, so it stays the only car.
		Car(397, 2000);
		Game.Run("300 touch=1");
		Assert.Single(Scene.All<movecarforward>());
	}

	[Fact]
	public void PassingACarScoresForTheCloseCallTheSideRayAndThePass () {
		Game.Run("load GameScene");
		Car(393, 20);
		Game.Run("150 touch=1");
		Assert.Equal(200, MotoScore.playerScore);
	}

	[Fact]
	public void EachSideScoresEachNewCar () {
		Game.Run("load GameScene");
		GameObject left = Car(388.5f, 1);
		Car(401, 1);
		Game.Run("1");
		// Each side scores 100; a new car in the left lane adds 100, and the right car, already
		// counted, adds nothing.
		Assert.Equal(200, MotoScore.playerScore);
		left.transform.position += new Vector3(0, 0, 50);
		Car(388.5f, 1);
		Game.Run("1");
		Assert.Equal(300, MotoScore.playerScore);
	}

	[Fact]
	public void LeavingTheRoadPlaysTheCrashAndLoadsTheMenuThreeSecondsLater () {
		Game.Run("load GameScene");
		Game.Run("60 touch=1");
		// The loop stops at the crash or after 600 frames.
		for (int frame = 0; frame < 600 && !AnimationControl1.crashed; frame++)
			Game.Run("1 touch=1 tilt=1");
		AudioSource crash = Game.One<AnimationControl1>().audio;
		Assert.True(crash.isPlaying);
		Assert.Equal("crash", crash.clip.name);
		Assert.Equal(1, crash.pitch);
		Assert.False(crash.loop);
		Assert.True(DeRes.fadeOut);
		MenuLoadsAfter(3);
	}

	[Fact]
	public void HittingTheRoadIsIgnoredAndAnythingElseLoadsTheMenuAfterFiveSeconds () {
		Game.Run("load GameScene");
		// Sunk 0.2 into the road, the bike sits for 400 frames, past five seconds, and the level
		// stays.
		Bike().position -= new Vector3(0, 0.2f, 0);
		Game.Run("400");
		Assert.Equal("GameScene", Scene.level);
		// A box collider one unit ahead is hit on the next frame.
		new GameObject("wall").AddComponent<BoxCollider>().transform.position = Bike().position + new Vector3(0, 0, 1);
		Game.Run("1");
		Assert.True(Game.One<AnimationControl1>().audio.isPlaying);
		Assert.False(Game.One<AnimationControl1>().audio.loop);
		MenuLoadsAfter(5);
	}

	[Fact]
	public void RoadTilesMoveTenTilesAheadOfTheBike () {
		Game.Run("load GameScene");
		Game.Run("500 touch=1");
		Transform[] tiles = Game.One<MyRoadManager>().roadTiles;
		// After 500 frames the first two tiles stand at 1000 and 1100, and the third is still at
		// 200.
		Assert.Equal(new float[] { 1000, 1100, 200 }, tiles.Take(3).Select(t => t.position.z));
	}

	[Fact]
	public void RoadTilesWrapBackToTheFirst () {
		Game.Run("load GameScene");
		Game.Run("1400 touch=1");
		Assert.Equal(2000, Game.One<MyRoadManager>().roadTiles[0].position.z);
	}

	[Fact]
	public void CameraFollowsTenBehindAndLooksAtTheBike () {
		Game.Run("load GameScene");
		Game.Run("120 touch=1");
		Transform camera = Game.One<SmoothFollow>().transform;
		Assert.Equal(Bike().position.z - 10, camera.position.z, 3);
		Assert.Equal(Bike().position.y + 5, camera.position.y, 3);
		Vector3 toBike = (Bike().position - camera.position).normalized;
		// A dot product above 0.999 keeps the view within about 2.6 degrees of the bike.
		Assert.True(toBike.x * camera.forward.x + toBike.y * camera.forward.y + toBike.z * camera.forward.z > 0.999f);
	}

	[Fact]
	public void HudRollsUpToTheScoreAndShowsTheTime () {
		Game.Run("load GameScene");
		Car(388.5f, 1);
		Game.Run("60");
		// With one car scored for 100, the display reads 60 after 60 frames and 100 after 120.
		Assert.Equal("6 0 blank", Drawn(0, 3));
		Game.Run("60");
		Assert.Equal("1 0 0 blank blank blank blank blank 4 5 blank", Drawn(0, 11));
	}

	[Fact]
	public void ScoreRollsInStepsByTheGapAndLeavesBlanksPastTheLastDigit () {
		// For each score, the first frame after setting it shows the listed digits followed by a
		// blank.
		foreach ((int score, string shown) in new[] { (20000000, "1 0 0 0 0 0 blank"), (2000000, "1 0 0 0 0 blank"), (200000, "1 0 0 0 blank"), (20000, "1 0 0 blank"), (2000, "1 0 blank"), (20, "1 blank") }) {
			Game.Run("load GameScene");
			Game.Run("1");
			MotoScore.playerScore = score;
			Game.Run("1");
			Assert.Equal(shown, Drawn(0, shown.Split(' ').Length));
		}
	}
}
