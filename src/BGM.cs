using UnityEngine;
using System.Collections;

/// <summary>
/// One music entry of SoundManager's list.
/// </summary>
[System.Serializable]
public class BGM
{
	public AudioClip Clip;
	public float volume = 1f;
}
