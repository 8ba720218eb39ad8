/*
 * Pickup that, when a "MyCannon" trigger enters it, plays its sound, halves game speed for five
 * seconds and then removes itself.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class jsTimeBonus : MonoBehaviour{
	public bool doOnce;
	
	public virtual void Start(){
		doOnce = false;
	}
	
	public virtual IEnumerator OnTriggerEnter( Collider otherObject ){
		if (otherObject.gameObject.tag == "MyCannon" && !doOnce){
			doOnce = true;
			audio.Play();
			Time.timeScale = 0.5f;
			// WaitForSeconds counts scaled time, so at 0.5 scale this wait lasts about 10 real
			// seconds.
			yield return new WaitForSeconds(5);
			Time.timeScale = 1;
			UnityEngine.Object.Destroy(gameObject);
		}
	}
	
	public virtual void OnBecameInvisible(){
		// Once triggered, leaving the view no longer destroys the pickup, so the coroutine can
		// still restore timeScale to 1.
		if (!(doOnce)){
			UnityEngine.Object.Destroy(gameObject);
		}
	}
}
