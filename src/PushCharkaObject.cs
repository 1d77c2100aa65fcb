/*
 * Moves the object along its local x axis at speed units per second, 5 by default, and plays the
 * push sound when asked.
 */
using UnityEngine;

public class PushCharkaObject : SkillObjectDontDestroy {

	public float speed =5;
	void Update () {
		transform.Translate (new Vector2(speed * Time.deltaTime, 0f));
	}
	
	public void MakeNejiPushSkillSound(){
		SoundManager.Instance.MakeNejiPushSkillSound ();
	}
}
