using UnityEngine;
using System.Collections;

/// <summary>
/// The tool area; BarManager sends it the top of the banner so it sits just above.
/// </summary>
public class ToolArea : MonoBehaviour {
	
	void AdAreaGet(float BannerTop)
	{
		transform.position = new Vector3(transform.position.x, BannerTop + renderer.bounds.size.y * 0.5f, transform.position.z);
	}
}
