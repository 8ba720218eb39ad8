/*
 * Plays its sound whenever either mode's static timer, truncated, reads 11. The check runs each
 * frame, so Play is called again on every frame of that second.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class jsCountDown : MonoBehaviour
{
	public int timer1;

	public virtual void Start()
	{
		timer1 = 0;
	}

	public virtual void Update()
	{
		timer1 = checked((int) jsCamera01.timer);
		if (timer1 == 11)
		{
			audio.Play();
		}
		timer1 = checked((int) jsCamera02.timer);
		if (timer1 == 11)
		{
			audio.Play();
		}
	}
}
