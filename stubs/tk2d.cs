// Replacement for 2D Toolkit: sprites chosen by name from collections, their colour, scale,
// sorting order and bounds, the sprite animator and the scroll area. There is no art: a name that
// a collection lacks gets a blank one unit square, and a blank clip lasts one second.
using System;
using UnityEngine;

public class tk2dSpriteDefinition
{
	public string name;

	public Bounds GetBounds() { return new Bounds(Vector3.zero, new Vector3(1, 1, 0)); }
}

public class tk2dSpriteCollectionData
{
	public tk2dSpriteDefinition[] spriteDefinitions = new tk2dSpriteDefinition[0];

	public int GetSpriteIdByName(string name)
	{
		int id = Array.FindIndex(spriteDefinitions, d => d.name == name);
		if (id >= 0) return id;
		Array.Resize(ref spriteDefinitions, spriteDefinitions.Length + 1);
		spriteDefinitions[spriteDefinitions.Length - 1] = new tk2dSpriteDefinition { name = name };
		return spriteDefinitions.Length - 1;
	}
}

[RequireComponent(typeof(MeshRenderer))]
public class tk2dSprite : Component
{
	public tk2dSpriteCollectionData Collection = new tk2dSpriteCollectionData();
	public int spriteId;
	public Color color = new Color(1, 1, 1, 1);
	public Vector3 scale = new Vector3(1, 1, 1);

	public int SortingOrder
	{
		get { return renderer.sortingOrder; }
		set { renderer.sortingOrder = value; }
	}

	public void SetSprite(int newSpriteId) { spriteId = newSpriteId; }

	public int GetSpriteIdByName(string name) { return Collection.GetSpriteIdByName(name); }

	/// <summary>The current sprite's bounds times the sprite's scale.</summary>
	public Bounds GetBounds()
	{
		Bounds b = spriteId >= 0 && spriteId < Collection.spriteDefinitions.Length
			? Collection.spriteDefinitions[spriteId].GetBounds()
			: new Bounds(Vector3.zero, new Vector3(1, 1, 0));
		return new Bounds(Engine.Scale(b.center, scale), Engine.Scale(b.size, scale));
	}
}

public class tk2dSpriteAnimationClip
{
	internal float length = 1;
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;
	readonly tk2dSpriteAnimationClip clip = new tk2dSpriteAnimationClip();
	float played = -1;

	/// <summary>Plays the clip; a clip already playing goes on.</summary>
	public void Play()
	{
		if (played >= 0) return;
		played = 0;
		Engine.Record("[animation] " + name);
	}

	public void Stop() { played = -1; }

	public void StopAndResetFrame() { Stop(); }

	void Update()
	{
		if (played < 0) return;
		played += Time.deltaTime;
		if (played < clip.length - 1e-4f) return;
		played = -1;
		if (AnimationCompleted != null) AnimationCompleted(this, clip);
	}
}

public class tk2dUIScrollableArea : MonoBehaviour
{
	public GameObject contentContainer;
	public float ContentLength;
}

public class tk2dUIBaseDemoController : MonoBehaviour { }
