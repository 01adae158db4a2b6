/*
 * Runs the player body. FixedUpdate applies force and torque for the current direction, and Update
 * sets that direction from touches on named buttons or from keys. Each collision launches a jump,
 * followed by a short cooldown. Trigger contacts end the run: an object named Finish leads to
 * finishLevel, and anything else leads to Dead. Both report to the CamFollow on Main Camera by
 * setting its public flags and fields, using objects that Start looks up by name.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Controller : MonoBehaviour {

	/// <summary>
	/// inair records that Jump was started, so Update can switch to Fall once Jump ends.
	/// </summary>
	public bool inair = true;
	public AudioClip hit;
	public GameObject beta_darabok;
	
	public GameObject cameraObject;
	public CamFollow cameraScript;
	
	public GameObject fejresz;
	public GameObject alsoresz;
	public GameObject felsoresz;
	public GameObject kar;
	
	public AudioClip finishSound;
	
	public GameObject fail;
	public GameObject finish;
	
	public GameObject explosion;
	
	public bool finishedlevel = false;
	
	public GameObject betadarabokprefab;
	
	public GameObject explosione;
	
	public GameObject parentObj;
	
	public bool dead;
	
	public GameObject spawn;
	
	public GameObject finish_pivot;
	
	public string direction;
	/// <summary>
	/// readyToJump limits jumps; jumpActivator sets it again 0.1 seconds after each jump.
	/// </summary>
	public bool readyToJump = true;
	
	public GameObject teleportPrefab;

	public Camera nguiCam;

	public GameObject colorObject;
	public Color color;

	public GameObject headObject;

// Use this for initialization
 		 public void Start() 
    	{
	 		colorObject = GameObject.Find("head");
			// The head colour is read from a PlayerPrefsX entry.
			color = PlayerPrefsX.GetColor("player_color");
			colorObject.renderer.material.color = color;
		
			nguiCam = GameObject.Find("NGUICam").camera;
    	   spawn = GameObject.Find("Spawn");
		   finish_pivot = GameObject.Find("finish_pivot");
		   
		   cameraObject = GameObject.Find("Main Camera");
		   cameraScript = (CamFollow)cameraObject.GetComponent(typeof(CamFollow));
		   
    	  animation["Jump"].speed = 3;
    }

 		 public void OnTriggerEnter (Collider other) 
 		 {
 		 	// Any trigger not named Finish kills the body, at most once, since dead is then set.
 		 	// The Finish check below also requires dead to be false, so a death blocks finishing.
 		 	if (other.gameObject.name != "Finish" ) {		
				if(!dead) 
				{
					
					Dead();
					dead = true;
				}
				
				
				
			}
		
 		 	if(other.gameObject.name == "Finish" && !finishedlevel && !dead){
 		 		
 		 		finishLevel();
				finishedlevel = true;

 		 	}
 		 }
 		 
 		 public void OnCollisionEnter (Collision collision) 
 		 {
 		 if(readyToJump)
 		 {
 		 	// Collisions between headObject and the surface just hit are switched off before the
 		 	// bounce.
 		 	Physics.IgnoreCollision(headObject.collider, collision.collider);	
         	animation.Play("Jump");
         	// This is an impulse of 14 along the body's own up axis.
         	rigidbody.AddRelativeForce (0, 14, 0, ForceMode.Impulse);
         	audio.PlayOneShot(hit);
         	inair = true;
         	StartCoroutine(jumpActivator());
         	readyToJump = false;
 		 }
         
         }
 		
 		  public void FixedUpdate () 
 		  {	

 		  	// With no input, angular velocity on x and z moves 6 percent toward zero each physics
 		  	// step, while spin around y is kept.
 		  	if(direction == "none")
			rigidbody.angularVelocity = Vector3.Lerp(rigidbody.angularVelocity, (new Vector3(0, rigidbody.angularVelocity.y, 0)), 0.06f);


			if (direction == "right")
			{				
				// Right pushes along +z with force 2 and rolls around local x with torque 20; left
				// mirrors both.
				rigidbody.AddForce(new Vector3(0, 0, 2));
				rigidbody.AddRelativeTorque(20, 0, 0);
				}
			
        else if(direction == "left")
        {	


		rigidbody.AddForce(new Vector3(0, 0, -2));	
        		
				rigidbody.AddRelativeTorque(-20, 0, 0);	
        	}

 		  }

 		  public void Update () 
		   {	
		   		
			// Each touch is raycast from nguiCam and mapped by the hit object's name. Lifting or
			// cancelling any touch resets direction to none.
			foreach (Touch touch in Input.touches) 
			{
    			Ray ray = nguiCam.ScreenPointToRay(touch.position);
    			RaycastHit touchHit;
    			if (Physics.Raycast(ray, out touchHit)) {
    				if(touchHit.collider.gameObject.name == "right")
        				direction = "right";
        			else if(touchHit.collider.gameObject.name == "left")
        			{
        				direction = "left";
        			}
        			else if(touchHit.collider.gameObject.name == "pause")
        			{
        				cameraScript.pause = true;
        			}
        			else if(touchHit.collider.gameObject.name == "RESUME_FRAME")
        			{
        				cameraScript.pause = false;
      					
        			}
        			else if(touchHit.collider.gameObject.name == "EXIT_FRAME")
        			{
        				cameraScript.exit();
        			}
        		}
        	
        	if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
        		direction = "none";
        				
        	}
        	
    		// Keys are read after touches and override them. With no keys held and no touches,
    		// direction becomes none, so a held touch keeps its button's direction.
    		if (Input.GetKey ("right") || Input.GetKey ("d"))
        		direction = "right";
        	
        	else if (Input.GetKey ("left") || Input.GetKey ("a"))
        		direction = "left";
        		
        	else if(Input.GetKey ("escape"))
        		cameraScript.pause = true;
        	
        	else if (Input.touchCount == 0)
        		direction = "none";
        		
        	// Once Jump stops playing, Fall plays and inair is cleared, so this happens once per
        	// jump.
        	if(!animation.IsPlaying("Jump") && inair)
       		{
           		animation.Play("Fall");
           		inair = false;
        	}
	
	}
	
	public void Dead()  
	{
		beta_darabok = (GameObject)Instantiate(betadarabokprefab);
		
	    
	    explosione = (GameObject)Instantiate(explosion, transform.position, transform.rotation);
	    cameraScript.explosionObj = explosione;
	    
	    cameraScript.bodyObj = beta_darabok;
	    beta_darabok.transform.position = gameObject.transform.position;
	    beta_darabok.transform.rotation = gameObject.transform.rotation;
	    // The piece copy is made active before the GameObject.Find lookups below, which return
	    // only active objects.
	    beta_darabok.SetActive(true);
	    // dead makes CamFollow stop following and start its explosion timer; failed schedules the
	    // failure panel.
	    cameraScript.dead = true;
	
	    cameraScript.failed = true;
	    
	    fejresz = GameObject.Find("FEJ");
	    felsoresz = GameObject.Find("felsoresz");
	    alsoresz = GameObject.Find("ALSORESZ");
	    kar = GameObject.Find("KAR");
	    
	    // CamFollow replaces this target with felsoresz for as long as its deadHere flag stays
	    // set.
	    cameraScript.target = fejresz.transform;
	 
	    // The parts found by name take on the body's current velocity, so they carry on its
	    // motion.
	    fejresz.rigidbody.velocity = gameObject.rigidbody.velocity;
	    felsoresz.rigidbody.velocity = gameObject.rigidbody.velocity;
	    alsoresz.rigidbody.velocity = gameObject.rigidbody.velocity;
	    kar.rigidbody.velocity = gameObject.rigidbody.velocity;
	    
	    Destroy (parentObj);
	}
	
	public void finishLevel() 
	{
		cameraScript.finished = true;
		spawn.audio.PlayOneShot(finishSound);
		
		// As a kinematic body it stops responding to forces before parentObj is destroyed.
		rigidbody.isKinematic = true;
		
		Instantiate(teleportPrefab, finish_pivot.transform.position, Quaternion.identity);
		
		Destroy (parentObj);
	}
	
	 public IEnumerator jumpActivator() 
	{
	     yield return new WaitForSeconds(0.1f);
		readyToJump = true;
	}
}
