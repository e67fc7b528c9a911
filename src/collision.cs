/*
 * Runs one level's play session. Start applies the mute setting, styles the labels and hides the
 * menu panels. It then turns on the car, canvas and pad for PlayScript1.selected_car and turns the
 * others off. Each frame, Update reacts to Escape and to the timer stopping, and shows one of
 * three cameras for camechange values 0, 1 or 2. Button methods pause, resume, restart, quit and
 * load scenes, freezing play with Time.timeScale 0 and setting the static hide flag that OnGUI
 * checks before it draws parking prompts. A hit on an object named Cube opens the crash panel, and
 * a park that still holds two seconds later loads the level-complete scene and writes the next
 * level's unlock to PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

public class collision : MonoBehaviour {
	
	public GameObject yellowcar;
	public GameObject whitecar;
	public GameObject blackcar;
	public GameObject redcar;
	/// <summary>
	/// Set to 1 by OnTriggerStay when the car touches an object named "hit"; Main starts FlashLabel
	/// while it is 1.
	/// </summary>
	public static int HitFlag;
	private bool displayLabel;  //sets the style Label active or not.
	public GameObject mcam;
	public GameObject SecondCamera;
	public GameObject FirstCamera;
	/// <summary>
	/// 0 selects mcam, 1 FirstCamera, 2 SecondCamera; cameraposition steps it through that cycle
	/// and Update applies it.
	/// </summary>
	public int camechange;
	
	public GameObject pausepanel;
	public GameObject crashpanel;
	public GameObject timeoverpanel;
	public GameObject quitpanel;
	public GameObject crashed;
	/// <summary>
	/// True while a panel covers play; OnGUI draws no parking label while it is set.
	/// </summary>
	public static bool hide;
	public string currentLevel;
	public int worldIndex;
	public int levelIndex;
	public static int level=1;
		public static bool checkmusic;
		public bool isPaused;
		public bool isCrashed;
		public bool isTimeOver;
		/// <summary>
		/// One-shot guard: the time-over branch in Update clears it, so that branch runs once per
		/// time-out; restart, mainmenue and ConfirmQuit set it back to true.
		/// </summary>
		public bool tstop=true;
		public AudioClip crush;
		
	public GameObject yellowcanvas;
	public GameObject redcanvas;
	public GameObject whitecanvas;
	public GameObject blackcanvas;
	
	public GameObject yellowcarpad;
	public GameObject redcarpad;
	public GameObject whitecarpad;
	public GameObject blackcarpad;
	public GUIStyle style;
	public GUIStyle style1;
	public Font font;
	private Timer Timer;
	

	public void  Start (){
	
		
		//////////////////////////////////////////////////
		PlayerPrefs.SetInt("HB",1);
		// Kept for UnlockLevels, which matches it against names of the form
		// "Level{world}.{level}".
		currentLevel= Application.loadedLevelName ;
		
		// With soundmute.checkaudio true, nothing is played and all audio is paused through
		// AudioListener instead.
		if (soundmute.checkaudio==false)
		{
		audio.Play();
		}
		if (soundmute.checkaudio==true){
			
			AudioListener.pause = true;
		
		}
		style.normal.textColor=Color.red;
		style.fontSize = 60 ;
		style.fontStyle = FontStyle.BoldAndItalic;
		style1.normal.textColor=Color.green;
		style1.fontSize = 70 ;
		style1.fontStyle = FontStyle.BoldAndItalic;
		tstop=true;
		crashed.SetActive (true);
		pausepanel.SetActive(false);
    	crashpanel.SetActive(false);
    	timeoverpanel.SetActive(false);
    	quitpanel.SetActive(false);
    	hide=false;
		
		
		
		
				
				// Update reads Timer.stop every frame, so the root object must carry a Timer
				// component.
				Timer=transform.root.gameObject.GetComponent<Timer>();
				// Each branch resets timeScale and slider.rev to 1 and activates one matching car,
				// canvas and pad trio; every other value, including null, falls through to the
				// yellow setup.
				if (Equals(PlayScript1.selected_car, "red")){
				slider.rev=1;
					Time.timeScale = 1;
					redcar.SetActive(true);
					redcanvas.SetActive (true);
					redcarpad.SetActive (true);
					yellowcarpad.SetActive (false);
					whitecarpad.SetActive (false);
					blackcarpad.SetActive (false);
					
					yellowcanvas.SetActive (false);
					blackcanvas.SetActive (false);
					whitecanvas.SetActive (false);
					yellowcar.SetActive (false);
					blackcar.SetActive (false);
					whitecar.SetActive (false);
				}
				else if(Equals(PlayScript1.selected_car, "yellow")){
				Time.timeScale = 1;
				slider.rev=1;
					yellowcar.SetActive(true);
					redcanvas.SetActive (false);
					yellowcanvas.SetActive (true);
					blackcanvas.SetActive (false);
					whitecanvas.SetActive (false);
					
					redcar.SetActive (false);
					blackcar.SetActive (false);
					whitecar.SetActive (false);
					redcarpad.SetActive (false);
					yellowcarpad.SetActive (true);
				whitecarpad.SetActive (false);
					blackcarpad.SetActive (false);
				}
				else if(Equals(PlayScript1.selected_car, "white")){
					Time.timeScale = 1;
					slider.rev=1;
					redcanvas.SetActive (false);
					yellowcanvas.SetActive (false);
					blackcanvas.SetActive (false);
					whitecanvas.SetActive (true);
					
					yellowcar.SetActive (false);
					redcar.SetActive (false);
					blackcar.SetActive (false);
					whitecar.SetActive(true);
					redcarpad.SetActive (false);
					yellowcarpad.SetActive (false);
				whitecarpad.SetActive (true);
					blackcarpad.SetActive (false);
				}
				
				else if(Equals(PlayScript1.selected_car, "black")){
					Time.timeScale = 1;
					slider.rev=1;
					redcanvas.SetActive (false);
					yellowcanvas.SetActive (false);
					blackcanvas.SetActive (true);
					whitecanvas.SetActive (false);
					
					yellowcar.SetActive (false);
					redcar.SetActive (false);
					blackcar.SetActive(true);
					whitecar.SetActive (false);
					redcarpad.SetActive (false);
					yellowcarpad.SetActive (false);
				whitecarpad.SetActive (false);
					blackcarpad.SetActive (true);
				}else{
					Time.timeScale = 1;
					slider.rev=1;
					yellowcar.SetActive(true);
					yellowcanvas.SetActive (true);
					redcanvas.SetActive (false);
					blackcanvas.SetActive (false);
					whitecanvas.SetActive (false);
					redcar.SetActive (false);
					blackcar.SetActive (false);
					whitecar.SetActive (false);
					redcarpad.SetActive (false);
					yellowcarpad.SetActive (true);
				whitecarpad.SetActive (false);
					blackcarpad.SetActive (false);
				
				
				}
			
	}
	
	public void  Update (){
	
		
		
	// Checked every frame so that muting during play silences the level at once.
	if(soundmute.checkaudio==true)
		{
			audio.Stop();
			AudioListener.pause = true;
		
			}
		
		/////////////////////////keyboard ESC/////////////////
			if(Input.GetKeyDown(KeyCode.Escape))
						{
						if (soundmute.checkaudio==true)
			{
			    audio.Stop();
			    
			    }
							hide=true;
						PlayerPrefs.SetInt("SB",1);
						PlayerPrefs.SetInt("SI",1);
						crashed.SetActive (false);
						quitpanel.SetActive(true);
						pausepanel.SetActive(false);
						
						timeoverpanel.SetActive(false);
						crashpanel.SetActive(false);
						Time.timeScale = 0;
						}
						
		//////////outoftime////////
		 if (Timer.stop==false) {
		if(tstop==true)
						{
				       if (soundmute.checkaudio==true)
			{
			    audio.Stop();
			    
			    }
			   PlayerPrefs.SetInt("SB",1);
						PlayerPrefs.SetInt("SI",1);
			   tstop=false;
			crashed.SetActive (false);
			hide=true;
			slider.rev=1;
		timeoverpanel.SetActive(true);
		isTimeOver=true;
			}
						}
		/////////camera choice//////
		
		
		if (camechange==0){
			
			mcam.SetActive(true);
			FirstCamera.SetActive(false);
			SecondCamera.SetActive(false);
			}
			
		else if (camechange==1){
			mcam.SetActive(false);
			FirstCamera.SetActive(true);
			SecondCamera.SetActive(false);
			}
			
	else if (camechange==2){
			mcam.SetActive(false);
			FirstCamera.SetActive(false);
			SecondCamera.SetActive(true);
			}
						
						
		
	}
	
	
	/////////////////selectcar////////////////////
	
	public void selectcared (){
	 
		
		Application.LoadLevel("select car");
		
	}
	
	//////////////pause/////////////////////
	
	
	public void pause(){
		
		// Stops audio whatever the mute setting; resume restarts it only when not muted.
		audio.Stop();
		PlayerPrefs.SetInt("SB",1);
						PlayerPrefs.SetInt("SI",1);
						isPaused=true;
						crashed.SetActive (false);
		hide=true;
		pausepanel.SetActive(true);
		Time.timeScale=0;	
		}
		/////////////////////resume/////////////
		
		
	public void resume(){
		if (soundmute.checkaudio==false)
			{
		audio.Play();
		}
		Time.timeScale=1;
		PlayerPrefs.SetInt("HB",1);
		crashed.SetActive (true);
		pausepanel.SetActive(false);
		hide=false;
		isPaused=false;
	}
	
	////////////mainmenue//////////
	
	
	public void mainmenue(){
		tstop=true;
		isPaused=false;
		isCrashed=false;
		isTimeOver=false;
		touching1.touching=true;
		Application.LoadLevel("main menu");
			
	}
	
	//////////////OnCollisionEnter///////////
	
	
   public IEnumerator OnCollisionEnter (Collision col) {
   	
       // Only an object named exactly "Cube" counts as a crash. Unity runs this as a coroutine, so
       // the panel appears at once and the 0.2 s wait lets the crash clip start before audio stops
       // and time freezes.
       if (col.gameObject.name=="Cube")
    {
    
    if(soundmute.checkaudio==false)
    {
	audio.PlayOneShot(crush);
	}
	
	isCrashed=true;
	crashed.SetActive (false);
	hide=true;
	slider.rev=1;
	crashpanel.SetActive(true);
	yield return new WaitForSeconds(0.2f);
	audio.Stop();
	  PlayerPrefs.SetInt("SB",1);
						PlayerPrefs.SetInt("SI",1);
	print("dfdfd");
	Time.timeScale=0;
	}
	}
	
	
	/////////////////yes//////////////
	
	
	public void ConfirmQuit (){
		tstop=true;
		// In the editor Application.Quit does nothing, so the game stays on the quit prompt with
		// time frozen.
		Application.Quit();
		
	}
	////////////no/////////
	
	public void CancelQuit (){
		PlayerPrefs.SetInt("HB",1);
		if (soundmute.checkaudio==false)
			{
		audio.Play();
		}
		// Time and audio restart first; the pause and crash branches below undo that, while the
		// time-over branch keeps time running.
		Time.timeScale=1;
		quitpanel.SetActive(false);
	
		// Brings back whichever panel was open before the quit prompt, in the order pause, crash,
		// time-over; pause and crash stay frozen and silent. With none open, play view returns.
		if (isPaused==true){
			hide=true;
		crashed.SetActive (false);
		pausepanel.SetActive(true);
		audio.Stop();
		Time.timeScale=0;
			
		}
		else if (isCrashed==true)
		{
				hide=true;
		crashed.SetActive (false);
	crashpanel.SetActive(true);
		audio.Stop();
		Time.timeScale=0;
		}
		
		else if (isTimeOver==true)
		{
			hide=true;
		crashed.SetActive (false);
	timeoverpanel.SetActive(true);
		}
		
		else
		{
			hide=false;
			crashed.SetActive (true);
		}
	}
	
	//////////////restart//////
	
	public void restart (){
		if (soundmute.checkaudio==false)
			{
		audio.Play();
		}
	// Flags and Timer statics are reset before the reload, because static fields and
	// Time.timeScale keep their values across a scene load.
	tstop=true;
		isPaused=false;
	isCrashed=false;
	isTimeOver=false;
		PlayerPrefs.SetInt("HB",1);
		touching1.touching=true;
		pausepanel.SetActive(false);
		timeoverpanel.SetActive(false);
		crashpanel.SetActive(false);
		Time.timeScale=1;
		// Leaves the timer idle in the reloaded level until touching1.speedup sets starttime
		// again.
		Timer.starttime=false;
		Timer.stop=true;
		crashed.SetActive (true);
		slider.rev=1;
		Application.LoadLevel(Application.loadedLevel);
		// This line still runs in the current frame, because LoadLevel returns before the scene
		// switches.
		hide=false;
		
	}
	////////////////LABEL//////
	
	public void OnTriggerStay (Collider obj) {
		
				// Called on every physics step while the overlap lasts, so HitFlag is set again as
				// long as contact holds.
				if(obj.gameObject.name=="hit")
		HitFlag=1;
		
	}
    
    /// <summary>
    /// Toggles displayLabel every 0.5 s, a one-second cycle, and never ends on its own; each
    /// StartCoroutine call adds another loop.
    /// </summary>
    public IEnumerator FlashLabel () {
    	while (true) {
    		displayLabel = true;	//displays
    		yield return new WaitForSeconds(.5f);			//waits
    		displayLabel = false;	//doesn't display
    		yield return new WaitForSeconds(.5f);			//waits
    	}
    }
    
   ///////////////cameraposition///////////
   
   public IEnumerator parked(){
	// Rechecks the OnGUI parking condition two seconds later, so the car must still be parked
	// after the delay. OnGUI starts a new instance on each GUI event while parked, so several may
	// be waiting at once.
	yield return new WaitForSeconds(2);
	    if (ParkingZone.DistanceToTarget<4 && FourthTargetDistance.FourthDistance<5 && ParkingZone.isParked==true)
		{
			Application.LoadLevel("level complete");
			// Runs after the load call in the same frame, so currentLevel still names the level
			// just finished.
			UnlockLevels();
			PlayerPrefs.SetInt("SB",1);
						PlayerPrefs.SetInt("SI",1);
			slider.rev=1;
		}
		
   }
	/// <summary>
	/// Cycles 0→1→2→0; any other value is left unchanged.
	/// </summary>
	public void cameraposition(){
		
		if (camechange==0){
			
			camechange=1;
			print(camechange);
			
			
			}
			
		else if(camechange==1){
			
			camechange=2;
			print(camechange);
			
		
		
		}	
		
		else if(camechange==2){
			
			camechange=0;
			print(camechange);
			}
		
	}
	
	public void world11() {
		
		Application.LoadLevel("World1");
		touching1.touching=true;
	}
	
	

	
	/// <summary>
	/// Example: currentLevel "Level1.3" matches at i=0, j=3, giving worldIndex 1 and levelIndex 4,
	/// so key "Level1:4" is set to 1. Because j stops at LockLevel.levels−1, a level numbered
	/// LockLevel.levels never matches.
	/// </summary>
	public void UnlockLevels(){
		
	for(int i=0;i<LockLevel.worlds;i++)
				{
				for(int j=1;j<LockLevel.levels;j++)
			{
				if (currentLevel=="Level"+(i+1)+"."+j)
				{
					worldIndex=(i+1);
					levelIndex=(j+1);
				PlayerPrefs.SetInt("Level"+worldIndex+":"+levelIndex,1);
				print("fenridex");
				}
			}
			}
	
		
	
	}
public void OnGUI(){
		if (hide==false)
		{
			// Inside both distance limits but not yet parked: shows the red prompt only.
			if(ParkingZone.DistanceToTarget <4 && FourthTargetDistance.FourthDistance<5 && ParkingZone.isParked==false ){
	GUI.Label (new Rect(370,200,500,500), "<color=red><size=40>Near To Park </size></color>");
		
		}
		// Fully parked: shows the green label and starts the delayed completion check.
		if ( ParkingZone.DistanceToTarget <4 && FourthTargetDistance.FourthDistance<5 && ParkingZone.isParked==true )
		{
			GUI.Label (new Rect(390,200,500,500), "<color=green><size=70>Park</size></color>");
		StartCoroutine(parked());
		}
		
		// Draws only on the half-seconds when FlashLabel has displayLabel on, and also starts the
		// completion check.
		if(displayLabel==true && ParkingZone.DistanceToTarget <4 && FourthTargetDistance.FourthDistance<5 && ParkingZone.isParked==true){
			GUI.Label(new Rect(370,200,500,500), "<color=green><size=60> </size></color>");
			StartCoroutine(parked());
		}
		
		}
			
		
	}
	
	 public void Main() {
	 	// Starts a FlashLabel loop only when HitFlag is 1, and only when something calls this
	 	// method.
	 	if (HitFlag==1){
	 		StartCoroutine(FlashLabel());
	 	}
   }
	
}
