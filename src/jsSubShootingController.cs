/*
 * Fires a copy of subBullet each time space is pressed. The shot is pushed along local right with
 * 1500 and local up with 100 force units, which are amountOfForce times 150 and times 10.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class jsSubShootingController : MonoBehaviour{
	/// <summary>
	/// Holds only the most recent bullet; each shot overwrites it.
	/// </summary>
	public Rigidbody tempSubBullet;
	// projectile fired by sub
	public Rigidbody subBullet;
	public int amountOfForce;
	
	public virtual void Start(){
		amountOfForce = 10;
	}
	
	public virtual void Update(){
		if (Input.GetKeyDown("space")){
			tempSubBullet = (Rigidbody) UnityEngine.Object.Instantiate(subBullet, transform.position, transform.rotation);
			tempSubBullet.AddRelativeForce((Vector3.right * (amountOfForce * 150)));
			tempSubBullet.AddRelativeForce((Vector3.up * (amountOfForce * 10)));
		}
	}
}
