/*
 * Checks the decoration scripts on objects built from scratch: a looping background's parts and
 * the camera it can carry, a cloud that moves between two points and starts over, and the swinging
 * arrow and button.
 */
using UnityEngine;
using Xunit;

public class DecorationTests : GameTest
{
	[Fact]
	public void LoopingBackgroundMovesItsLeftmostPartAfterTheLastOnceOutOfViewAndCanCarryTheCamera()
	{
		GameObject background = Host.Create("background");
		for (int i = 0; i < 6; i++)
		{
			GameObject part = Host.Create("part" + i);
			part.transform.position = new Vector3(i - 2, 0, 0);
			part.transform.parent = background.transform;
		}
		ScrollingScript scrolling = background.AddComponent<ScrollingScript>();
		scrolling.speed = new Vector2(1, 1);
		scrolling.isLooping = true;
		Host.Run(0.8f);
		// Speed 1 for 0.8 seconds moves part0 from -2 to -2.8.
		Assert.Equal(-2.8f, At("part0").x, 2);
		Host.Run(0.2f);
		// Part5 stands at 2 by now, so part0 is expected at 3, one unit after it.
		Assert.Equal(At("part5").x + 1, At("part0").x, 2);

		scrolling.isLinkedToCamera = true;
		Host.Run(0.5f);
		Assert.Equal(-0.5f, Camera.main.transform.position.x, 2);
	}

	[Fact]
	public void CloudsMoveSnapBackAndMoveAgainAndTheButtonsSwing()
	{
		GameObject cloudObject = Host.Create("cloud");
		cloudObject.transform.position = new Vector3(3, 1, 0);
		CloudEffect cloud = cloudObject.AddComponent<CloudEffect>();
		cloud.time = 2;
		cloud.initialx = 3;
		cloud.initialy = 1;
		cloud.finalx = -3;
		cloud.finaly = 1;
		Host.Create("cloud2", typeof(CloudMovement));
		Host.Create("arrow", typeof(ArrowEffect));
		Host.Create("button", typeof(ButtonEffect));
		Host.Run(1.02f);
		// Halfway through its two seconds the cloud is halfway from 3 to -3.
		Assert.Equal(0f, At("cloud").x, 1);
		Host.Run(1.02f);
		Assert.InRange(At("cloud").x, 2.8f, 3);
		Host.Run(1);
		Assert.Equal(0f, At("cloud").x, 1);
		Assert.Equal(1.278f, At("cloud2").x, 1);
		Assert.InRange(GameObject.Find("arrow").transform.localScale.x, 0.98f, 1);
		Assert.InRange(GameObject.Find("button").transform.eulerAngles.z, -5, 5);
		Assert.Equal(5f, GameObject.Find("arrow").transform.eulerAngles.z);
	}
}
