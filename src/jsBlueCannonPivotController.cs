/*
 * Tilts the cannon about z from the Vertical axis at 100 degrees per second while it is within 60
 * degrees of upright, and snaps small overshoots back inside that range.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class jsBlueCannonPivotController : MonoBehaviour
{
	public int rotationSpeed;

	public int currentAngle;

	public virtual void Start()
	{
		rotationSpeed = 100;
	}

	public virtual void Update()
	{
		currentAngle = checked((int) transform.eulerAngles.z);
		// eulerAngles.z reads from 0 to 360, so a tilt of -10 shows as 350. An overshoot to 62
		// snaps to 40 and one to 298 snaps to 310, while angles from 65 to 250 are neither rotated
		// nor snapped.
		if (currentAngle <= 60 || currentAngle >= 300)
		{
			transform.Rotate(Vector3.forward * Input.GetAxis("Vertical") * rotationSpeed * Time.deltaTime);
		}
		if (currentAngle < 300 && currentAngle > 250)
		{
			gameObject.transform.eulerAngles = new Vector3(0, 0, 310);
		}
		if (currentAngle > 60 && currentAngle < 65)
		{
			gameObject.transform.eulerAngles = new Vector3(0, 0, 40);
		}
	}

	public virtual void OnGUI()
	{
	}
}
