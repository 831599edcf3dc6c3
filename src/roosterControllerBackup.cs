/*
 * Controls the player with the same lanes, jump, fly and power-up pickups as RoosterController.
 * Its static gameOver, platformSelect and platformBackSpeed properties forward to
 * RoosterController's fields, so both classes share one state. Touch input and the SmoothDamp move
 * run in FixedUpdate, while keys and power-up timers run in Update. Start places the first
 * platform by instantiating it, and landing turns off the first BoxCollider found in the hierarchy
 * for two seconds.
 */
using UnityEngine;
using UnityEngine.UI;
public class roosterControllerBackup : MonoBehaviour {

    /// <summary>
    /// Start instantiates one of these two prefabs at the prefab's own position, chosen by
    /// platformSelect.
    /// </summary>
    public GameObject[] firtPlatform;
    public GameObject coinParticles;
    public Text coinsTxt;
    public AudioClip coinClip;
    /// <summary>
    /// This run's coin count; nothing is saved to PlayerPrefs.
    /// </summary>
    int coins;
    public GameObject upCoinsRS;
    public GameObject upCoinsMS;
    public GameObject upCoinsLS;


    Animator anim;
    AudioSource aud;
    /// <summary>
    /// x is -3, 0 or 3 for lanes -1, 0 and 1; y is 50 on the ground and 60 while flying.
    /// </summary>
    Vector3 targetPosition;
    private int playerPosInt;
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

    Vector2 fp;
    Vector2 lp;

    bool flying;
    /// <summary>
    /// Forwards to RoosterController.gameOver, so setting it here also stops Score and
    /// coinMagnetEffect, which read that field.
    /// </summary>
    public static bool gameOver { get => RoosterController.gameOver; set => RoosterController.gameOver = value; }

    /// <summary>
    /// Forwards to the field Spawner flips, so Start here and Spawner keep alternating one value.
    /// </summary>
    public static int platformSelect { get => RoosterController.platformSelect; set => RoosterController.platformSelect = value; }

    /// <summary>
    /// Forwards to the field Score raises on each level.
    /// </summary>
    public static float platformBackSpeed { get => RoosterController.platformBackSpeed; set => RoosterController.platformBackSpeed = value; }
    void Start()
    {

        // Example: with platformSelect 0, firtPlatform[0] is spawned and the value becomes 1.
        if (platformSelect == 0)
        {
            platformSelect = 1;
            Instantiate(firtPlatform[0], firtPlatform[0].transform.position, firtPlatform[0].transform.rotation);
        }
        else
        {
            platformSelect = 0;
            Instantiate(firtPlatform[1], firtPlatform[1].transform.position, firtPlatform[1].transform.rotation);
        }
        platformBackSpeed = 8f;
        gameOver = false;

        magnetTime = 0;
        shieldTime = 0;

        shieldBool = false;

        flying = false;
        aud = GetComponent<AudioSource>();
        coins = 0;
        playerPosInt = 0;
        anim = GetComponent<Animator>();
        targetPosition = new Vector3(0, 50, -500);
        oneMOve = false;
    }
    /// <summary>
    /// Allows one action per touch. It is set when a swipe acts and cleared when the touch ends or
    /// the next one begins, as FixedUpdate may miss a touch's last phase.
    /// </summary>
    bool oneMOve;
    /// <summary>
    /// Touch input is read at the physics rate. Travel of 30 pixels is enough, and the sideways
    /// tests come first: a swipe of 40 px left and 50 px up moves left.
    /// </summary>
    void FixedUpdate()
    {
        if (!gameOver)
        {
            foreach (Touch touch in Input.touches)
            {
                if (touch.phase == TouchPhase.Began)
                {
                    fp = touch.position;
                    lp = touch.position;
                    oneMOve = false;
                }
                if(touch.phase==TouchPhase.Moved && !oneMOve)
                {
                    lp = touch.position;
                    if ((fp.x - lp.x) >30)
                    {
                        oneMOve = true;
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
                        else
                        {
                            return;
                        }
                    }
                    else if ((fp.x - lp.x) < -30)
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
                        else
                        {
                            return;
                        }
                    }else if((fp.y-lp.y)<-30 && !flying)
                    {
                        oneMOve = true;
                        // An upward swipe of more than 30 pixels plays jump, unless the player is
                        // flying.
                        anim.Play("jump");
                    }
                }
                if(touch.phase== TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                {
                    oneMOve = false;
                }
            }
        }
        // The move toward the target runs each physics step, whether or not the game is over.
        transform.position = Vector3.SmoothDamp(transform.position, targetPosition, ref velocity, smoothTime);
    }
    void Update()
    {
        // Update has no outer game-over guard, so each key check tests gameOver itself. The
        // power-up timers below keep running after game over.
        if(!gameOver && Input.GetKeyDown(KeyCode.LeftArrow))
        {
            if(playerPosInt==1)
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
            else if(playerPosInt == 0)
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
        if (!gameOver && Input.GetKeyDown(KeyCode.RightArrow))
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
        if(!gameOver && Input.GetKeyDown(KeyCode.UpArrow) && !flying)
        {
            anim.Play("jump");
        }

        if(!gameOver && Input.GetKeyDown(KeyCode.F))
        {
            Fly();
        }
        if (!gameOver && Input.GetKeyDown(KeyCode.L))
        {
            Land();
        }


        // Timers count down by frame time, and the bar shows the fraction left: 2 s of 8 gives
        // 0.25. At zero, the UI and effect are turned off every frame.
        if (magnetTime>0)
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
    /// Each call spawns the current lane's up-coin prefab. The height change to 60 happens only on
    /// the first call.
    /// </summary>
    void Fly()
    {
        flyingPowerUpAnim.SetActive(true);
        anim.SetBool("fly",true);
        anim.Play("startFly");
        if (playerPosInt == 0)
        {
            Instantiate(upCoinsMS,upCoinsMS.transform.position, upCoinsMS.transform.rotation);
        }else if(playerPosInt==1)
        {
            Instantiate(upCoinsRS, upCoinsRS.transform.position, upCoinsRS.transform.rotation);
        }else
        {
            Instantiate(upCoinsLS, upCoinsLS.transform.position, upCoinsLS.transform.rotation);
        }
        if (!flying)
        {
            targetPosition = new Vector3(targetPosition.x, 60, -500);
            flying = true;
        }
    }

    /// <summary>
    /// Keeps x and lowers the target to ground height when flying. Otherwise only the effect and
    /// fly bool change.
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
    /// Only the shield prevents game over here; this method does not read playerBlink.invulnerable.
    /// </summary>
    void OnCollisionEnter(Collision col)
    {
        if (col.transform.CompareTag("hurdle"))
        {
            if(!shieldBool)
            {
                gameOver = true;
                anim.Play("death");
                print("Boom, Game OVer!!!");
            }
        }
        

        
    }

    void OnTriggerEnter(Collider col)
    {
        // A coin raises only the run count and display, then the coin is destroyed.
        if(col.transform.CompareTag("coin"))
        {
            Instantiate(coinParticles,col.transform.position,col.transform.rotation);
            aud.PlayOneShot(coinClip, 1f);
            coins += 1;
            coinsTxt.text=""+coins;
            Destroy(col.transform.gameObject);

        }

        if (col.transform.CompareTag("flycoin"))
        {
            Fly();
        }
        // For two seconds after landing, the first BoxCollider on this object or its children is
        // off and playerBlink blinks the mesh. EndInvulnerability restores both.
        if(col.transform.CompareTag("landTrig"))
        {
            playerBlink.invulnerable=true;
            GetComponentInChildren<BoxCollider>().enabled=false;
            Invoke("EndInvulnerability",2f);
            Land();
        }

        if (col.transform.CompareTag("magnetCoin"))
        {
            coinMagnetEffect.magnetActive = true;
            magnetIndicator.SetActive(true);
            // Picking up another magnet resets the timer to the full duration.
            magnetTime = magnetDuration;
            magnetCanvas.SetActive(true);
        }

        if (col.transform.CompareTag("shieldCoin"))
        {
            // The shield timer resets to full the same way, and shieldBool is what
            // OnCollisionEnter checks.
            shieldBool = true;
            shieldIndicator.SetActive(true);
            shieldTime = shieldDuration;
            shieldCanvas.SetActive(true);
        }


    }
    void EndInvulnerability()
    {
        // Looks up the first BoxCollider again, which is the one switched off at landing as long
        // as the hierarchy has not changed.
        GetComponentInChildren<BoxCollider>().enabled = true;
        playerBlink.invulnerable=false;
    }

}
