/*
 * Empty behaviour, added to the health button object that UIController references.
 */
using UnityEngine;

public class Btn_HealthItem : MonoBehaviour {
}
