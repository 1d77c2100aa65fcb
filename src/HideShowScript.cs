using UnityEngine;

/*
 * class HideShowScript, inherit MonoBehaviour
 */
public class HideShowScript : MonoBehaviour
{
	/*
	 * function Hide, Hide game object 
	 * Return null
	 */
	public void Hide()
	{
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Empty hook; disabling or enabling has no other effect here.
	/// </summary>
	void OnEnable()
	{

	}

	/*
	 * function Show, Show game object
	 * Return null
	 */
	public void Show()
	{
		gameObject.SetActive(true);
	}

}
