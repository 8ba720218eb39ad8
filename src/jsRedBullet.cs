/*
 * Projectile that destroys itself when it leaves every camera's view. When it hits a trigger
 * tagged "MyCannon", it spawns a minus1 marker pushed upward, adds 1 to jsCamera01.scoreRed and
 * destroys itself at once.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class jsRedBullet : MonoBehaviour{
	public Rigidbody minus1;
	
	public virtual void Update(){
	}
	
	public virtual void OnBecameInvisible(){
		UnityEngine.Object.Destroy(gameObject);
	}
	
	public virtual void OnTriggerEnter( Collider otherObject ){
		if (otherObject.gameObject.tag == "MyCannon"){
			Rigidbody tempPlusOrMinus = (Rigidbody) UnityEngine.Object.Instantiate(
				minus1, 
				transform.position, 
				transform.rotation);
			tempPlusOrMinus.AddRelativeForce((Vector3.up * 500));
			jsCamera01.scoreRed += 1;
			UnityEngine.Object.Destroy(gameObject);
		}
	}
}
