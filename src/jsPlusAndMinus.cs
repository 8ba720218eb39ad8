/*
 * Floating score marker that rises 0.1 units every frame, without scaling by deltaTime, and
 * destroys itself once no camera sees it.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class jsPlusAndMinus : MonoBehaviour{
	public virtual void Update(){
		transform.position = new Vector3(transform.position.x, transform.position.y + 0.1f, transform.position.z);
	}
	
	public virtual void Start(){
	}
	
	public virtual void OnBecameInvisible(){
		UnityEngine.Object.Destroy(gameObject);
	}
}
