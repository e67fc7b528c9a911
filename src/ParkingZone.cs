/*
 * Each frame, stores this object's distance to its target and sets isParked only when that
 * distance and the three other target distances are all within 1.1 units.
 */
using UnityEngine;

public class ParkingZone : MonoBehaviour {
	
	public Transform target;
	public static bool isParked;
	public static float DistanceToTarget;
	
	// Update is called once per frame
	
	
	
	public void Update () {
	
	
	DistanceToTarget = Vector3.Distance(transform.position, target.position);
	
	
	if(DistanceToTarget > 1.1f || SecondTargetDistance.SecondDistance >1.1f || ThirdTargetDistance.ThirdDistance>1.1f || FourthTargetDistance.FourthDistance >1.1f  ){
		isParked=false;
		
		}
		else
		isParked=true;
	
    
}
}
