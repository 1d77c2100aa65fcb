using UnityEngine;

/*
 * class DetectorCollision, inherit MonoBehaviour
 */
public class DetectorCollision : MonoBehaviour
{
	private RaycastHit2D[] hits;
	/// <summary>
	/// Set in Awake; the last instance to wake overwrites any earlier one.
	/// </summary>
	public static DetectorCollision Instance;

	/*
	 * function Awake
	 * Call when game start
	 * Return null 
	 */
	void Awake()
	{
		Instance = this;
	}

	/*
	 * function DrawRay, draw red ray for DetectorCollision, debug purpose
	 * @param rayOrigion, rayDirection, rayLength
	 * @return null
	 */
	public void DrawRay(Vector2 rayOrigion, Vector2 rayDirection, float length)
	{
		// Drawn only in the Scene view or with gizmos on; it is not part of any hit test.
		Debug.DrawRay(rayOrigion, rayDirection * length, Color.red);
	}

	/*
	 * function DetectedCollision, detect collision with arbitary directional cast
	 * @param rayOrigion, rayDirection, rayLength
	 * @return RaycastHit2D, return arrays of colliders' data that DetectorCollision crashed into DetectorCollision
	 */
	public RaycastHit2D[] DetectedCollision(Vector2 origion, Vector2 direction, float rayLength)
	{
		// Returns every collider along the ray, not just the first; the array is empty when
		// nothing is hit.
		return Physics2D.RaycastAll(origion, direction, rayLength);
	}

}
