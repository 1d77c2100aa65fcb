/*
 * Kills any "Enemy"-tagged object that enters its trigger. Every enable starts a four-second timer
 * that plays KamuiEnd; disabling the object stops that coroutine, so each re-enable gets a fresh
 * four seconds. sideKamui picks the point used by SwitchPosition and the answer of IsActiveOnRight
 * and IsActiveOnLeft. Hide refreshes the skill buttons and deactivates the object, while Remove
 * destroys it.
 */
using UnityEngine;
using System.Collections;

public class Kamui : MonoBehaviour {

	public string sideKamui;
	public Transform kamuiPointRight;
	public Transform kamuiPointLeft;
	public bool isHiding=false;
	private Animator animator;

	void Start(){
		animator=GetComponent<Animator>();
	}

	void OnTriggerEnter2D(Collider2D other)
	{

		if (other.gameObject.tag == "Enemy") {

			other.gameObject.GetComponent<AbstractEnemyScript>().DieBySkill();
			SoundManager.Instance.MakeRandomHitSound ();
			SpecialEffectsHelper.Instance.GenRandomEffect (other.gameObject);
		}

	
	}

	public void HideWithoutRemove(){
		if(isHiding==false){
			animator.Play("KamuiEndWithoutHide");	
		}

	}

	public bool IsActiveOnRight(){
		// Exact string match: any sideKamui other than "right" or "left" makes both checks false
		// and sends SwitchPosition to the left point.
		if (gameObject.activeSelf && sideKamui == "right") {
			return true;		
		}
		return false;
	}

	public bool IsActiveOnLeft(){
		if (gameObject.activeSelf && sideKamui == "left") {
			return true;		
		}
		return false;
	}

	public void SetNotHiding(){
		isHiding = false;
	}

	public void SetIsHiding(){
		isHiding = true;
	}

	IEnumerator DestroyAfterTime(float time){
		yield return new WaitForSeconds (time);
		animator.Play ("KamuiEnd");
	}

	public void Remove(){
		Destroy (gameObject);
	}

	public void Hide(){
		Skill1ButtonsControl.instance.Refresh ();
		gameObject.SetActive (false);
	}

	void OnEnable(){
		
		StartCoroutine (DestroyAfterTime (4));
	
	}	

	void OnDisable(){

	}

	 public void SwitchPosition(){
		animator.Play ("KamuiStart");
		if(sideKamui=="right"){
			transform.position = kamuiPointRight.position;
		}
		else{
			transform.position = kamuiPointLeft.position;
		}
	}

	public void ChangeFromStartToLoop(){
		animator.Play ("KamuiLoop");
	}

	public void ChangeFromLoopToEnd(){
		animator.Play ("KamuiEnd");

	}
}
