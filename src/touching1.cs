/*
 * Keeps touch-control state in statics that other scripts read. speedup sets Timer.starttime and
 * clears touching and handbreak, speeddown sets touching, and brake sets handbreak. Start forces
 * landscape orientation and caches the root's car and wheel scripts.
 */
using UnityEngine;


public class touching1 : MonoBehaviour {
	public Vector2 direction;
	public bool directionChosen = true;
	public bool pendingKick;
		public static bool handbreak;
	private CarControleScript carScript;
	private WheelScript wheelScript;
	
    
    public static bool touching = true;
   	
	public void  Start (){
 	Screen.orientation = ScreenOrientation.LandscapeLeft;
 	
carScript=transform.root.gameObject.GetComponent<CarControleScript>();
wheelScript=transform.root.gameObject.GetComponent<WheelScript>();

	}

	public void  Update (){
    }
    
   
	
	///////////
	
	public void speeddown(){
		touching=true;
		
	
		}
		///////////
		
		public void speedup(){
				Timer.starttime=true;
	touching=false;
	handbreak=false;
		}
		
		/////////////
	
	public void brake (){
		handbreak=true;
		
	}
 	
}
