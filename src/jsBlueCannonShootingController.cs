/*
 * Charges a shot while space is held and fires it on release. amountOfForce counts the seconds
 * held. The release frame spawns the big or the normal ball, chosen by the static
 * bigCannonballMode that jsBombBonus sets, and pushes it along its local up. Any later frame
 * without space resets the charge.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class jsBlueCannonShootingController : MonoBehaviour
{
	public Rigidbody cannonball;

	public Rigidbody bigCannonball;

	private float amountOfForce;

	public static bool bigCannonballMode;

	public int force;

	public virtual void Start()
	{
		bigCannonballMode = false;
		force = 5000;
	}

	public virtual void OnGUI()
	{
	}

	public virtual void Update()
	{
		Rigidbody tempCannonBall;
		// GetKey is false on the release frame, so firing happens in the else branch. Holding for
		// 0.5 s gives 0.5 * 5000 = 2500 force.
		if (Input.GetKey("space"))
		{
			amountOfForce += Time.deltaTime;
		}
		else
		{
			if (Input.GetKeyUp("space"))
			{
				if (bigCannonballMode)
				{
					tempCannonBall = (Rigidbody) UnityEngine.Object.Instantiate(bigCannonball, transform.position, transform.rotation);
					tempCannonBall.AddRelativeForce(Vector3.up * (amountOfForce * force));
				}
				else
				{
					tempCannonBall = (Rigidbody) UnityEngine.Object.Instantiate(cannonball, transform.position, transform.rotation);
					tempCannonBall.AddRelativeForce(Vector3.up * (amountOfForce * force));
				}
				audio.Play(44100ul);
			}
			else
			{
				amountOfForce = 0;
			}
		}
	}
}
