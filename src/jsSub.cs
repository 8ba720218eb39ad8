/*
 * Player-controlled submarine that moves with the Horizontal and Vertical input axes at 10 units
 * per second. It is nudged back whenever it strays outside x -10..10 or y -7..4. When it touches a
 * water bomb, it spawns a plus or minus marker.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class jsSub : MonoBehaviour{
	public int moveSpeed;
	public Rigidbody plus1;
	public Rigidbody minus1;
	
	public virtual void Start(){
		moveSpeed = 10;
	}
	
	public virtual void Update(){
		//Change Sub vertical position
		// can be used to enfocre the sub to stay in its range.
		if (transform.position.y > 4){
			transform.position = new Vector3(transform.position.x, transform.position.y - 0.2f, transform.position.z);
		}
		if (transform.position.y < -7){
			transform.position = new Vector3(transform.position.x, transform.position.y + 0.2f, transform.position.z);
		}
		//Change Sub horizontal position
		if (transform.position.x < - 10){
			transform.position = new Vector3(transform.position.x + 0.2f, transform.position.y, transform.position.z);
		}
		if (transform.position.x > 10){
			transform.position = new Vector3(transform.position.x - 0.2f, transform.position.y, transform.position.z);
		}
		
		// Translate works in local space, so the input axes follow the sub's rotation.
		transform.Translate(Vector3.right * Input.GetAxis("Horizontal") * moveSpeed * UnityEngine.Time.deltaTime);
		transform.Translate(Vector3.up * Input.GetAxis("Vertical") * moveSpeed * UnityEngine.Time.deltaTime);
	}

	public virtual void OnTriggerEnter( Collider otherObject ){
		// Only a marker is spawned here; this method neither destroys nor scores anything.
		Rigidbody tempPlusOrMinus = null;
		if (otherObject.gameObject.tag == "WaterBomb2"){
			tempPlusOrMinus = (Rigidbody) UnityEngine.Object.Instantiate(
				 minus1,
				 transform.position, 
				 transform.rotation);
			 tempPlusOrMinus.AddRelativeForce((Vector3.up * 500));
		}
		if (otherObject.gameObject.tag == "WaterBomb"){
			tempPlusOrMinus = (Rigidbody) UnityEngine.Object.Instantiate(
				 plus1, 
				 transform.position, 
				 transform.rotation);
			 tempPlusOrMinus.AddRelativeForce((Vector3.up * 500));
		}
	}
}
