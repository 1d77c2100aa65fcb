/*
 * A reusable skill object that is hidden rather than destroyed. Start caches its sprite, and
 * OnDisable puts back the inspector scale and that sprite so the next activation starts from its
 * first look. While isAttacking, every frame casts a ray from rayOrigional toward the side the
 * object faces and kills tagged enemies. With canCastByBox, its trigger collider also kills on
 * contact.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillObjectDontDestroy : MonoBehaviour {

	/// <summary>
	/// OnDisable writes these back as localScale, so if left at 0 they shrink the object to
	/// nothing.
	/// </summary>
	public float origionalScalex;
	public float origionalScaley;
	private Sprite orioginalSprite;
	public Transform rayOrigional;
	public float rayLength;
	protected RaycastHit2D[] hits;
	public bool isAttacking;
	public Text scoretxt;

	public bool canCastByBox = true;
	// Use this for initialization
	void Start () {
		orioginalSprite = GetComponent<SpriteRenderer> ().sprite;
	}
	
	// Update is called once per frame
	void Update () {
		if(isAttacking){

			Debug.DrawRay(rayOrigional.position, GetRayDirection() * rayLength, Color.red);
			hits= Physics2D.RaycastAll(rayOrigional.position,GetRayDirection(),rayLength);
			
			// Kills happen only when the ray reports two or more colliders.
			if(hits.Length > 1){
				foreach(RaycastHit2D hit in hits)
				{
					if (hit.collider.tag == "Enemy") {
						SoundManager.Instance.MakeRandomHitSound();
						SpecialEffectsHelper.Instance.GenRandomSkillEffect(hit.collider.gameObject);
						hit.collider.gameObject.GetComponent<AbstractEnemyScript>().DieBySkill();
					}
				}
				
			}
		}

	}

	/// <summary>
	/// Facing comes from the y Euler angle. 0 gives right and 180 gives left, and anything from 10
	/// up, even 355, counts as left.
	/// </summary>
	public Vector2 GetRayDirection(){
		if (transform.rotation.eulerAngles.y < 10f)
			return Vector2.right;
		return Vector2.left;
	}

	void OnTriggerEnter2D(Collider2D other) {

		// canCastByBox turns off contact kills without affecting the ray sweep.
		if (other.tag == "Enemy" && canCastByBox) {
			other.gameObject.GetComponent<AbstractEnemyScript> ().DieBySkill ();
			SpecialEffectsHelper.Instance.GenRandomSkillEffect(other.gameObject);
			SoundManager.Instance.MakeRandomHitSound();
		}
	}

	public void Remove(){
		Destroy (gameObject);
	}

	/// <summary>
	/// Runs on Hide and on any other deactivation, so pooled reuse begins at the stored scale and
	/// sprite.
	/// </summary>
	public void OnDisable(){
		transform.localScale = new Vector2 (origionalScalex, origionalScaley);
		SetToOrigionalSprite ();
	}

	/// <summary>
	/// Deactivates and keeps the object for reuse, while Remove destroys it.
	/// </summary>
	public void Hide(){
		gameObject.SetActive (false);
	}

	public void SetToOrigionalSprite(){
		// Before Start has run the cached sprite is null, and the current sprite is kept.
		if (orioginalSprite != null) {
			GetComponent<SpriteRenderer>().sprite = orioginalSprite;
		}
	}

	public void MakeSusanooAttackSound(){
	}
	
	public void MakeWindSound(){
		SoundManager.Instance.MakeMissSound ();
	}

	public void MakeSwordSound(){
		SoundManager.Instance.MakeSwordSound ();
	}

	public void HideScoreTxt(){
		scoretxt.enabled = false;
	}

	public void ShowScoreTxt(){
		scoretxt.enabled = true;
	}

	public void MakeLightingSound(){
		SoundManager.Instance.MakeLightingSound ();
	}
	
}
