using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class jsSubBullet : MonoBehaviour{
	public Material materialX;
	public Material materialY;
	public Material[] materials;
	public Rigidbody plus1;
	public Rigidbody minus1;
	
	public virtual void Start(){
		// The materials array must already have at least two slots set in the Inspector.
		materials[0] = materialX;
		materials[1] = materialY;
		
	}
	
	public virtual void Update(){
		// if this projectile is on the left of the screen.. 
		if (transform.position.x < 0){
			//.. then render the first material
		gameObject.renderer.material = materials[0];
		}// it has passed to the other side of the screen 
		if (transform.position.x > 0){
			// So, render the second material
			gameObject.renderer.material = materials[1];
		}
	}
	
	public virtual void OnBecameInvisible(){
		UnityEngine.Object.Destroy(gameObject);
	}
	
	/// <summary>
	/// The bullet is destroyed only on a water bomb hit; other triggers let it pass through.
	/// </summary>
	public virtual void OnTriggerEnter( Collider otherObject ){
		Rigidbody tempPlusOrMinus = null;
		if (otherObject.gameObject.tag == "WaterBomb2"){
			tempPlusOrMinus = (Rigidbody) UnityEngine.Object.Instantiate(
				 plus1, 
				 transform.position, 
				 transform.rotation);
			 tempPlusOrMinus.AddRelativeForce((Vector3.up * 500));
			 UnityEngine.Object.Destroy(gameObject);
		}
		if (otherObject.gameObject.tag == "WaterBomb"){
			tempPlusOrMinus = (Rigidbody) UnityEngine.Object.Instantiate(
				 minus1, 
				 transform.position, 
				 transform.rotation);
			 tempPlusOrMinus.AddRelativeForce((Vector3.up * 500));
			 UnityEngine.Object.Destroy(gameObject);
		}
	}
}
