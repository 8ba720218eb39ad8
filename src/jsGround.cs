/*
 * Records the world x of the screen's left and right edges in statics at Start.
 * jsBlueCannonController reads leftmargin to bound the cannon.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class jsGround : MonoBehaviour
{
	public static float leftmargin;

	public static float rightmargin;

	public float groundWidth;

	public virtual void Start()
	{
		leftmargin = Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0)).x;
		rightmargin = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x;
	}

	public virtual void Update()
	{
	}
}
