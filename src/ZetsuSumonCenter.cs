/*
 * While isAttackingTeleport, each frame kills every "Enemy"-tagged collider on a ray toward the
 * facing side. SumonThread and SoundThread are coroutines for the caller to start: one drops
 * random stick prefabs on random sides at height pointY, and the other plays throw sounds for half
 * a second longer. SumonGetsu spawns getsu and tells it its side, and Teleport moves the object a
 * random distance sideways.
 */
using UnityEngine;
using System.Collections;

public class ZetsuSumonCenter : MonoBehaviour {

	public GameObject[] sticks;
	public float sumonLength;
	public float sumonDelay;
	public Transform[] pointRight;
	public Transform[] pointLeft;
	public float pointXMin;
	public float pointXMax;
	public float pointY;
	public float minDeltaX;
	public Transform getsuPos;
	public GameObject getsu;

	public float deltaXTeleport;
	public Transform rayOrigional;
	public float rayLength;
	public bool isAttackingTeleport;
	private RaycastHit2D[] hits;

	public float soundTimeDelay;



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

	public IEnumerator SumonThread() {
		float time = sumonLength;
		while (time > 0) {
			
			// Random.value > 0.5 sends about half the spawns right. The offset from pointXMin to
			// pointXMax is added on the right and subtracted on the left.
			if (Random.value > 0.5) {
				int indexStick=Random.Range(0,sticks.Length);
				int indexSpawnPoint = Random.Range(0,pointRight.Length);
				float pointX = Random.Range(pointXMin, pointXMax);
				Vector2 pos = new Vector2 (transform.position.x + pointX, pointY);
				// The rotation always comes from the first spawn point of that side.
				Instantiate (sticks[indexStick], pos, pointRight[0].rotation);
		
			} 
			else {
				int indexStick=Random.Range(0,sticks.Length);
				int indexSpawnPoint = Random.Range(0,pointRight.Length);
				float pointX = Random.Range(pointXMin, pointXMax);
				Vector2 pos = new Vector2 (transform.position.x - pointX, pointY);
				Instantiate (sticks[indexStick], pos, pointLeft[0].rotation);
				
			}
			
			yield return new WaitForSeconds (sumonDelay);
			time-=sumonDelay;
		}		

		
		
	}

	public IEnumerator SoundThread(){
		// With sumonLength 2 and a delay of 0.5 for each, sounds fire at 2.5, 2, 1.5, 1 and 0.5:
		// five throws against four spawns.
		float time = sumonLength+0.5f;
		while (time > 0) {
			SoundManager.Instance.MakeThrowSound ();
			
			yield return new WaitForSeconds (soundTimeDelay);
			time-=soundTimeDelay;
		}
		
	}

	public void SumonGetsu(){
		 GameObject newGetsu=Instantiate(getsu,getsuPos.position,getsuPos.rotation) as GameObject;
	Debug.Log (getsuPos.rotation.y);
		// Any nonzero quaternion y, as after a 180° turn, gives "right"; no turn gives "left".
		// SendMessage logs an error if nothing on the new object handles SetSide.
		if (getsuPos.rotation.y != 0) {
			newGetsu.SendMessage ("SetSide", "right");
		} else {
			newGetsu.SendMessage ("SetSide", "left");		
		}

	}

	public void Teleport(){
		Vector2 pos=transform.position;
		// Each call replaces the public deltaXTeleport with a value from 0.5 to 2.5 units, so an
		// assigned value has no effect.
		deltaXTeleport=Random.Range(0.5f,2.5f);
		
		if (Random.value > 0.5) {
			pos.x+=deltaXTeleport;
		} else {
			pos.x-=deltaXTeleport;		
		}
		transform.position=pos;
	}
	public void SetCanGetHit(bool check){
		PlayerController.Instance.canGetHit = check;
	}
}
