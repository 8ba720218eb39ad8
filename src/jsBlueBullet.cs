/*
 * A blue-side projectile. Touching an object tagged RedCannon or Heli adds one to the shared
 * jsCamera01.scoreBlue, spawns plus1 pushed upward with 500 units of relative force, and destroys
 * the bullet. Crossing an object tagged Divider or AirDivider swaps its material, and leaving
 * every camera's view destroys it.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class jsBlueBullet : MonoBehaviour
{
	public Material materialX;

	public Material materialY;

	public Rigidbody plus1;

	public virtual void Start()
	{
	}

	public virtual void OnBecameInvisible()
	{
		UnityEngine.Object.Destroy(gameObject);
	}

	public virtual void OnTriggerEnter(Collider otherObject)
	{
		Rigidbody tempPlusOrMinus;
		// The tag checks are separate ifs. Destroy takes effect after the current frame, so the
		// remaining checks still run in this call.
		if (otherObject.gameObject.tag == "RedCannon")
		{
			jsCamera01.scoreBlue = checked(jsCamera01.scoreBlue + 1);
			tempPlusOrMinus = (Rigidbody) UnityEngine.Object.Instantiate(plus1, transform.position, transform.rotation);
			tempPlusOrMinus.AddRelativeForce(Vector3.up * 500);
			UnityEngine.Object.Destroy(gameObject);
		}
		if (otherObject.gameObject.tag == "Heli")
		{
			jsCamera01.scoreBlue = checked(jsCamera01.scoreBlue + 1);
			tempPlusOrMinus = (Rigidbody) UnityEngine.Object.Instantiate(plus1, transform.position, transform.rotation);
			tempPlusOrMinus.AddRelativeForce(Vector3.up * 500);
			UnityEngine.Object.Destroy(gameObject);
		}
		if (otherObject.gameObject.tag == "Divider")
		{
			gameObject.renderer.material = materialX;
		}
		if (otherObject.gameObject.tag == "AirDivider")
		{
			gameObject.renderer.material = materialY;
		}
	}
}
