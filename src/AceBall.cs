/*
 * While isAttacking, each frame casts a ray and kills every "Enemy"-tagged collider on it with a
 * sound and an effect. After ChangeToMove the ball drifts by moveSpeedX and moveSpeedY per second
 * until its world y falls below explosionY, then stops and plays the explosion once.
 */
using UnityEngine;

public class AceBall : SkillObjectDontDestroy {

	public string explosionAnimationName;
	public string moveAnimationName;
	public float moveSpeedX;
	public float moveSpeedY;
	public bool isMoving=false;
	public bool hasExplosion=false;
	public float explosionY;
	
	// Update is called once per frame
	void Update () {

	if(isAttacking){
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

		if(isMoving){
			transform.Translate(new Vector2(moveSpeedX*Time.deltaTime,moveSpeedY*Time.deltaTime));
			if(transform.position.y<explosionY && hasExplosion==false){
				isMoving=false;
				hasExplosion=true;
				GetComponent<Animator>().Play(explosionAnimationName);
			
			}
		}
	
	}

	/// <summary>
	/// hasExplosion is never reset here, so a second call after an explosion moves the ball with no
	/// later stop.
	/// </summary>
	public void ChangeToMove(){
		isMoving = true;
		GetComponent<Animator> ().Play (moveAnimationName);
	}
}
