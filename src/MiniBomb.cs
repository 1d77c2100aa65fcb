/*
 * A thrown bomb. Start gives it a random flight time and tilt, and Update moves it until
 * AutoStopThread stops it, plays "Idle" and later "Explosion". Enemies touching it die only once
 * hasExplosion is true. Speed is multiplied and waits divided by scaleTime, so the distance flown
 * is moveSpeed × timeMove whatever scaleTime is.
 */
using UnityEngine;
using System.Collections;


public class MiniBomb : MonoBehaviour {

	public float moveSpeed;
	public bool hasStop;
	public float timeMove;
	public float timeExplosion;
	public bool hasExplosion;

	/// <summary>
	/// With Time.timeScale at 0.2, the default 5 makes the bomb move and time out as it would at
	/// normal speed.
	/// </summary>
	public float scaleTime = 5;
	// Use this for initialization
	void Start () {
		int rotationY = 0;
		// Reads the quaternion's y component, which is 0 for an unflipped bomb. Any rotation about
		// y leads to 180.
		if (transform.rotation.y == 0)
			rotationY = 0;
		else
			rotationY = 180;


		timeMove = Random.Range (0.05f, 0.25f);
		// Int overload, so the tilt is a whole number from -15 to 39 degrees.
		int rotationZ = Random.Range (-15, 40);
		transform.rotation = Quaternion.Euler (new Vector3 (transform.rotation.x, rotationY, rotationZ));
		StartCoroutine (AutoStopThread());
	}
	
	// Update is called once per frame
	void Update () {
		if(!hasStop)
			transform.Translate (new Vector2(moveSpeed * Time.deltaTime * scaleTime, 0f)); 
	}

	void OnTriggerEnter2D(Collider2D other) {
		if (!hasExplosion)
			return;
		if (other.tag == "Enemy") {
			other.gameObject.GetComponent<AbstractEnemyScript>().Die(2);
			SpecialEffectsHelper.Instance.GenRandomEffect(other.gameObject);
		}
	}

	/// <summary>
	/// Catches enemies already inside the collider when hasExplosion turns true, since
	/// OnTriggerEnter2D fired for them before that.
	/// </summary>
	void OnTriggerStay2D(Collider2D other) {
		if (!hasExplosion)
			return;
	
		if (other.tag == "Enemy") {
			other.gameObject.GetComponent<AbstractEnemyScript>().Die(2);
			SpecialEffectsHelper.Instance.GenRandomEffect(other.gameObject);
		}
	}

	IEnumerator AutoStopThread(){

		// With timeMove 0.2 and scaleTime 5 this waits 0.04 scaled seconds, which is 0.2 real
		// seconds under a Time.timeScale of 0.2.
		yield return new WaitForSeconds (timeMove/scaleTime);
		hasStop = true;
		GetComponent<Animator> ().Play("Idle");
		yield return new WaitForSeconds (timeExplosion/scaleTime);
		GetComponent<Animator>().Play ("Explosion");
		SoundManager.Instance.MakeExplosionSound ();
	}

	public void Remove(){

		Destroy (gameObject);
	}
}
