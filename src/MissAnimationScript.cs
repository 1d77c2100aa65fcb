using UnityEngine;

/*
 * class MissAnimationScript, inherit MonoBehaviour
 */
public class MissAnimationScript : MonoBehaviour
{
    public GameObject scoreTxt;

    public float scaleX;
    public float scaleY;
	/*
	 * function OnEnable
	 * call when this object is enable
	 * Return null
	 */
	void OnEnable()
    {
          
    }

	/*
	 * function OnDisable
	 * Call when this object is disabled
	 * Return null
	 */
	void OnDisable()
	{
	}

    /*
     * function Disable, Deactive game object
     * Return null
     */
    public void Disable()
    {
        // The score text is shown before this object goes inactive.
        ShowScoreText();
        gameObject.SetActive(false);
        // The scale resets after deactivation, so the next enable starts at scaleX by scaleY.
        gameObject.transform.localScale = new Vector2(scaleX, scaleY);
    }

    public void ShowScoreText()
    {
        if (scoreTxt != null)
        {
            scoreTxt.SetActive(true);
        }
    }
}
