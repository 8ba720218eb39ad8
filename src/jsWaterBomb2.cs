/*
 * Counterpart bomb with the signs swapped: touching "Sub" adds a point to jsCamera02.score, and a
 * "SubBullet" hit takes one away. It destroys itself on either hit or when it leaves the view.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class jsWaterBomb2 : MonoBehaviour{
	public virtual void Update(){
	}
	
	public virtual void OnBecameInvisible(){
		UnityEngine.Object.Destroy(gameObject);
	}
	
	public virtual void OnTriggerEnter( Collider otherObject ){
		if (otherObject.gameObject.tag == "Sub"){
			// it hit the subs cannon
			jsCamera02.score += 1;
			UnityEngine.Object.Destroy(gameObject);
		}
		if (otherObject.gameObject.tag == "SubBullet"){
			jsCamera02.score -= 1;
			UnityEngine.Object.Destroy(gameObject);
		}
	}
}
