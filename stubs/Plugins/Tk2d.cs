// Stand-in for the 2D Toolkit (tk2d) sprite library: keeps each sprite's name and colour, and plays
// animation clips frame by frame, raising the frame events. Not the library; nothing is drawn.
using System;
using UnityEngine;

public class tk2dSpriteDefinition
{
	public string name;
}

public abstract class tk2dBaseSprite : MonoBehaviour
{
	public string spriteName = "";
	public Color color = Color.white;

	public bool SetSprite(string spriteName)
	{
		this.spriteName = spriteName;
		return true;
	}
	public tk2dSpriteDefinition GetCurrentSpriteDef()
	{
		tk2dSpriteDefinition d = new tk2dSpriteDefinition();
		d.name = spriteName;
		return d;
	}
	public Bounds GetUntrimmedBounds() { return renderer != null ? renderer.bounds : new Bounds(); }
}

public class tk2dSprite : tk2dBaseSprite { }

public class tk2dSpriteAnimationFrame
{
	public string spriteName = "";
	public bool triggerEvent;
	public string eventInfo = "";
}

public class tk2dSpriteAnimationClip
{
	public string name = "";
	public float fps = 10f;
	public bool loop;
	public tk2dSpriteAnimationFrame[] frames = new tk2dSpriteAnimationFrame[0];
	public tk2dSpriteAnimationFrame GetFrame(int n) { return frames[n]; }
}

/// <summary>Plays its clips at the clip's rate; a frame that carries an event raises
/// AnimationEventTriggered when it is reached.</summary>
public class tk2dSpriteAnimator : MonoBehaviour
{
	public tk2dSpriteAnimationClip DefaultClip;
	public tk2dSpriteAnimationClip[] Library = new tk2dSpriteAnimationClip[0];
	public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip, int> AnimationEventTriggered;
	public tk2dSpriteAnimationClip CurrentClip;
	public bool Playing;
	int frame;
	float clock;

	public void Play() { Play(CurrentClip ?? DefaultClip); }
	public void Play(string name)
	{
		foreach (tk2dSpriteAnimationClip c in Library)
			if (c.name == name) { Play(c); return; }
		Debug.LogError("tk2dSpriteAnimator: no clip named " + name);
	}
	void Play(tk2dSpriteAnimationClip clip)
	{
		if (clip == null || clip.frames.Length == 0) return;
		CurrentClip = clip;
		Playing = true;
		clock = 0;
		Enter(0);
	}
	public void Stop() { Playing = false; }

	void Enter(int n)
	{
		frame = n;
		tk2dSpriteAnimationFrame f = CurrentClip.frames[n];
		tk2dSprite sprite = GetComponent<tk2dSprite>();
		if (sprite != null && f.spriteName != "") sprite.SetSprite(f.spriteName);
		if (f.triggerEvent && AnimationEventTriggered != null) AnimationEventTriggered(this, CurrentClip, n);
	}

	void Update()
	{
		if (!Playing) return;
		clock += Time.deltaTime;
		while (Playing && clock >= 1f / CurrentClip.fps)
		{
			clock -= 1f / CurrentClip.fps;
			if (frame + 1 < CurrentClip.frames.Length) Enter(frame + 1);
			else if (CurrentClip.loop) Enter(0);
			else Playing = false;
		}
	}
}
