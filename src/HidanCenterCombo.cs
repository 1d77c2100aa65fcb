/*
 * Two coroutines, each started by the caller with StartCoroutine, run for sumonLengthTime seconds.
 * SumonThread spawns skillObject alternately right then left of this object at height pointY, and
 * SoundThread plays a sword sound every soundDelayTime. lastXRight and lastXLeft keep each side's
 * previous offset between spawns.
 */
using UnityEngine;
using System.Collections;

public class HidanCenterCombo : MonoBehaviour {

	public GameObject skillObject;
	public float sumonLengthTime;
	public float sumonDelayTime;
	public Transform pointRight;
	public Transform pointLeft;
	public float pointXMin;
	public float pointXMax;
	public float pointY;
	public float soundDelayTime;
	public float lastXLeft=0;
	public float lastXRight=0;
	public float minDeltaX=0.5f;
	



	public IEnumerator SumonThread(){
		float time = sumonLengthTime;
		bool right = true;
		while (time > 0) {

			if (right == true) {
				right = !right;
				float pointX = Random.Range(pointXMin, pointXMax);
				// Keeps consecutive spawns on one side apart: last 1.0, roll 1.2 and minDeltaX 0.5
				// give 1.7, which can exceed pointXMax.
				if(Mathf.Abs(pointX-lastXRight)<minDeltaX){
					pointX+=minDeltaX;
				}
				lastXRight=pointX;
				Vector2 pos = new Vector2 (transform.position.x + pointX, pointY);
				Instantiate (skillObject, pos, pointRight.rotation);
			}
			else{
				right = !right;
				float pointX = Random.Range(pointXMin, pointXMax);
				if(Mathf.Abs(pointX-lastXLeft)<minDeltaX){
					pointX+=minDeltaX;
				}
				lastXLeft=pointX;
				Vector2 pos = new Vector2 (transform.position.x - pointX, pointY);
				Instantiate (skillObject, pos, pointLeft.rotation);
			
			}



				
			yield return new WaitForSeconds (sumonDelayTime);
			// With sumonLengthTime 1 and a delay of 0.25, time goes 1, 0.75, 0.5, 0.25, so four
			// spawns run: right, left, right, left.
			time-=sumonDelayTime;
		}
	
	}

	public IEnumerator SoundThread(){
		float time = sumonLengthTime;
		while (time > 0) {
			SoundManager.Instance.MakeSwordSound ();

			yield return new WaitForSeconds (soundDelayTime);
			time-=soundDelayTime;
		}

	}
}
