using UnityEngine;

public class paredal : MonoBehaviour {
    public static bool oparega;
    bool operaP;
    // Use this for initialization
    void Start () {
        operaP = false;
        oparega = false;
	}
	
	// Update is called once per frame
	void Update () {
        if(Input.GetKeyDown(KeyCode.O))
        {
            oparega = !oparega;
        }
        // operaP makes the blink chain start once per oparega period. While oparega stays true,
        // disableM and enableM then re-invoke each other every 0.2 s.
        if(oparega && !operaP)
        {
            disableM();
            operaP = true;
        }
        // Once oparega is cleared, the mesh is forced visible every frame and the next pending
        // call ends the chain.
        if(!oparega)
        {
            enableM();
            operaP = false;
        }
	}


    void disableM()
    {
        GetComponent<SkinnedMeshRenderer>().enabled=false;
        if (oparega)
        {
            Invoke("enableM",0.2f);
        }
    }
    void enableM()
    {
        GetComponent<SkinnedMeshRenderer>().enabled = true;
        if (oparega)
        {
            Invoke("disableM", 0.2f);
        }
    }
}
