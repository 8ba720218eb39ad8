/*
 * Moves the player cannon sideways from the Horizontal axis at moveSpeed units per second. Each
 * frame it also nudges the cannon 0.2 units out of two bands: one just left of the divider and one
 * just right of the screen's left edge.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class jsBlueCannonController : MonoBehaviour
{
	public int moveSpeed;

	public int dividerXPos;

	public GameObject dividerGameObject;

	public virtual void Start()
	{
		moveSpeed = 10;
		dividerGameObject = GameObject.FindWithTag("Divider");
		// The cast truncates toward zero, so a divider at x = 3.7 gives 3, and one at -3.7 gives
		// -3.
		dividerXPos = checked((int) dividerGameObject.transform.position.x);
	}

	public virtual void Update()
	{
		transform.Translate(Vector3.right * Input.GetAxis("Horizontal") * moveSpeed * Time.deltaTime);
		// The band is open at both ends, dividerXPos - 5 < x < dividerXPos. With a divider at 3,
		// any x in (-2, 3) moves left 0.2 per frame.
		if (!(transform.position.x >= dividerXPos))
		{
			if (!(transform.position.x <= checked(dividerXPos - 5)))
			{
				transform.position = new Vector3(transform.position.x - 0.2f, transform.position.y, transform.position.z);
			}
		}
		// jsGround.leftmargin is set in jsGround.Start. Any x in (leftmargin, leftmargin + 3)
		// moves right 0.2 per frame.
		if (!(transform.position.x <= jsGround.leftmargin))
		{
			if (!(transform.position.x >= jsGround.leftmargin + 3))
			{
				transform.position = new Vector3(transform.position.x + 0.2f, transform.position.y, transform.position.z);
			}
		}
	}
}
