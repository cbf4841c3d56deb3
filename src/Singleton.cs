using UnityEngine;
using System.Collections;

/// <summary>
/// Base of a component kept once per game; Instance is the first one found in the scene.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	static T instance;
	
	public static T Instance
	{
		get
		{
			if(instance == null)
			{
				instance = FindObjectOfType(typeof(T)) as T;
			}
			return instance;
		}
	}
}
