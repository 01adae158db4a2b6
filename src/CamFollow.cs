/*
 * Drives one level's camera and its on-screen menus from Update. Mouse clicks are raycast through
 * NGUICam and acted on by the hit object's name. Public flags such as finished, failed, dead and
 * pause are set here or by Controller, and they choose which panels and joystick objects are
 * shown. Once the tutorial is dismissed, it spawns the player and eases the camera after the
 * object named mixamorig:Hips. After a death the camera stays in place and turns toward the object
 * named felsoresz. Finish and failure panels appear through timed coroutines, and level progress
 * is written to PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CamFollow : MonoBehaviour {
	

	public Transform target;
	
	public Transform player;
	public float tavolsag;
	public float magassag;
	public float tavolsag2;
	public float sebesseg;
	
	/// <summary>
	/// levelNumber feeds the saved progress, the next scene name and the final-level check in
	/// camFinish, which compares it with 20.
	/// </summary>
	public int levelNumber = 0;
	/// <summary>
	/// saved limits the finish branch in Update to one run per level.
	/// </summary>
	public bool saved = false;
	
	public bool finished = false;
	public bool failed = false;
	public Vector3 charSpawnPosition;
	public bool hideButtons;
	
	public Vector3 relativePos;


	public float cameraSmoothing = 5f; 
	public GameObject animatedChar;
	
	public bool dead = false;
	/// <summary>
	/// Controller raises dead for a single frame. deadHere stays set until try again, so the camera
	/// stops following the player and turns toward felsoresz instead.
	/// </summary>
	public bool deadHere;
	public bool newRound;
	
	public Controller controllerScript;
	
	public GameObject originalTarget;
	
	public GameObject explosionObj;
	public GameObject bodyObj;

	public GameObject playerPrefab;
	public bool pause = false;
	public bool ready = false;
	
	public GameObject pauseMenu;
	public GameObject ExitFrame;
	public GameObject OptionsFrame;
	public GameObject ResumeFrame;
	public GameObject ExitLabel; //exit label
	public GameObject OptionsLabel; //options label
	public GameObject ResumeLabel; //resume label
	
	public GameObject paused_label;
	public GameObject finished_menu;
	public GameObject finished_label;
	public GameObject exitB;
	public GameObject nextB;
	
	public GameObject failed_menu;
	public GameObject failed_label;
	public GameObject tryagainB;
	
	public GameObject optionsMenu;
	public GameObject apply_label;
	public GameObject back_label;
	public GameObject options_menu_apply;
	public GameObject options_menu_back;
	public GameObject options_menu_label;
	
	public GameObject TIP_bg;
	public GameObject TIP_button;
	public GameObject TIP_label;
	public GameObject TIP_text;
	
	public GameObject rightJoy;
	public GameObject leftJoy;
	public GameObject pauseJoy;
	
	public Quaternion targetRotation;
	public string menuWindow = "none";
	
	public Transform spawn;
	
	public Camera NGUICam;
	
	public bool tutDone = false;
	
	public AudioClip letsRock;
	
	public GameObject finished_text;
	public GameObject tryagain_text;
	
	public GameObject loading;
	public  GameObject finishedLevelObject;
	
 		 public void Update ()
    	{
    	
    	controllerScript = (Controller)animatedChar.GetComponent(typeof(Controller));
    
    	if (Input.GetMouseButtonDown(0))
    	{
    		 RaycastHit hit;
    		 Ray ray = NGUICam.ScreenPointToRay (Input.mousePosition);
    		 // Clicks are tested against colliders within 100 units of NGUICam. Each name below is
    		 // compared on its own, so the action depends only on the hit object's name.
    		 if(Physics.Raycast (ray, out hit, 100))
    		 {
    		 	if(hit.collider.gameObject.name == "TIP_button")
    		 		tutDone = true;
    		 	
    		 	if(hit.collider.gameObject.name == "RESUME_FRAME")
    		 		pause = false;
    		 	
    		 	if(hit.collider.gameObject.name == "EXIT_FRAME")
    		 		exitF();
    		 	
    		 	if(hit.collider.gameObject.name == "exit")
    		 		exitF();
    		 		
    		  if(hit.collider.gameObject.name == "next")
    		 		nextLevel();
    		 		
    		 	if(hit.collider.gameObject.name == "finishedlevelobj")
    		 		exitF();

    		 // Try again undoes a failure: it removes the broken body copy, hides the failure
    		 // panels, restores the joysticks and spawns a new player at spawn. Clearing deadHere
    		 // resumes following, and clearing hideButtons lets the play branch keep the controls
    		 // shown.
    		 if(hit.collider.gameObject.name == "tryagain") 
    		 {
    		 	Destroy(bodyObj);
					hideButtons = false;
					failed_menu.SetActive(false);
					failed_label.SetActive(false);
					exitB.SetActive(false);
					tryagainB.SetActive(false);
					tryagain_text.SetActive(false);
					rightJoy.SetActive(true);
					leftJoy.SetActive(true);
					pauseJoy.SetActive(true);
					Instantiate(playerPrefab, spawn.position, Quaternion.identity);
					deadHere = false;

			}
    		 		
    		 }
    	}
    	
    	// This runs once, because ready is set at its end; hideButtons blocks it while a failure
    	// panel is pending.
    	if(tutDone && !ready && !hideButtons)
    	{
    		Instantiate(playerPrefab, spawn.position, Quaternion.identity);

    		TIP_bg.SetActive(false);
    		TIP_button.SetActive(false);
    		TIP_label.SetActive(false);
    		TIP_text.SetActive(false);
    		rightJoy.SetActive(true);
    		leftJoy.SetActive(true);
    		pauseJoy.SetActive(true);
    		spawn.audio.PlayOneShot(letsRock);
    		ready = true;
    	}
    	
	
		  		
		if (finished && !saved) 
		{
			// Progress only ever rises. Finishing level 3 with stored progress 3 writes 4, while a
			// stored 5 is left as is.
			if (PlayerPrefs.GetInt("levelProgress") <= levelNumber)
				PlayerPrefs.SetInt("levelProgress", levelNumber+1);
			
			rightJoy.SetActive(false);
			leftJoy.SetActive(false);
			pauseJoy.SetActive(false);
			
			StartCoroutine(camFinish());
			saved = true;
		}
		
			
		// camFailed clears failed before its first wait, so each failure starts one coroutine.
		if (failed) 
		{
			rightJoy.SetActive(false);
			leftJoy.SetActive(false);
			pauseJoy.SetActive(false);
			
			StartCoroutine(camFailed());
		}
	
		if(pause)
		{
			rightJoy.SetActive(false);
			leftJoy.SetActive(false);
			pauseJoy.SetActive(false);
	
			if(menuWindow == "none")
			{
				ExitFrame.SetActive(true);
				ResumeFrame.SetActive(true);
				ExitLabel.SetActive(true);
				ResumeLabel.SetActive(true);
				pauseMenu.SetActive(true);
				paused_label.SetActive(true);
			}
				
			// A time scale of 0 also holds the WaitForSeconds calls in these coroutines, so
			// pending panels wait until the game resumes.
			Time.timeScale=0;
		}
		
		else if(!pause && !finished && ready && !hideButtons)
		{
	
			// Outside pause, finish and failure, this branch reapplies the playing layout every
			// frame: it hides the pause panel, shows the joysticks and restores normal time.
			menuWindow = "none";
			ExitFrame.SetActive(false);
			ResumeFrame.SetActive(false);
			ExitLabel.SetActive(false);
			ResumeLabel.SetActive(false);
			pauseMenu.SetActive(false);
			paused_label.SetActive(false);
			
			rightJoy.SetActive(true);
			leftJoy.SetActive(true);
			pauseJoy.SetActive(true);
			
			Time.timeScale=1;
		}
		
		
		if (dead)
		{
			deadHere = true;
			// Dead2 clears dead synchronously, so each death starts only one Dead coroutine.
			StartCoroutine(Dead());
		}
		
		if (!deadHere && !finished && tutDone) 
		{
			target = GameObject.Find("mixamorig:Hips").transform;
			// Rotation is fixed at (8, 270, 0); only the position follows the target.
			transform.eulerAngles = new Vector3(8, 270, 0);
			
		  	// Each axis closes the fraction deltaTime*sebesseg of the gap to the target, offset by
		  	// tavolsag on z, magassag on y and tavolsag2 on x. With sebesseg 5 at 0.02 s per
		  	// frame, the camera covers 10 percent of the remaining gap each frame.
		  	float moveZ = Mathf.Lerp(transform.position.z, target.position.z-tavolsag, Time.deltaTime * sebesseg);
		  	float moveY = Mathf.Lerp(transform.position.y, target.position.y-magassag, Time.deltaTime*sebesseg);
		  	float moveX = Mathf.Lerp(transform.position.x, target.transform.position.x-tavolsag2, Time.deltaTime*sebesseg);
		  	
		   transform.position = new Vector3(moveX, moveY, moveZ);
		} 
		
		else if(deadHere) {
			// After a death the camera keeps its position and turns toward felsoresz, at a rate
			// set by cameraSmoothing.
			target = GameObject.Find("felsoresz").transform;
			relativePos = target.position - transform.position;
			targetRotation = Quaternion.LookRotation(relativePos);	
				
			transform.rotation = Quaternion.Lerp(transform.rotation, targetRotation, Time.deltaTime * cameraSmoothing);
		}
	}
	
	
	public IEnumerator Dead() 
	{
		Dead2 ();
		// After 3 seconds of game time, the explosion that Controller assigned is removed.
		yield return new WaitForSeconds(3f);
		
		Destroy(explosionObj);
		
	}
	
	public void Dead2() 
	{
		dead = false;
	}
	
	public void exit() 
	{
		// This only logs. Controller calls it for EXIT_FRAME touches, while mouse clicks on
		// EXIT_FRAME go to exitF.
		Debug.Log("loadexitlevel");
	}

	
 		 public IEnumerator camFinish()
 		 {
 		 // Level 20 shows finishedLevelObject instead of the finish panel with its next button.
 		 if(levelNumber != 20)
 		 {
    	 	yield return new WaitForSeconds(1.3f);
				finished_menu.SetActive(true);
				finished_label.SetActive(true);
				finished_text.SetActive(true);
				exitB.SetActive(true);
				nextB.SetActive(true);
		 }
		 else if(levelNumber == 20)
		 { 
		 		StartCoroutine(finishedTotally());
		 }
     }
     
     public IEnumerator camFailed()
 		 {
 		 // hideButtons stops Update's play branch from re-enabling the joysticks while the failure
 		 // panel is due.
 		 hideButtons = true;
 		 failed = false;
    	 yield return new WaitForSeconds(2f);
			failed_menu.SetActive(true);
			failed_label.SetActive(true);
			exitB.SetActive(true);
			tryagainB.SetActive(true);
			tryagain_text.SetActive(true);
     }
     
   	public void exitF()
     {
     	loading.SetActive(true);
     	Application.LoadLevel("menu");
     }
     
     public void nextLevel()
     {
     	loading.SetActive(true);
     	// Scene names follow the level number, so levelNumber 4 loads level5.
     	Application.LoadLevel("level"+(levelNumber+1));
     }
     
     public IEnumerator finishedTotally()
     {
 	   yield return new WaitForSeconds(1.3f);
			finishedLevelObject.SetActive(true);
     }
}
