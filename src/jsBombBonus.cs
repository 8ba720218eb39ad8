/*
 * A pickup that, when an object tagged MyCannon enters it, plays its sound and turns
 * big-cannonball mode on for five seconds, then turns it off and destroys itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class jsBombBonus : MonoBehaviour
{
	public bool doOnce;

	public virtual void Start()
	{
		doOnce = false;
	}

	/// <summary>
	/// Unity runs this IEnumerator as a coroutine. doOnce blocks repeat triggers, and
	/// OnBecameInvisible skips destroying once the pickup is collected, because destroying the
	/// object would end the coroutine before the mode is reset.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider otherObject)
	{
		if (otherObject.gameObject.tag == "MyCannon" && !doOnce)
		{
			doOnce = true;
			audio.Play();
			jsBlueCannonShootingController.bigCannonballMode = true;
			yield return new WaitForSeconds(5);
			jsBlueCannonShootingController.bigCannonballMode = false;
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void OnBecameInvisible()
	{
		if (!doOnce)
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}
}
