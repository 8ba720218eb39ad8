/*
 * Swings the cannon about its z axis at 10 degrees per second, multiplied by SubLevelDifficulty.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class jsRedCannonPivotController : MonoBehaviour{
	public int rotationSpeed;
	public int currentAngle;
	public bool alternator;
	
	public virtual void Start(){
		// increase difficulty for the sub levels
		rotationSpeed = 10;
		rotationSpeed = (rotationSpeed * jsMainMenu2.SubLevelDifficulty);
	}
	
	public virtual void Update(){
		// The angle is truncated to an int so that the equality tests can match. Starting at 0,
		// the negative rotation reads as 359, 358 and on down to 300, then turns back, so the
		// swing covers a 60-degree arc.
		currentAngle = (int) (transform.eulerAngles.z);
		
		if (currentAngle == 0){
			alternator = true;
		}
		if (currentAngle == 300){
			alternator = false;
		}
		if (alternator){
			transform.Rotate(Vector3.forward * rotationSpeed * UnityEngine.Time.deltaTime * (-1));
		}else {
			transform.Rotate((Vector3.forward * rotationSpeed) * UnityEngine.Time.deltaTime * 1);
		}
	}
	
	public virtual void OnGUI(){
	}
}
