/*
 * Spins the object about its Y axis each frame by 0.1 degrees times
 * jsMainMenu2.SubLevelDifficulty, not scaled by frame time.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class jsBackground : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		transform.Rotate(0, 0.1f * jsMainMenu2.SubLevelDifficulty, 0);
	}
}
