/*
 * Loads the scene named in leveltoLoad as soon as a Player-tagged collider enters the trigger;
 * Start looks up the object named Player and caches its control script.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StarShip_06ESP : MonoBehaviour
{
    public PlayerControl_06ESP myPlayerScript;
    public GameObject myPlayer;
    public string leveltoLoad;

    void Start()
    {
        myPlayer = GameObject.Find("Player");
        myPlayerScript = myPlayer.GetComponent<PlayerControl_06ESP>();
    }

    void Update()
    {

    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "Player")
        {
            DieAtropello();
        }
    }
    void DieAtropello()
    {
        SceneManager.LoadScene(leveltoLoad);
    }
}
