/*
 * Runs a dash skill in stages. StartKibaSkill1 makes the player unhittable and StartMove2 starts
 * the dash. FinishDoubleHead ends it after skillTime through ChangeToFinish, which restores
 * hittability and plays "Skill2End". While dashing, taps turn the player, the object moves along
 * its local x axis, and both a ray toward the facing and direct contact kill enemies.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class KibaSkill1 : Skill1 {

	public string name;
	public bool isSkillMoving;
	public float skillMoveSpeed;
	protected RaycastHit2D[] hits;
	private DetectorCollision detector;
	public float skillAttackLength;
	public float skillTime;
	
	/// <summary>
	/// The inspector-assigned player whose canGetHit these stages toggle; it is not read from
	/// PlayerController.Instance.
	/// </summary>
	public PlayerController playerController;
	
	
	// Use this for initialization
	void Awake () {
		// Keeps the base Awake running. The ray sweep needs a DetectorCollision on this object.
		base.Awake ();
		detector = GetComponent<DetectorCollision> ();
	}
	
	// Update is called once per frame
	void Update () {
		
		
		if(isSkillMoving){
			 
			if(Input.GetMouseButtonDown(0))  {
				// Bottom-fifth taps, paused taps and taps exactly at the centre column turn
				// nothing.
				if(Input.mousePosition.y > Screen.height / 5 && GameStateManager.Instance().gameState != GameState.Paused){
					if (Input.mousePosition.x > Screen.width / 2)
						TurnRight ();
					
					if (Input.mousePosition.x < Screen.width / 2)
						TurnLeft ();
				}
			}
			
			// Translate works in local space. At skillMoveSpeed 6 and a 1/60 s frame the object
			// moves 0.1 units along its own x axis.
			transform.Translate (new Vector2(skillMoveSpeed * Time.deltaTime, 0f));
			
			hits= detector.DetectedCollision(transform.position,PlayerController.Instance.currentDirection == "right" ?Vector2.right:Vector2.left, skillAttackLength);

			// Kills happen only when the ray reports at least two colliders.
			if(hits.Length > 1){
				foreach(RaycastHit2D hit in hits)
				{
					if (hit.collider.tag == "Enemy") {
						SoundManager.Instance.MakeRandomHitSound();
						SpecialEffectsHelper.Instance.GenSwordSkillEffect(hit.collider.gameObject);
						hit.collider.gameObject.GetComponent<AbstractEnemyScript>().DieBySkill();
					}
				}
				
			}
		}
	}
	
	public void StartKibaSkill1(){
		playerController.canGetHit = false;
	}
	
	public void StartMove2(){
		isSkillMoving = true;
	}
	
	public void FinishMove2(){
		isSkillMoving = false;
		playerController.canGetHit = true;
	}
	
	/// <summary>
	/// Contact kills apply only while dashing, and they use Die() rather than DieBySkill().
	/// </summary>
	void OnCollisionEnter2D(Collision2D other){
		if (!isSkillMoving)
			return;
		
		if (other.gameObject.tag == "Enemy")
			other.gameObject.GetComponent<AbstractEnemyScript> ().Die ();
	}
	
	public void FinishDoubleHead(){
		StartCoroutine (ChangeToFinish (skillTime));
	}
	
	/// <summary>
	/// Waits time scaled seconds, then restores canGetHit through FinishMove2 before playing
	/// "Skill2End". Until then the player stays unhittable.
	/// </summary>
	public IEnumerator ChangeToFinish(float time){
		yield return new WaitForSeconds (time);
		FinishMove2 ();
		animator.Play ("Skill2End");
	}

}
