using UnityEngine;

/*
 * class HideShowObject, inherit MonoBehaviour
 */
public class HideShowObject : MonoBehaviour
{
    public Sprite orioginalSprite;

	/*
	 * function Start
	 * Call when game start
	 * Return null
	 */
    void Start()
    {
        // Captured on Start, so a sprite swapped in before Start becomes the one that is restored.
        orioginalSprite = GetComponent<SpriteRenderer>().sprite;
    }
	/*
	 * function Hide, Hide game object 
	 * Return null
	 */
	public void Hide()
	{
		gameObject.SetActive(false);
	}
    
    /*
     * function Show, show game object
     * Return null
     */
	public void Show()
	{
		gameObject.SetActive(true);
	}
    
    /*
     * function OnDisable, call when this object is disabled
     * Return null
     */
    public void OnDisable()
    {
        // Each time the object is hidden, the sprite goes back so the next Show starts from the
        // original.
        SetToOrigionalSprite();
    }


    public void SetToOrigionalSprite()
    {
        // Stays null if the object is disabled before Start ran.
        if (orioginalSprite != null)
        {
            GetComponent<SpriteRenderer>().sprite = orioginalSprite;
        }
    }
}
