/*
 * Fires cannonballs at random moments. Start picks one target number, each physics step draws
 * another from the same range, and a ball is fired whenever the two match.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class jsRedCannonShootingController : MonoBehaviour{
	public Rigidbody cannonball;
	private float amountOfForce;
	public float firstRandom;
	public float secondRandom;
	
	public virtual void Start(){
		// if the difficulty set is low, then 
		if (jsMainMenu2.SubLevelDifficulty == 1){
			// The integer Range(0, 50) gives 50 possible values, so a match comes about once per
			// 50 steps, or one shot a second at the default 0.02 s step. Range(25, 50) doubles
			// that rate.
			firstRandom = UnityEngine.Random.Range(0, 50);
		}
		// or the difficutly is set to high
		if (jsMainMenu2.SubLevelDifficulty == 2){
			firstRandom = UnityEngine.Random.Range(25, 50);
		}
	}
	
	public virtual void OnGUI(){
	}
	
	public virtual void FixedUpdate(){
		// If SubLevelDifficulty is 0, neither value is ever drawn, so both stay 0 and a ball is
		// fired on every step.
		if (jsMainMenu2.SubLevelDifficulty == 1){
			secondRandom = UnityEngine.Random.Range(0, 50);
		}
		if (jsMainMenu2.SubLevelDifficulty == 2){
			secondRandom = UnityEngine.Random.Range(25, 50);
		}
		if (firstRandom == secondRandom){
			// The integer Range(1, 3) returns 1 or 2, so the launch force is 500 or 1000.
			amountOfForce = UnityEngine.Random.Range(1, 3);
			Rigidbody tempCannonBall = (Rigidbody) UnityEngine.Object.Instantiate(cannonball, transform.position, transform.rotation);
			tempCannonBall.AddRelativeForce((Vector3.up * (amountOfForce * 500)));
			
			// The argument is a delay in samples at 44100 Hz, so the sound starts about one second
			// after the shot.
			audio.Play(44100);
		}
	}
}
