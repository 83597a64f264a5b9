/*
 * Marks an object as a base that KlocekScript.SetCollidersBase can choose by distance; holds
 * nothing.
 */
using UnityEngine;

public class CollidersBaseScript : MonoBehaviour {
}
