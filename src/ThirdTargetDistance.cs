using UnityEngine;

public class ThirdTargetDistance : MonoBehaviour {

	public Transform target;
	/// <summary>
	/// Shared statically so ParkingZone can read it.
	/// </summary>
	public static float ThirdDistance;
	
	// Update is called once per frame
	
	
	
	public void Update () {
	
	
	ThirdDistance = Vector3.Distance(transform.position, target.position);
}
}
