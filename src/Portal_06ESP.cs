/*
 * Loads levelToLoad when a Player-tagged collider enters, but only after the egg object named Egg
 * has been collected; Start caches its Eggs_06ESP component.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Portal_06ESP : MonoBehaviour
{
    public string levelToLoad;
    public Eggs_06ESP myeggScript;
    public GameObject myEgg;

    void Start()
    {
        myEgg = GameObject.Find("Egg");
        myeggScript = myEgg.GetComponent<Eggs_06ESP>();
    }

    void Update()
    {

    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            if (myeggScript.takeEgg)
            {
                SceneManager.LoadScene(levelToLoad);
            }
        }
    }
}
