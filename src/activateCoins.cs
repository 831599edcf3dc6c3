using UnityEngine;

public class activateCoins : MonoBehaviour {

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Reactivates grandchildren only. Direct children and deeper levels are left as they are.
    /// </summary>
    public void ChildActivate()
    {
        foreach (Transform child in transform)
        {
            foreach (Transform c in child)
            {
                c.gameObject.SetActive(true);
            }
        }
    }

}
