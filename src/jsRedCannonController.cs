/*
 * Drives the cannon back and forth along x, between jsGround's right margin and the object tagged
 * "Divider". Its speed is random and scaled by jsMainMenu2.SubLevelDifficulty.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class jsRedCannonController : MonoBehaviour{
	public int moveSpeed;
	public bool moveDirBool;
	public int dividerXPos;
	public GameObject dividerGameObject;
	
	public virtual void Start(){
		moveSpeed = UnityEngine.Random.Range(5, 10);
		// Integer Range(5, 10) returns 5 to 9, so difficulty 2 gives 10 to 18, and difficulty 0
		// gives speed 0.
		moveSpeed = (moveSpeed * jsMainMenu2.SubLevelDifficulty);	// increase difficulty for the sub levels
		moveDirBool = true;
		dividerGameObject = GameObject.FindWithTag("Divider");
		dividerXPos = (int) (dividerGameObject.transform.position.x);
		
	}
	
	public virtual void Update(){
		// Direction flips inside bands 4 and 5 units wide rather than at exact points, so any
		// per-frame step smaller than the band still lands inside it.
		if (transform.position.x < jsGround.rightmargin && transform.position.x > jsGround.rightmargin - 4){
			moveDirBool = true;
		}
		if (transform.position.x > dividerXPos && transform.position.x < dividerXPos + 5){
			moveDirBool = false;
		}
		if (moveDirBool){
			transform.Translate(Vector3.left * UnityEngine.Time.deltaTime * moveSpeed);
		}
		if (!(moveDirBool)){
			transform.Translate(Vector3.right * UnityEngine.Time.deltaTime * moveSpeed);
		}
	}
}
