/*
 * While isAttackingTeleport, each frame kills every "Enemy"-tagged collider on a ray toward the
 * facing side. SumonThreadLeft spawns sticks[0] at pointLeft[0]'s x and a random height every
 * sumonDelay for sumonLength seconds. SoundThread plays sword sounds on its own beat, and the
 * caller starts both coroutines. SetCanGetHit sets whether the player can be hit.
 */
using UnityEngine;
using System.Collections;

public class SasoriCenter : MonoBehaviour {

	public GameObject[] sticks;
	public float sumonLength;
	public float sumonDelay;

	public Transform[] pointRight;
	public Transform[] pointLeft;
	public float pointX;
	public float pointY;

	public float minY;
	public float maxY;


	public float deltaXTeleport;
	public Transform rayOrigional;
	public float rayLength;
	public bool isAttackingTeleport;
	private RaycastHit2D[] hits;
	public float soundDelayTime;

	public float minYLeft;
	public float maxYLeft;
	public float pointXLeft;





	// Update is called once per frame
	void Update () {
		if(isAttackingTeleport==true){
		

			Debug.DrawRay(rayOrigional.position,GetRayDirection()*rayLength,Color.red);
			hits = Physics2D.RaycastAll (rayOrigional.position, GetRayDirection(), rayLength);
			if (hits.Length > 1) {
				foreach (RaycastHit2D hit in hits){
					if (hit.collider.tag == "Enemy") {
						SoundManager.Instance.MakeRandomHitSound ();
						SpecialEffectsHelper.Instance.GenRandomSkillEffect (hit.collider.gameObject);
						hit.collider.gameObject.GetComponent<AbstractEnemyScript> ().DieBySkill ();
					}
				}
			}
		
		}
	
	}

	public Vector2 GetRayDirection(){
		// A 180° turn about Y gives a quaternion y of about 1 or -1, no turn 0: past a half casts left.
		if(Mathf.Abs(transform.rotation.y)>0.5f){
			return Vector2.left;
		}
		else{
			return Vector2.right;
		}
	}
	

	
	public IEnumerator SumonThreadLeft() {
		float time = sumonLength;
		while (time > 0) {
			

			
			// Writes the public pointY field, so after the loop it holds the last spawn height.
			// The range runs from minYLeft to maxYLeft inclusive.
			pointY = Random.Range (minYLeft, maxYLeft);
			
			Vector2 pos = new Vector2 (pointLeft[0].transform.position.x, pointY);
			
			Instantiate (sticks[0], pos, pointLeft[0].rotation);		
			yield return new WaitForSeconds (sumonDelay);
			// With sumonLength 1 and sumonDelay 0.3, spawns happen at time 1, 0.7, 0.4 and 0.1,
			// four in all.
			time-=sumonDelay;
		}		

		
		
	}

	public IEnumerator SoundThread(){
		float time = sumonLength;
		while (time > 0) {
			SoundManager.Instance.MakeSwordSound ();
			
			yield return new WaitForSeconds (soundDelayTime);
			time-=soundDelayTime;
		}
		
	}

	public void SetCanGetHit(bool check){
		PlayerController.Instance.canGetHit = check;
	}
}
