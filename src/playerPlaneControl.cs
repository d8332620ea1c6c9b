/*
 * Moves the player plane each frame from keyboard, joystick or mouse input within clamped x and y
 * ranges, tilts it, counter-rolls the main camera, and then runs shoot. Start finds two on-screen
 * GUI buttons and sizes them, and shoot hit-tests touches against those buttons. Bullets fire in
 * pairs from two gun transforms on a frame counter. Seekers use the static seekerTime countdown,
 * which is shared by every instance, and Update keeps the static playerTransform set to this
 * plane.
 */
using UnityEngine;

[System.Serializable]
public class playerPlaneControl : MonoBehaviour 
{
	public float movement = 0;
	public float movementUp = 0;
	public float movementSpeed = 0.01f;
	public GameObject bullet;
	public GameObject seeker;
	

	
	public int bulletWaitTime = 10;
	int bulletTime;
	public int seekerWaitTime = 50;
	
	[System.NonSerialized]
	public static int seekerTime;

	public bool isMouse = false;
	public bool isMobile = false;

	public AudioSource shootaudio;
	
	public Transform leftGunPos;
	public Transform rightGunPos;
	
	public Transform thisTransform;
	[System.NonSerialized]
	public static Transform playerTransform;

	public GUITexture missile;
	public GUITexture machine;

	float smoothVelocity;
	
	// Use this for initialization
	public virtual void Start () 
	{
		thisTransform = transform;
		// Resets the shared seeker countdown so the first missile can launch at once.
		seekerTime = 0;
		
		// set the orientation of the screen..
		Screen.orientation = ScreenOrientation.LandscapeLeft;
	
		// set the texture of gui..
		if(missile == null)
		missile = GameObject.Find("GuiObjects/missileGUi").GetComponent<GUITexture>();
		
		if(machine == null)
		machine = GameObject.Find("GuiObjects/MACHINEgUN").GetComponent<GUITexture>();

		// Button insets come from screen width with integer division. On a 1280-pixel screen the
		// missile button sits 320 pixels left, the machine-gun button 160 pixels left, and each is
		// 128 pixels square.
		Rect inset = missile.pixelInset;
		inset.x = -Screen.width/4;
		missile.pixelInset = inset;
		inset = machine.pixelInset;
		inset.x = -Screen.width/8;
		inset.width = Screen.width/10;
		inset.height = Screen.width/10;
		machine.pixelInset = inset;

		inset = missile.pixelInset;
		inset.height = Screen.width/10;
		inset.width = Screen.width/10;
		missile.pixelInset = inset;
	}
	
	// Update is called once per frame
	public virtual void Update () 
	{
		playerTransform = this.transform; // update player transform
		
		/// check for key input /// 
		if(Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.A) || Joystick.position.x < -0.1f)
		movement -= movementSpeed * Time.deltaTime;

		if(Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.D) || Joystick.position.x > 0.1f)
		movement += movementSpeed * Time.deltaTime;
		
		if(Input.GetKey(KeyCode.UpArrow) || Joystick.position.y > 0.1f)
		movementUp += movementSpeed * Time.deltaTime;

		if(Input.GetKey(KeyCode.DownArrow) || Joystick.position.y < -0.1f)
		movementUp -= movementSpeed * Time.deltaTime;

		/// check for mouse input /// 
		if(isMouse == true)
		movement = ((Input.mousePosition.x/Screen.width) - 0.5f);
		

		// This runs after the mouse read, so isMobile only turns off mouse steering from the next
		// frame.
		if(isMobile == true)
		isMouse = false;
		
		// clamp the value.. 
		movement = Mathf.Clamp(movement,-0.4f,0.4f);
		movementUp = Mathf.Clamp(movementUp,1.462245f,1.61f);

	
		// update the position of the plane
		Vector3 planePosition = thisTransform.position;
		planePosition.x = movement;
		planePosition.y = movementUp;
		thisTransform.position = planePosition;

		// rotate the plane on z axis based on input
		float tilt = Mathf.SmoothDampAngle(transform.rotation.z, movement + Random.Range(-0.015f, 0.015f), ref smoothVelocity, 0.2f);
		Quaternion planeRotation = transform.rotation;
		planeRotation.z = tilt;
		transform.rotation = planeRotation;
		
		// rotate camera based on movement
		Quaternion cameraRotation = Camera.main.transform.rotation;
		// The camera rolls opposite to the plane at one fifth of its value.
		cameraRotation.z = transform.rotation.z * -0.2f;
		Camera.main.transform.rotation = cameraRotation;
		
		shoot();
	}
	
	public virtual void shoot()
	{
#region  gui input
		bool ifhitMissile = false;
		bool ifhitMachine = false;
		
		// Each touch overwrites both flags, so only the last touch in the list decides which
		// button counts as pressed.
		foreach (Touch touch in Input.touches) 
		if (missile.HitTest(touch.position) == true) 
		{
			ifhitMachine = false;
			ifhitMissile = true;
		}
		else if (machine.HitTest(touch.position) == true)
		{
			ifhitMissile = false;
			ifhitMachine = true;
		}
		else
		{
			ifhitMissile = false;
			ifhitMachine = false;
		}


#endregion

		if(Input.GetKey(KeyCode.Space) || ifhitMachine == true) // if shoot button is pressed
		{
			if (!shootaudio.isPlaying)
			shootaudio.Play();

			// With the default wait of 10, holding fire spawns the first pair after 10 frames and
			// then one pair every 11 frames, because the counter resets to 0.
			if(bulletTime >= bulletWaitTime)
			{
			 	GameObject bullet1 = (GameObject) Instantiate(bullet);
			 	bullet1.transform.position = leftGunPos.position;
			 	
			 	GameObject bullet2 = (GameObject) Instantiate(bullet);
			 	bullet2.transform.position = rightGunPos.position;
				
				bulletTime = 0;
			}
			
			else
			bulletTime +=1;
		}
		else
		{
			shootaudio.Pause();
		}
		
		if(Input.GetKey(KeyCode.W) || ifhitMissile == true) // seeker
		{
			if(seekerTime <= 0) // if wait time is over
			{
				GameObject newSeeker = (GameObject) Instantiate(this.seeker);
				newSeeker.transform.position = transform.position + new Vector3(0, -0.02f, 0.1f); // get position of plane;
				seekerTime = seekerWaitTime;
			}
		}
		
		else
		{
			// The countdown only runs while the missile input is released. Holding it launches one
			// seeker, and the next one needs seekerWaitTime released frames.
			seekerTime -=1;
		}
	}
}
