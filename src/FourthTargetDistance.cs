using UnityEngine;

public class FourthTargetDistance : MonoBehaviour {

	public Transform target;
	/// <summary>
	/// Shared statically; ParkingZone and collision both read it.
	/// </summary>
	public static float FourthDistance;
	
	// Update is called once per frame
	
	
	
	public void Update () {
	
	
	FourthDistance = Vector3.Distance(transform.position, target.position);
		
		
}
}
