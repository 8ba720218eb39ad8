/*
 * Bomb that takes a point off jsCamera02.score when it touches "Sub" and adds one when a
 * "SubBullet" hits it. It destroys itself on either hit or when it leaves the view.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class jsWaterBomb : MonoBehaviour{
	public virtual void Update(){
	}
	
	public virtual void OnBecameInvisible(){
		UnityEngine.Object.Destroy(gameObject);
	}
	
	public virtual void OnTriggerEnter( Collider otherObject ){
		if (otherObject.gameObject.tag == "Sub"){
			jsCamera02.score -= 1;
			UnityEngine.Object.Destroy(gameObject);
		}
		if (otherObject.gameObject.tag == "SubBullet"){
			jsCamera02.score += 1;
			UnityEngine.Object.Destroy(gameObject);
		}
	}
}
