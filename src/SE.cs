using UnityEngine;
using System.Collections;

/// <summary>
/// One sound effect entry of SoundManager's list.
/// </summary>
[System.Serializable]
public class SE
{
	public AudioClip Clip;
	public float volume = 1f;
}
