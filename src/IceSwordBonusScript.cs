/*
 * Reuses two pre-placed ice objects. Each Show method, with probability percentBonus, plays the
 * sword sound and activates its object at its anchor transform.
 */
using UnityEngine;

public class IceSwordBonusScript : MonoBehaviour {

	public GameObject iceObject1;
	public GameObject iceObject2;
	public Transform iceObject1Transform;
	public Transform iceObject2Transform;
	/// <summary>
	/// Compared against Random.value, so 0.3 shows the object on about 30% of calls and 0 never
	/// shows it.
	/// </summary>
	public float percentBonus = 1f;

	public void ShowGameObject1(){
		if (Random.value < percentBonus) {
			SoundManager.Instance.MakeSwordSound();
			// The pose is copied before SetActive so the object appears at the anchor rather than
			// where it was last left.
			iceObject1.transform.position = iceObject1Transform.position;
			iceObject1.transform.rotation = iceObject1Transform.rotation;
			iceObject1.SetActive (true);
		}
	}

	public void ShowGameObject2(){

		if (Random.value < percentBonus) {
			SoundManager.Instance.MakeSwordSound();
			iceObject2.transform.position = iceObject2Transform.position;
			iceObject2.transform.rotation = iceObject2Transform.rotation;
			iceObject2.SetActive (true);
		}
	}
}
