/*
 * Hides the egg-collected indicator until the object named Egg reports takeEgg, then shows it; the
 * check runs every frame.
 */
using UnityEngine;

public class LevelManager_06ESP : MonoBehaviour
{
    public GameObject huevoOk;
    public Eggs_06ESP myeggScript;
    public GameObject myEgg;

    void Start()
    {
        huevoOk.SetActive(false);
        myEgg = GameObject.Find("Egg");
        myeggScript = myEgg.GetComponent<Eggs_06ESP>();
    }

    void Update()
    {
        if (myeggScript.takeEgg)
        {
            huevoOk.SetActive(true);
        }
    }
}
