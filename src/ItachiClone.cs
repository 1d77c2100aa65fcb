/*
 * StartFly makes the body kinematic, sets isFlying and shows birdEffect at its anchor. Update then
 * slides the clone forward at speedMove and kills every "Enemy"-tagged collider on a forward ray
 * until FinishFly restores physics and the "Player" tag. PullBack and StartDefend retag the clone
 * "Dissapear" and push it with xForce along its facing and yForce up; PullBack also marks the
 * player as using a skill. Space plays AutoDefend at any time.
 */
using UnityEngine;

public class ItachiClone : MonoBehaviour {

	public GameObject birdEffect;
	public Transform birdEffectTransform;
	public float xForce;
	public float yForce;
	public float speedMove;
	public bool isFlying;

	public Transform rayOrigional;
	public float rayLength;
	private RaycastHit2D[] hits;



	// Update is called once per frame
	void Update () {
		if(isFlying==true){
			transform.Translate(new Vector2(speedMove*Time.deltaTime,0));

			Debug.DrawRay(rayOrigional.position,(GetDirection()==1?Vector2.right:Vector2.left)*rayLength,Color.red);
			// The cast direction follows GetDirection, matching Translate, which moves along local
			// x and so heads left once the clone is turned 180° about Y.
			hits = Physics2D.RaycastAll (rayOrigional.position, GetDirection()==1?Vector2.right:Vector2.left, rayLength);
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

		if (Input.GetKeyDown(KeyCode.Space)) {
			GetComponent<Animator>().Play("AutoDefend");	
		}
	
	}
	public void PullBack(){
		PlayerController.Instance.isUsingSkill=true;
		GetComponent<Animator>().Play("Defend");
		gameObject.tag = "Dissapear";
		GetComponent<Rigidbody2D>().AddForce(new Vector2(xForce*GetDirection(),yForce));
	}

	public void StartDefend(){
		gameObject.tag = "Dissapear";
		GetComponent<Rigidbody2D>().AddForce(new Vector2(xForce*GetDirection(),yForce));
	}

	/// <summary>
	/// Exact Euler y test: 0 returns 1, and any other angle, such as 180, returns -1.
	/// </summary>
	int GetDirection(){
		if (transform.rotation.eulerAngles.y == 0) {
			return 1;
		} else {
			return -1;
		}
	}

	public void StartFly(){
		GetComponent<Rigidbody2D>().isKinematic=true;
		isFlying = true;
		birdEffect.transform.position = birdEffectTransform.position;
		birdEffect.transform.rotation = birdEffectTransform.rotation;
		birdEffect.SetActive(true);
	}

	public void FinishFly(){
		isFlying = false;
		GetComponent<Rigidbody2D>().isKinematic=false;
		gameObject.tag = "Player";
	}

}
