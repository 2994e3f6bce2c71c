// Stand-in for 2D Toolkit (tk2d): a small working replacement written from this game's calls:
// sprites with their collections, buttons, a one-clip sprite animator and a text mesh. Nothing is
// drawn; the host shows the state.
using System;
using System.Collections.Generic;
using UnityEngine;

public class tk2dSpriteCollectionData
{
	public readonly List<string> spriteNames = new List<string>();

	/// <summary>The sprite's index; a name the collection lacks is an error in the log, and -1.</summary>
	public int GetSpriteIdByName(string name)
	{
		int id = spriteNames.IndexOf(name);
		if (id < 0) Engine.Log("error sprite collection has no sprite " + name);
		return id;
	}
}

public class tk2dSprite : MonoBehaviour
{
	public Color color = new Color(1f, 1f, 1f, 1f);
	public int SortingOrder;
	public tk2dSpriteCollectionData Collection = new tk2dSpriteCollectionData();
	public int spriteId;

	public string CurrentSprite => spriteId >= 0 && spriteId < Collection.spriteNames.Count ? Collection.spriteNames[spriteId] : null;

	public void SetSprite(int newSpriteId)
	{
		if (newSpriteId >= 0 && newSpriteId < Collection.spriteNames.Count) spriteId = newSpriteId;
	}
}

/// <summary>A tap while enabled sends messageName to targetObject.</summary>
public class tk2dButton : MonoBehaviour
{
	public GameObject targetObject;
	public string messageName = "";

	void OnMouseUp()
	{
		if (enabled && targetObject != null) targetObject.SendMessage(messageName);
	}
}

public class tk2dSpriteAnimationClip
{
	public enum WrapMode { Loop, Once }
	public int frames = 8;
	public float fps = 12f;
	public WrapMode wrapMode = WrapMode.Once;
}

/// <summary>Plays its one clip; a clip that plays once calls AnimationCompleted when it ends.</summary>
public class tk2dSpriteAnimator : MonoBehaviour
{
	public tk2dSpriteAnimationClip DefaultClip = new tk2dSpriteAnimationClip();
	public bool playAutomatically;
	public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;
	public bool Playing { get; private set; }
	float clipTime;

	void Start()
	{
		if (playAutomatically) Play();
	}

	public void Play()
	{
		Playing = true;
		clipTime = 0f;
	}

	public void Stop()
	{
		Playing = false;
	}

	void Update()
	{
		if (!Playing) return;
		clipTime += Time.deltaTime;
		if (DefaultClip.wrapMode == tk2dSpriteAnimationClip.WrapMode.Once && clipTime >= DefaultClip.frames / DefaultClip.fps)
		{
			Playing = false;
			AnimationCompleted?.Invoke(this, DefaultClip);
		}
	}
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
}
