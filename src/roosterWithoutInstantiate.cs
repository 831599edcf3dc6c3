/*
 * Moves the player between three lanes at x = -3, 0 and 3, at height 50 on the ground or 60 while
 * flying. Swipes read in FixedUpdate and arrow keys read in Update both only set targetPosition
 * and playerPosInt, and FixedUpdate eases the transform toward that target. Triggers handle coins,
 * flight and the magnet and shield power-ups, whose timers count down in Update. Hitting a hurdle
 * without a shield sets the gameOver flag, which is kept on RoosterController and shared with the
 * spawners.
 */
using UnityEngine;
using UnityEngine.UI;

public class roosterWithoutInstantiate : MonoBehaviour {

	/// <summary>
	/// SmoothDamp's approximate time in seconds to reach the target; a larger value gives a slower
	/// glide between lanes.
	/// </summary>
	public float smoothTime = 2f;

	/// <summary>
	/// Passed by ref to SmoothDamp, which updates it each step. It must persist between calls or
	/// the easing would restart every step.
	/// </summary>
	private Vector3 velocity = Vector3.zero;
	public GameObject[] firtPlatform;
	public GameObject coinParticles;
	public Text coinsTxt;
	public AudioClip coinClip;

	private int coins;
	 

	/// <summary>
	/// Fly clones upCoinsMS when playerPosInt is 0, upCoinsRS when it is 1, and upCoinsLS
	/// otherwise, each at the template's own position.
	/// </summary>
	public GameObject upCoinsRS,upCoinsMS,upCoinsLS;


	private Animator anim;
	private AudioSource aud;
	private Vector3 targetPosition;
	/// <summary>
	/// Lane index: -1, 0 or 1. Every input path changes it by one step and never moves it past
	/// either edge.
	/// </summary>
	private int playerPosInt;

	public GameObject magnetIndicator,magnetCanvas;
	public Image magnetBar;
	/// <summary>
	/// Seconds of magnet left. Zero means the magnet is off.
	/// </summary>
	private float magnetTime;
	public float magnetDuration = 8;

	public GameObject shieldIndicator,shieldCanvas;
	public Image shieldBar;
	/// <summary>
	/// While true, OnCollisionEnter ignores hurdles.
	/// </summary>
	private bool shieldBool;
	private float shieldTime;
	public float shieldDuration = 8;

	public GameObject flyingPowerUpAnim;

	private Vector2 fp;   //First touch position
	private Vector2 lp;   // Last touch position

	/// <summary>
	/// Forwards to RoosterController's static, so this class and both spawners read and flip the
	/// same value.
	/// </summary>
	public static int platformSelect { get => RoosterController.platformSelect; set => RoosterController.platformSelect = value; }



	public static float platformBackSpeed { get => RoosterController.platformBackSpeed; set => RoosterController.platformBackSpeed = value; }
	public static bool gameOver { get => RoosterController.gameOver; set => RoosterController.gameOver = value; }
	/// <summary>
	/// Chooses the target height: 60 when true, 50 when false.
	/// </summary>
	private bool flying;
	/// <summary>
	/// Set by one swipe and cleared when the touch ends or the next one begins (FixedUpdate may miss
	/// a touch's last phase), so one finger drag moves at most one lane.
	/// </summary>
	private bool oneMOve;





	/// <summary>
	/// Flips the shared platformSelect and shows the matching first platform. A 0 becomes 1 and
	/// shows firtPlatform[0]; anything else becomes 0 and shows firtPlatform[1].
	/// </summary>
	void Start () {
		if (platformSelect == 0) {
			platformSelect = 1;
			firtPlatform [0].SetActive (true);
		} else {
			platformSelect = 0;
			firtPlatform [1].SetActive (true);
		}
		platformBackSpeed = 8f;
		gameOver = false;
		magnetTime = 0;
		shieldTime= 0;
		shieldBool = false;
		flying = false;
		aud = GetComponent<AudioSource>();
		coins = 0;
		playerPosInt = 0;
		anim = GetComponent<Animator>();
		// Starts in the centre lane on the ground, matching playerPosInt = 0.
		targetPosition = new Vector3 (0,50,-500);
		oneMOve = false;


	}


	void FixedUpdate(){

		if (!gameOver) {

			foreach (Touch touch in Input.touches)
			{

				if (touch.phase == TouchPhase.Began)
				{
					 fp = touch.position;
					 lp = touch.position;
					 oneMOve = false;
				}
				if (touch.phase == TouchPhase.Moved && !oneMOve)
				{
					lp = touch.position;

					//Swipe to the left
					if (fp.x - lp.x > 30 )
					{
						oneMOve = true;
						if ( playerPosInt == 1 ){
							if(!flying){
								targetPosition = new Vector3(0,50,-500);
							}
							else{
								targetPosition = new Vector3(0,60,-500);
							}
							playerPosInt = 0;
						}else if (  playerPosInt == 0 ){
							if(!flying){
								targetPosition = new Vector3(-3,50,-500);
							}
							else{
								targetPosition = new Vector3(-3,60,-500);
							}
							playerPosInt = -1;
						}else{
							// Already in the left lane: this return leaves FixedUpdate at once, so
							// the SmoothDamp step below and any remaining touches are skipped for
							// this physics step.
							return;
						}



					}
					//Swipe to the right
					else if (fp.x - lp.x < -30 )
					{
						oneMOve = true;
						if ( playerPosInt == -1 ){
							if(!flying){
								targetPosition = new Vector3(0,50,-500);

							}
							else{
								targetPosition = new Vector3(0,60,-500);

							}
							playerPosInt = 0;
						}else if (  playerPosInt == 0 ){
							if(!flying){
								targetPosition = new Vector3(3,50,-500);
							}
							else{
								targetPosition = new Vector3(3,60,-500);
							}
							playerPosInt = 1;
						}else{
							return;
						}

					}
					//Swipe up
					else if (fp.y - lp.y < -30 && !flying)
					{	oneMOve = true;
						anim.Play("jump");

					}
				    //Swipe Down
					else if (fp.y - lp.y > 30)
					{

					}

				}
				if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
				{
					oneMOve = false;
					
				}
			}		
		}

		// Runs on every physics step, even after game over, so the player keeps easing toward the
		// last target.
		transform.position = Vector3.SmoothDamp(transform.position,targetPosition,ref velocity,smoothTime);
	}
	
	// Update is called once per frame
	void Update () {
	
		// Keyboard input mirrors the swipe lanes. At an edge lane the key simply does nothing.
		if(!gameOver && Input.GetKeyDown(KeyCode.LeftArrow)){
			if ( playerPosInt == 1 ){
				if(!flying){
					targetPosition = new Vector3(0,50,-500);
				}
				else{
					targetPosition = new Vector3(0,60,-500);
				}
				playerPosInt = 0;
			}else if (  playerPosInt == 0 ){
				if(!flying){
					targetPosition = new Vector3(-3,50,-500);
				}
				else{
					targetPosition = new Vector3(-3,60,-500);
				}
				playerPosInt = -1;
			}
		
		}
		if(!gameOver && Input.GetKeyDown(KeyCode.RightArrow)){
			if ( playerPosInt == -1 ){
				if(!flying){
					targetPosition = new Vector3(0,50,-500);

				}
				else{
					targetPosition = new Vector3(0,60,-500);

				}
				playerPosInt = 0;
			}else if (  playerPosInt == 0 ){
				if(!flying){
					targetPosition = new Vector3(3,50,-500);
				}
				else{
					targetPosition = new Vector3(3,60,-500);
				}
				playerPosInt = 1;
			}
		
		}
		
		if(!gameOver && Input.GetKeyDown(KeyCode.UpArrow) && !flying){
			anim.Play("jump");
	
		}


		if (!gameOver && Input.GetKeyDown (KeyCode.F)) {

			Fly ();
		}

		if (!gameOver && Input.GetKeyDown (KeyCode.L)) {

			Land ();
		}


		// Example: with magnetDuration 8, two seconds after pickup magnetTime is 6, so the bar
		// fill is 6 / 8 = 0.75. The else branch runs every frame while the magnet is off, which
		// keeps the UI hidden and the magnet flag false.
		if (magnetTime > 0) {
			magnetTime -= Time.deltaTime;
			magnetBar.fillAmount = magnetTime/magnetDuration;
		} else {
			magnetCanvas.SetActive (false);
			magnetTime = 0;
			magnetIndicator.SetActive (false);
			coinMagnetEffect .magnetActive = false;
		}

		if (shieldTime > 0) {
			shieldTime -= Time.deltaTime;
			shieldBar.fillAmount = shieldTime/shieldDuration;
		} else {
			shieldCanvas.SetActive (false);
			shieldTime = 0;
			shieldIndicator.SetActive (false);
			shieldBool = false;
		}

	}
 
	/// <summary>
	/// Clones a coin set for the current lane on every call, even when already flying. Only the
	/// height change is guarded by flying.
	/// </summary>
	void Fly (){
		flyingPowerUpAnim.SetActive (true);
		anim.SetBool ("fly", true);
		anim.Play ("startFly");

		if(playerPosInt == 0){
			Instantiate (upCoinsMS,upCoinsMS.transform.position,upCoinsMS.transform.rotation);
		}else if(playerPosInt == 1){
			Instantiate (upCoinsRS,upCoinsRS.transform.position,upCoinsRS.transform.rotation);
		} else{
			Instantiate (upCoinsLS,upCoinsLS.transform.position,upCoinsLS.transform.rotation);

		}

		if (!flying) {
			// Keeps the current lane's x so flying does not change lanes.
			targetPosition = new Vector3 (targetPosition.x,60,-500);
			flying = true;
		}
			
	}
	void Land (){
		flyingPowerUpAnim.SetActive (false);
		anim.SetBool ("fly", false);
		if (flying) {
			targetPosition = new Vector3 (targetPosition.x,50,-500);
			flying = false;
		}
	}

	/// <summary>
	/// Only objects tagged "hurdle" end the run, and only while no shield is active.
	/// </summary>
	void OnCollisionEnter(Collision col){
		if (col.transform.tag == "hurdle" && !shieldBool) {
			gameOver = true;
			anim.Play ("death");
			print("Boom, Game OVer!!!");
		}

	}
	/// <summary>
	/// Each tag is checked separately, so one collider is tested against every case.
	/// </summary>
	void OnTriggerEnter(Collider col){

			if( col.transform.tag == "coin"){
			Instantiate (coinParticles,col.transform.position,col.transform.rotation);
			aud.PlayOneShot (coinClip);
			coins ++;
			coinsTxt.text = ""+coins;
			// The coin is deactivated rather than destroyed, so its object stays in the scene.
			col.transform.gameObject.SetActive (false);
			}
			
			if( col.transform.tag == "flycoin"){
			Fly ();
			}
			if( col.transform.tag == "landTrig"){
			playerBlink.invulnerable = true;
			// The child collider stays off for 2 seconds after landing and EndInvulnerability turns it
			// back on.
			GetComponentInChildren<BoxCollider>().enabled = false;
			Invoke ("EndInvulnerability",2);
			Land ();
			}
			if( col.transform.tag == "magnetCoin"){

			coinMagnetEffect.magnetActive = true;
			magnetIndicator.SetActive (true);
			// A second pickup resets the timer to the full duration; time does not stack.
			magnetTime = magnetDuration;
			magnetCanvas.SetActive (true);
			}
		if( col.transform.tag == "shieldCoin"){

			shieldBool = true;
			shieldIndicator.SetActive (true);
			shieldTime = shieldDuration;
			shieldCanvas.SetActive (true);
		}

	}
	/// <summary>
	/// Called by name through Invoke, so renaming this method breaks the call in OnTriggerEnter.
	/// </summary>
	void EndInvulnerability(){
		GetComponentInChildren<BoxCollider>().enabled = true;
		playerBlink.invulnerable = false;
	}

}
