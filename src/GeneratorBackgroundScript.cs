/*
 * Empty behaviour, added disabled to the run's Background object.
 */
using UnityEngine;

public class GeneratorBackgroundScript : MonoBehaviour {
}
