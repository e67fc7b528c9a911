/*
 * Holds only a static int, rev, which starts at zero.
 */
using UnityEngine;

public class slider : MonoBehaviour {

	public static int rev;
}
