/*
 * Controls the player during a run. Swipes and arrow keys move it between three lanes or make it
 * jump, and each frame it eases toward a target position. It also handles flying, landing, coin
 * pickups and timed magnet and shield power-ups. Shared state lives in statics: gameOver is read
 * by Score and coinMagnetEffect, platformSelect is flipped here and by Spawner, and Score raises
 * platformBackSpeed on each level. Start resets those statics because they keep their values when
 * the scene reloads.
 */
using UnityEngine;
using UnityEngine.UI;
public class RoosterController : MonoBehaviour {

    /// <summary>
    /// Start activates index 0 or 1 depending on platformSelect, so the array needs at least two
    /// entries.
    /// </summary>
    public GameObject[] firtPlatform;
    public GameObject coinParticles;
    public Text coinsTxt;
    public AudioClip coinClip;
    /// <summary>
    /// coins counts this run only and is shown on coinsTxt. TotalCoins is the saved total, loaded
    /// in Start and written back on every coin.
    /// </summary>
    int coins;
    int TotalCoins;
    public GameObject upCoinsRS;
	public GameObject upCoinsMS;
	public GameObject upCoinsLS;
	
    Animator anim;
    AudioSource aud;
    /// <summary>
    /// Lane target: x is -3, 0 or 3 for lanes -1, 0 and 1; y is 50 on the ground and 60 while
    /// flying; z stays at -500.
    /// </summary>
    Vector3 targetPosition;
    /// <summary>
    /// Current lane: -1 left, 0 middle, 1 right. Each move steps one lane, and a move past an edge
    /// lane does nothing.
    /// </summary>
    private int playerPosInt;
    /// <summary>
    /// SmoothDamp time in seconds. Larger values make lane changes and height changes slower.
    /// </summary>
    public float smoothTime = 2f;
    Vector3 velocity = Vector3.zero;

    public GameObject magnetIndicator;
    public GameObject magnetCanvas;
    public Image magnetBar;
    float magnetTime;
    public float magnetDuration = 8f;

    public GameObject shieldIndicator;
    public GameObject shieldCanvas;
    public Image shieldBar;
    float shieldTime;
    bool shieldBool;
    public float shieldDuration = 8f;

    public GameObject flyingPowerUpAnim;

    /// <summary>
    /// fp is where the current touch began and lp is its latest position. Their difference decides
    /// the kind of swipe.
    /// </summary>
    Vector2 fp;
    Vector2 lp;

    bool flying;
    /// <summary>
    /// Static so that other scripts can read it. Start resets it to false for each new run.
    /// </summary>
    public static bool gameOver = false;

    /// <summary>
    /// Alternates between 0 and 1. Start and Spawner each flip it when they place a platform, so
    /// the two variants take turns.
    /// </summary>
    public static int platformSelect;

    public static float platformBackSpeed;

    /// <summary>
    /// Set once a swipe acts, so one touch makes only one move. It is cleared when the touch ends
    /// or is canceled.
    /// </summary>
    bool oneMOve;

    void Start()
    {
        AdsManager.HideBanner();
        TotalCoins=PlayerPrefs.GetInt("TotalCoins",0);
        // Example: on the first run platformSelect is 0, so firtPlatform[0] is shown and
        // platformSelect becomes 1; the Spawner's next piece then uses index 1.
        if(platformSelect==0)
        {
            platformSelect=1;
            firtPlatform[0].SetActive(true);
        }
        else
        {
            platformSelect=0;
            firtPlatform[1].SetActive(true);
        }
        // Starting scroll speed. Score.LevelUp adds speedInc to it on each level.
        platformBackSpeed = 8f;
        gameOver = false;

        magnetTime=0;
        shieldTime=0;

        shieldBool=false;

        flying=false;
        aud=GetComponent<AudioSource>();
        coins=0;
        playerPosInt = 0;
        anim = GetComponent<Animator>();
        // Start in the middle lane on the ground.
        targetPosition = new Vector3(0, 50, -500);
        oneMOve = false;
    }

    void FixedUpdate()
    {
    }
    void Jump()
    {

    }

    /// <summary>
    /// Invoked 0.66 s after a jump request made while the jump animation is already playing. It
    /// sets run back to true.
    /// </summary>
    void RunAfterJump()
    {
        anim.SetBool("run",true);
    }


    void Update()
    {
        if (!gameOver)
        {
            // A swipe needs more than 80 pixels of travel, and a sideways swipe must also travel
            // further in x than in y. Example: a touch from (500,300) to (400,320) gives 100 > 80
            // and 100 > 20, so it counts as a left swipe.
            foreach (Touch touch in Input.touches)
            {
                if (touch.phase == TouchPhase.Began)
                {
                    fp = touch.position;
                    lp = touch.position;
                }
                if (touch.phase == TouchPhase.Moved && !oneMOve)
                {
                    lp = touch.position;
                    // A positive fp.x - lp.x means the finger moved left.
                    if ((fp.x - lp.x) >80 && Mathf.Abs(fp.x - lp.x) > Mathf.Abs(fp.y - lp.y))
                    {

                        oneMOve = true;
                        // From lane -1 neither branch matches, so a left swipe there changes
                        // nothing, though it still uses up the touch.
                        if (playerPosInt == 1)
                        {
                            if (!flying)
                            {
                                targetPosition = new Vector3(0, 50, -500);
                            }
                            else
                            {
                                targetPosition = new Vector3(0, 60, -500);
                            }
                            playerPosInt = 0;
                        }
                        else if (playerPosInt == 0)
                        {
                            if (!flying)
                            {
                                targetPosition = new Vector3(-3, 50, -500);
                            }
                            else
                            {
                                targetPosition = new Vector3(-3, 60, -500);
                            }
                            playerPosInt = -1;
                        }


                    }
                    else if ((fp.x - lp.x) < -80 && Mathf.Abs(fp.x - lp.x) > Mathf.Abs(fp.y - lp.y))
                    {
                        oneMOve = true;
                        if (playerPosInt == -1)
                        {
                            if (!flying)
                            {
                                targetPosition = new Vector3(0, 50, -500);
                            }
                            else
                            {
                                targetPosition = new Vector3(0, 60, -500);
                            }
                            playerPosInt = 0;
                        }
                        else if (playerPosInt == 0)
                        {
                            if (!flying)
                            {
                                targetPosition = new Vector3(3, 50, -500);
                            }
                            else
                            {
                                targetPosition = new Vector3(3, 60, -500);
                            }
                            playerPosInt = 1;
                        }

                    }
                    else if ((fp.y - lp.y) <-80 && !flying)
                    {
                        // Reached when the finger moved up more than 80 pixels and no sideways
                        // test matched first. Flying blocks this branch.
                        oneMOve = true;


                        // If the jump state is already playing, run is set false and RunAfterJump
                        // is rescheduled 0.66 s out, so repeated jumps push back the return to
                        // running. Otherwise the jump animation starts.
                        if (anim.GetCurrentAnimatorStateInfo(0).IsName("jump"))
                        {
                            anim.SetBool("run", false);
                            CancelInvoke("RunAfterJump");
                            Invoke("RunAfterJump", 0.66f);
                        }
                        else
                        {
                            anim.Play("jump");
                        }
                    }
                }
                // Clears the one-move lock so the next touch can act.
                if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                {
                    oneMOve = false;
                }
            }


            // The keys use the same lane rules as swipes. They need no lock because GetKeyDown
            // fires once per press.
            if (Input.GetKeyDown(KeyCode.LeftArrow))
            {
                if (playerPosInt == 1)
                {
                    if (!flying)
                    {
                        targetPosition = new Vector3(0, 50, -500);
                    }
                    else
                    {
                        targetPosition = new Vector3(0, 60, -500);
                    }
                    playerPosInt = 0;
                }
                else if (playerPosInt == 0)
                {
                    if (!flying)
                    {
                        targetPosition = new Vector3(-3, 50, -500);
                    }
                    else
                    {
                        targetPosition = new Vector3(-3, 60, -500);
                    }
                    playerPosInt = -1;
                }
            }
            if (Input.GetKeyDown(KeyCode.RightArrow))
            {
                if (playerPosInt == -1)
                {
                    if (!flying)
                    {
                        targetPosition = new Vector3(0, 50, -500);
                    }
                    else
                    {
                        targetPosition = new Vector3(0, 60, -500);
                    }
                    playerPosInt = 0;
                }
                else if (playerPosInt == 0)
                {
                    if (!flying)
                    {
                        targetPosition = new Vector3(3, 50, -500);
                    }
                    else
                    {
                        targetPosition = new Vector3(3, 60, -500);
                    }
                    playerPosInt = 1;
                }
            }
            if (Input.GetKeyDown(KeyCode.UpArrow) && !flying)
            {
                if (anim.GetCurrentAnimatorStateInfo(0).IsName("jump"))
                {
                    anim.SetBool("run", false);
                    CancelInvoke("RunAfterJump");
                    Invoke("RunAfterJump", 0.66f);
                }
                else
                {
                    anim.Play("jump");
                }
            }

            // F and L call Fly and Land directly.
            if (Input.GetKeyDown(KeyCode.F))
            {
                Fly();
            }
            if (Input.GetKeyDown(KeyCode.L))
            {
                Land();
            }

            
        }
        // This runs even after game over, so the player still settles at its last target.
        transform.position = Vector3.SmoothDamp(transform.position, targetPosition, ref velocity, smoothTime);

        // Each power-up timer counts down by frame time, and its bar shows the fraction left: 4 s
        // of 8 gives 0.5. Once a timer reaches zero, the else branch runs every frame and keeps
        // its UI and effect off.
        if (magnetTime > 0)
        {
            magnetTime -= Time.deltaTime;
            magnetBar.fillAmount = magnetTime / magnetDuration;
        }
        else
        {
            magnetCanvas.SetActive(false);
            magnetTime = 0;
            magnetIndicator.SetActive(false);
            coinMagnetEffect.magnetActive = false;
        }
        if (shieldTime > 0)
        {
            shieldTime -= Time.deltaTime;
            shieldBar.fillAmount = shieldTime / shieldDuration;
        }
        else
        {
            shieldCanvas.SetActive(false);
            shieldTime = 0;
            shieldIndicator.SetActive(false);
            shieldBool = false;
        }
    }



    /// <summary>
    /// Starts flight: shows the flying effect, plays startFly and spawns the up-coin prefab for the
    /// current lane at that prefab's own position. The rise to height 60 happens only once, but a
    /// prefab is spawned on every call.
    /// </summary>
    void Fly()
    {
        flyingPowerUpAnim.SetActive(true);
        anim.SetBool("fly",true);
        anim.Play("startFly");
        if (playerPosInt == 0)
        {
			Instantiate(upCoinsMS,upCoinsMS.transform.position,upCoinsMS.transform.rotation);
        }else if(playerPosInt==1)
        {
			Instantiate(upCoinsRS,upCoinsRS.transform.position,upCoinsRS.transform.rotation);
        }else
        {
			Instantiate(upCoinsLS,upCoinsLS.transform.position,upCoinsLS.transform.rotation);
        }
        if (!flying)
        {
            targetPosition = new Vector3(targetPosition.x, 60, -500);
            flying = true;
        }
    }

    /// <summary>
    /// Keeps the lane x and lowers the target to ground height. If the player is not flying, only
    /// the effect and the fly bool are reset.
    /// </summary>
    void Land()
    {
        flyingPowerUpAnim.SetActive(false);
        anim.SetBool("fly", false);
        if (flying)
        {
            targetPosition = new Vector3(targetPosition.x, 50, -500);
            flying = false;
        }
    }

    /// <summary>
    /// A hurdle ends the run unless the shield is up or playerBlink.invulnerable is set. invulnerable
    /// is set for two seconds after landing.
    /// </summary>
    void OnCollisionEnter(Collision col)
    {
        if (col.transform.CompareTag("hurdle"))
        {
            if (!shieldBool)
            {
                if (!playerBlink.invulnerable)
                {
                    // Setting the shared flag stops input here, scoring in Score and coin pulling
                    // in coinMagnetEffect.
                    gameOver = true;
                    anim.Play("death");
                    print("Boom, Game OVer!!!");
                }
            }
        }



    }

    void OnTriggerEnter(Collider col)
    {
        // Each coin raises both the run count and the saved total, and PlayerPrefs is saved on
        // every pickup.
        if(col.transform.CompareTag("coin"))
        {
            Instantiate(coinParticles,col.transform.position,col.transform.rotation);
            aud.PlayOneShot(coinClip, 1f);
            coins += 1;
            coinsTxt.text=""+coins;
            TotalCoins++;
            PlayerPrefs.SetInt("TotalCoins",TotalCoins);
            PlayerPrefs.Save();
            Destroy(col.transform.gameObject);

        }

        // The pickup is destroyed before Fly runs, so it triggers only once.
        if (col.transform.CompareTag("flycoin"))
        {
            Destroy(col.transform.gameObject);
            Fly();
        }
        // Landing sets playerBlink.invulnerable. That makes playerBlink blink the mesh and makes
        // OnCollisionEnter ignore hurdles. EndInvulnerability clears it 2 s later.
        if(col.transform.CompareTag("landTrig"))
        {
            playerBlink.invulnerable=true;
            Invoke("EndInvulnerability",2f);
            Land();
        }

        // Picking up another magnet resets the timer to the full duration; it does not add time.
        if (col.transform.CompareTag("magnetCoin"))
        {
            Destroy(col.transform.gameObject);
            coinMagnetEffect.magnetActive = true;
            magnetIndicator.SetActive(true);
            magnetTime = magnetDuration;
            magnetCanvas.SetActive(true);
        }

        // The shield works the same way, and shieldBool is what OnCollisionEnter checks.
        if (col.transform.CompareTag("shieldCoin"))
        {
            Destroy(col.transform.gameObject);
            shieldBool = true;
            shieldIndicator.SetActive(true);
            shieldTime = shieldDuration;
            shieldCanvas.SetActive(true);
        }


    }
    /// <summary>
    /// Invoked 2 s after a landing trigger. Each landing schedules its own call.
    /// </summary>
    void EndInvulnerability()
    {
        
        playerBlink.invulnerable=false;
    }

}
