using UnityEngine;

public class SecondTargetDistance : MonoBehaviour {

	public Transform target;
	/// <summary>
	/// Shared statically so ParkingZone can read it.
	/// </summary>
	public static float SecondDistance;
	
	// Update is called once per frame
	
	
	
	public void Update () {
	
	
	SecondDistance = Vector3.Distance(transform.position, target.position);
}
}
