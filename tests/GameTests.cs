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

	[Fact]
	public void OneTouchRaisesSpeedAndMovesTheBikeForward () {
		Game.Run("load GameScene");
		Game.Run("60 touch=1");
		Assert.InRange(MotoPhysics.Speed, 10, 69);
		Assert.True(Bike().position.z > 5);
	}
}
