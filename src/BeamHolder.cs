/*
 * Marks its object with an empty component; it has no fields or methods.
 */
using UnityEngine;

public class BeamHolder : MonoBehaviour {
}
