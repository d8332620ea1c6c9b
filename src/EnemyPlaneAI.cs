using UnityEngine;
 [System.Serializable]
public class EnemyPlaneAI : MonoBehaviour {
	//Destroy itself 8 seconds after creation
	public virtual void Start () {
	// Lifetime cap: the plane is removed 8 seconds after it spawns, even if it never leaves the
	// screen.
	Destroy(this.gameObject , 8);
	Main();
	}
	//bullet prefab
	public GameObject bullet;
	//player transform
	public Transform playerTrans;
	//left gun as a reference for position of the bullet
	public Transform leftGunPosition;
	//right gun as a refernce for positon of the bullet
	public Transform rightGunPosition;
	public int numberOfBullectRounds = 1;
	//velocity variable to be used on 
	//function "Mathf.SmoothDamp"
	float yVelocity;
	public virtual void Update(){
		// Moves ahead at 2.5 units per second along its own facing.
		transform.Translate(Vector3.forward * Time.deltaTime * 2.5f, Space.Self);
		// Unity's null check is also false once the player object has been destroyed, so the plane
		// stops tracking after the player dies.
		if(playerPlaneControl.playerTransform != null)
		{
			playerTrans = playerPlaneControl.playerTransform;
			// Eases toward the player's height with a smooth time of about one second, so the
			// plane doesn't snap.
			Vector3 pos = transform.position;
			pos.y = Mathf.SmoothDamp(transform.position.y ,playerTrans.position.y,ref yVelocity, 1);
			transform.position = pos;
			// Roll follows the player's x. For example, x = 1.5 gives a 30 degree roll.
			float rotate = (playerTrans.position.x) * 20;
			Quaternion rot = transform.rotation;
			Vector3 rotEuler = rot.eulerAngles;
			rotEuler = new Vector3(rotEuler.x , rotEuler.y , rotate);
			rot.eulerAngles =(rotEuler);
			transform.rotation = rot;
			// This subtracts from the current yaw on every frame, so the turn builds up over time.
			// For example, x = 2 turns it 0.3 degrees per frame.
			float rotate2 = transform.rotation.eulerAngles.y-((playerTrans.position.x) * 0.15f);
			Quaternion rot2 = transform.rotation;

			Vector3 rotEuler2 = rot2.eulerAngles;
			rotEuler2 = new Vector3(rotEuler2.x , rotate2 , rotEuler2.z);
			rot2.eulerAngles =(rotEuler2);
			transform.rotation = rot2;
			
		}
		//destroy object when it is out of the screen
			if(transform.position.z < -13)
		Destroy(this.gameObject);
		}
		
		
		
		/// <summary>
		/// Each pass spawns one bullet at each gun and aims both at the player.
		/// </summary>
		public virtual void shoot() {
			for(int i =0;i< numberOfBullectRounds ; i++)
			{
		
			GameObject GL =(GameObject)Instantiate(bullet);
			GL.transform.position = leftGunPosition.position;
			GL.transform.rotation = transform.rotation;
			GameObject GR =(GameObject)Instantiate(bullet);
			GR.transform.position = rightGunPosition.position;
			GR.transform.rotation = transform.rotation;
			GR.transform.LookAt(playerPlaneControl.playerTransform);
			GL.transform.LookAt(playerPlaneControl.playerTransform);
        	}
        }
		//calls function "shoot" by every X seconds
		public virtual void Main(){
			// Once called, this fires right away and then every 0.7 seconds.
			InvokeRepeating("shoot", 0, 0.7f);
        }
	}
