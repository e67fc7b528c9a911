/*
 * An empty behaviour that each level's car carries, unwired.
 */
using UnityEngine;

public class CarControleScript : MonoBehaviour {
}
