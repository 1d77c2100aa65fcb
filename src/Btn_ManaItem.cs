/*
 * Empty behaviour, added to the mana button object that UIController references.
 */
using UnityEngine;

public class Btn_ManaItem : MonoBehaviour {
}
