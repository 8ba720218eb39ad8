/*
 * Projectile that destroys itself once it leaves every camera's view. When it enters a trigger
 * tagged "MyCannon", it adds 10 to jsCamera01.scoreRed, launches a minus1 copy upward and destroys
 * itself one second later.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class jsHeliBullet : MonoBehaviour{
	public Rigidbody minus1;
	
	public virtual void Update(){
	}
	
	public virtual void OnBecameInvisible(){
		UnityEngine.Object.Destroy(gameObject);
	}
	
	/// <summary>
	/// Unity runs this IEnumerator as a coroutine, so the one-second wait does not stall the frame.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter( Collider otherObject ){
		if (otherObject.gameObject.tag == "MyCannon"){
			jsCamera01.scoreRed = (jsCamera01.scoreRed + 10);
			Rigidbody tempPlusOrMinus = (Rigidbody) UnityEngine.Object.Instantiate(
				minus1, 
				transform.position, 
				transform.rotation);
			tempPlusOrMinus.AddRelativeForce((Vector3.up * 500));
			
			yield return new WaitForSeconds(1);
			UnityEngine.Object.Destroy(gameObject);
		}
	}
}
