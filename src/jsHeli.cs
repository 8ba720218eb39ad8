/*
 * A helicopter that flies right at a random 5 to 9 units per second while the static hit is false.
 * Once per second it has a 1-in-10 chance to drop bullet at its own position. A GreenBullet hit
 * turns its rigidbody into a falling, gravity-driven body, and leaving every camera's view
 * destroys it.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class jsHeli : MonoBehaviour
{
	public int moveSpeed;

	public Rigidbody bullet;

	public int firstRandom;

	public int secondRandom;

	public static bool hit;

	public virtual void Start()
	{
		moveSpeed = UnityEngine.Random.Range(5, 10);
		firstRandom = UnityEngine.Random.Range(0, 10);
		InvokeRepeating("GenBullet", 0, 1);
		// hit is shared by all helicopters, and each new one resets it to false.
		hit = false;
	}

	public virtual void OnBecameInvisible()
	{
		UnityEngine.Object.Destroy(gameObject);
	}

	public virtual void Update()
	{
		if (!hit)
		{
			transform.Translate(Vector3.right * moveSpeed * Time.deltaTime);
		}
	}

	public virtual void GenBullet()
	{
		secondRandom = UnityEngine.Random.Range(0, 10);
		if (firstRandom == secondRandom)
		{
			Rigidbody newBullet = (Rigidbody) UnityEngine.Object.Instantiate(bullet, transform.position, transform.rotation);
			newBullet.gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z);
		}
	}

	public virtual void OnTriggerEnter(Collider otherObject)
	{
		if (otherObject.gameObject.tag == "GreenBullet")
		{
			rigidbody.isKinematic = false;
			rigidbody.useGravity = true;
		}
	}
}
