using UnityEngine;

/*
 * class CameraScript, inherits MonoBehavior
 */
public class CameraScript : MonoBehaviour
{
	/// <summary>
	/// Only y and z are read from this copy; x always follows the player.
	/// </summary>
	private Vector3 position;
	private Quaternion rotation;
	/// <summary>
	/// Read in Start from PlayerController.Instance, so that singleton must already be set by an
	/// earlier Awake.
	/// </summary>
	private Transform playerTransform;

	/*
	 * function Start()
	 * Call when game start
	 * Return null
	 */
	void Start()
	{
		// Set current position
		position = transform.position;

        // Get player's transform component
		playerTransform = PlayerController.Instance.transform;
	}

	/*
	 * function LateUpdate
	 * Call after all updated function
	 * Return null
	 */
	void LateUpdate()
	{
        // Follow to player
		transform.position = new Vector3(playerTransform.position.x, 
		                                 position.y,
		                                 position.z);
	}
}
