/*
 * Covers character selection (level 2) and the helicopter ride (level 3) that carries the chosen
 * character to its treatment level. btnFunction on CharSelection picks a character by number, and
 * a locked character sends the player to the store (level 8) instead. The ride's stages are
 * checked by which object parents the character. The Theory maps each other character number to
 * the level its ride ends in.
 */
using UnityEngine;
using Xunit;

public class RescueTests : GameTest
{
	[Fact]
	public void ChoosingThePenguinRidesItInByHelicopterToItsTreatment()
	{
		Host.Load(2);
		Host.Frame();
		GameObject.Find("CharSelection").SendMessage("btnFunction", 1);
		Host.Frame();
		Assert.True(Recorded("[level] 3"));
		Host.Frame();
		tk2dSprite character = GameObject.Find("Character").GetComponent<tk2dSprite>();
		Assert.Equal("char_1", character.Collection.spriteDefinitions[character.spriteId].name);
		Assert.Equal(0.45f, character.scale.x);
		// At 3.7 s the character is parented to the helicopter, and 8.6 s later to
		// MovingCharacter, with the fireworks. Level 4 is requested only after a further 3.2 s,
		// 15.5 s in all.
		Host.Run(3.7f);
		Assert.Same(GameObject.Find("Helicopter").transform, GameObject.Find("Character").transform.parent);
		Host.Run(8.6f);
		Assert.Same(GameObject.Find("MovingCharacter").transform, GameObject.Find("Character").transform.parent);
		Assert.True(Recorded("[particles] SnowFireworks"));
		Assert.False(Recorded("[level] 4"));
		Host.Run(3.2f);
		Assert.True(Recorded("[level] 4"));
	}

	[Fact]
	public void BearAndIglooSendThePlayerToTheStoreUntilBought()
	{
		Host.Load(2);
		Host.Frame();
		// Level 2 records itself in i_SceneNo, which the store reads to know where back leads.
		Assert.Equal(2, GameManager.Instance.i_SceneNo);
		GameObject.Find("CharSelection").SendMessage("btnFunction", 3);
		Host.Frame();
		Assert.True(Recorded("[level] 8"));

		Host.Load(2);
		Host.Frame();
		GameObject.Find("CharSelection").SendMessage("btnFunction", 4);
		Host.Frame();
		// The log still holds the earlier level 8 entry, so this step can only check that choice 4
		// did not start the ride.
		Assert.False(Recorded("[level] 3"));

		// Once the bear is unlocked, choice 3 starts the ride and stores 3 as CharacterForRescue.
		Utils.unlockbear();
		Host.Load(2);
		Host.Frame();
		GameObject.Find("CharSelection").SendMessage("btnFunction", 3);
		Host.Frame();
		Assert.True(Recorded("[level] 3"));
		Assert.Equal(3, GameManager.Instance.CharacterForRescue);
	}

	[Theory]
	[InlineData(2, 6)]
	[InlineData(3, 5)]
	[InlineData(4, 7)]
	public void EachOtherCharacterEndsItsRideInItsOwnLevel(int character, int level)
	{
		// Setting CharacterForRescue directly skips the selection screen, and 15 s is enough for
		// these rides to end: 2 goes to level 6, 3 to level 5 and 4 to level 7.
		GameManager.Instance.CharacterForRescue = character;
		Host.Load(3);
		Host.Run(15f);
		Assert.True(Recorded("[level] " + level));
	}
}
