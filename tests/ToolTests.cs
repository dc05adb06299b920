/*
 * Tests the drag tools outside any level. It covers a plain drag and its return to the tray,
 * rubbing tools that fade a sprite out and send their action once, and DragAlphaIN, which fades a
 * sprite in inside a rectangle. It also covers DragColor, which stamps masks while dragged and
 * plays a particle on release. The rubbing and fade-in tests create the handler object themselves.
 * The rubbing tests also call loaddefaults so counters such as towelCount start from their
 * defaults.
 */
using UnityEngine;
using Xunit;

public class ToolTests : GameTest
{
	[Fact]
	public void DragKeepsTheGrabOffsetSlidesTheIndicatorInAndPutsTheToolBack()
	{
		Tool("tissue", 1.8f, -3.5f);
		// Grabbing at (1.9, -3.4) on a tool at (1.8, -3.5) keeps a (-0.1, -0.1) offset, so with
		// the pointer at (0, 2) the tool sits at (-0.1, 1.9).
		Host.Pointer(new Vector2(1.9f, -3.4f), true);
		Host.Frame();
		Host.Pointer(new Vector2(0, 2), true);
		Host.Run(0.6f);
		Assert.Equal(-0.1f, At("tissue").x, 3);
		Assert.Equal(1.9f, At("tissue").y, 3);
		// While dragging, the indicator slides 3 units, from -4.442778 to -1.442778; on release
		// both the tool and the indicator go back.
		Assert.Equal(-1.442778f, At("tissueInd").x, 3);
		Host.Pointer(new Vector2(0, 2), false);
		Host.Run(0.6f);
		Assert.Equal(1.8f, At("tissue").x, 3);
		Assert.Equal(-3.5f, At("tissue").y, 3);
		Assert.Equal(-4.442778f, At("tissueInd").x, 3);
	}

	[Fact]
	public void RubbingFadesTheSpriteAndSendsTheActionOnce()
	{
		GameManager.Instance.loaddefaults();
		Host.Create("handler", typeof(ActionHandler));
		Duster("postTowelDone", "handler");
		// The rub from (0.6, -1.6) to (0, 1) over 5 s clears the dust to near alpha 0. A
		// towelCount of 1 shows the action was sent just once.
		Drag(new Vector2(0.6f, -1.6f), new Vector2(0, 1), 5);
		Host.Run(1.5f);
		Assert.InRange(GameObject.Find("dust").GetComponent<tk2dSprite>().color.a, -0.01f, 0.01f);
		Assert.Equal(1, GameManager.Instance.towelCount);
		Assert.True(Recorded("[particles] stars"));
		Assert.Equal(0.6f, At("dustCleaner").x, 3);
	}

	[Fact]
	public void RubbingOutsideTheZoneChangesNothing()
	{
		GameManager.Instance.loaddefaults();
		Host.Create("handler", typeof(ActionHandler));
		Duster("postTowelDone", "handler");
		// Ending at (1, 1) instead of (0, 1) keeps the rub outside the zone, so alpha, count and
		// sound stay unchanged.
		Drag(new Vector2(0.6f, -1.6f), new Vector2(1, 1), 5);
		Host.Run(1.5f);
		Assert.Equal(1f, GameObject.Find("dust").GetComponent<tk2dSprite>().color.a);
		Assert.Equal(0, GameManager.Instance.towelCount);
		Assert.False(Recorded("[sound] dustSound"));
	}

	[Fact]
	public void DragAlphaInRevealsItsSprite()
	{
		Host.Create("handler", typeof(ActionHandler));
		DragAlphaIN paint = Tool("cream", 1.8f, -3.5f, null, typeof(DragAlphaIN)).GetComponent<DragAlphaIN>();
		// A 1 by 1 rectangle centred on (0, 1), the point where the drag ends.
		paint.minX = -0.5f;
		paint.minY = 0.5f;
		paint.maxX = 0.5f;
		paint.maxY = 1.5f;
		paint.actionName = "duster";
		paint.targetObject = GameObject.Find("handler");
		paint.spr = GameObject.Find("shine").GetComponent<tk2dSprite>();
		paint.spr.color = new Color(1, 1, 1, 0);
		paint.sound = GameObject.Find("creamSound").GetComponent<AudioSource>();
		paint.stars = GameObject.Find("stars").GetComponent<ParticleSystem>();
		// After 1.5 s of dragging the sprite is only partly shown and the action is not yet sent.
		// Holding at (0, 1) for 2.5 s more brings alpha to 1 and sets dusterDone.
		Drag(new Vector2(1.8f, -3.5f), new Vector2(0, 1), 1.5f);
		Assert.InRange(paint.spr.color.a, 0.4f, 0.5f);
		Assert.False(GameManager.Instance.dusterDone);
		Drag(new Vector2(0, 1), new Vector2(0, 1), 2.5f);
		Assert.InRange(paint.spr.color.a, 0.99f, 1.01f);
		Assert.True(GameManager.Instance.dusterDone);
	}

	[Fact]
	public void DragColorStampsAMaskPerDragFrameAndPlaysTheBallOnRelease()
	{
		Tool("brush", 1.8f, -3.5f, null, typeof(DragColor));
		Host.Pointer(new Vector2(1.8f, -3.5f), true);
		Host.Frame();
		// Each of the 12 drag frames adds one mask under Ps_MaskClone, while the ball particle
		// waits for the release.
		for (int i = 0; i < 12; i++)
		{
			Host.Pointer(new Vector2(0.1f * i, 0), true);
			Host.Frame();
		}
		Assert.Equal(12, GameObject.Find("Ps_MaskClone").transform.childCount);
		Assert.Equal(0.9f, GameObject.Find("Ps_MaskClone").transform.GetChild(11).position.x, 3);
		Assert.False(Recorded("[particles] BallParticle"));
		Host.Pointer(new Vector2(1.1f, 0), false);
		Host.Frame();
		Assert.True(Recorded("[particles] BallParticle"));
	}
}
