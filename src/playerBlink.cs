using UnityEngine;

public class playerBlink : MonoBehaviour {
    public static bool invulnerable;
    bool blinkStarted;
    // Use this for initialization
    void Start () {
        blinkStarted = false;
        invulnerable = false;
	}
	
	// Update is called once per frame
	void Update () {
        if(Input.GetKeyDown(KeyCode.O))
        {
            invulnerable = !invulnerable;
        }
        // blinkStarted makes the blink chain start once per invulnerable period. While invulnerable
        // stays true, disableM and enableM then re-invoke each other every 0.2 s.
        if(invulnerable && !blinkStarted)
        {
            disableM();
            blinkStarted = true;
        }
        // Once invulnerable is cleared, the mesh is forced visible every frame and the next pending
        // call ends the chain.
        if(!invulnerable)
        {
            enableM();
            blinkStarted = false;
        }
	}


    void disableM()
    {
        GetComponent<SkinnedMeshRenderer>().enabled=false;
        if (invulnerable)
        {
            Invoke("enableM",0.2f);
        }
    }
    void enableM()
    {
        GetComponent<SkinnedMeshRenderer>().enabled = true;
        if (invulnerable)
        {
            Invoke("disableM", 0.2f);
        }
    }
}
