using UnityEngine;
using System.Collections;

/// <summary>
/// Shows or hides a sprite or object without deactivating it: Enable turns its renderer and
/// collider on, Disable turns them off. A missing renderer or collider is skipped.
/// </summary>
public static class MyException
{
	public static void Enable(this tk2dSprite sprite)
	{
		Enable(sprite.gameObject);
	}
	
	public static void Disable(this tk2dSprite sprite)
	{
		Disable(sprite.gameObject);
	}
	
	// NGUI widgets draw through the widget itself, so enabled stands in for the renderer.
	public static void Enable(this UISprite sprite)
	{
		sprite.enabled = true;
		if(sprite.collider != null)
		{
			sprite.collider.enabled = true;
		}
	}
	
	public static void Disable(this UISprite sprite)
	{
		sprite.enabled = false;
		if(sprite.collider != null)
		{
			sprite.collider.enabled = false;
		}
	}
	
	public static void Enable(this GameObject obj)
	{
		if(obj.renderer != null)
		{
			obj.renderer.enabled = true;
		}
		if(obj.collider != null)
		{
			obj.collider.enabled = true;
		}
	}
	
	public static void Disable(this GameObject obj)
	{
		if(obj.renderer != null)
		{
			obj.renderer.enabled = false;
		}
		if(obj.collider != null)
		{
			obj.collider.enabled = false;
		}
	}
	
	public static void SetActive(tk2dSprite sprite, bool active)
	{
		sprite.gameObject.SetActive(active);
	}
}
