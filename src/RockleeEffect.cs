using UnityEngine;

public class RockleeEffect : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Needs a Renderer on this object; it draws on the "Effect" sorting layer.
		GetComponent<Renderer>().sortingLayerName= "Effect";
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
