/*
 * Hide deactivates this component's GameObject, ending the effect until it is reactivated.
 */
using UnityEngine;

public class EffectOneTime : MonoBehaviour {

	public void Hide()
    {
        gameObject.SetActive(false);
    }

}
