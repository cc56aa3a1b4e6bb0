using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each job through the scenes as the example builds them, driven as the example drives them.
/// </summary>
public class GameTests {

	static Transform Bike () {
		return Game.One<MotoPhysics>().transform;
	}

	/// <summary>
	/// A traffic car from the spawner's prefab, at lane x and dz ahead of the bike.
	/// </summary>
	static GameObject Car (float x, float dz) {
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
		Car(395, 0);
		Game.Run("1 touch=1");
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
		Game.Run("10");
		Assert.Equal(100, MotoScore.playerScore);
	}
}
