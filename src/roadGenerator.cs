/*
 * Lays out three random road sections and spawns cyclists on a timer unless cyclists have paused
 * the spawner.
 */
using UnityEngine;

public class roadGenerator : MonoBehaviour {

    public GameObject[] parts1;
    public GameObject[] parts2;
    public GameObject[] parts3;
    public GameObject ciclista;
    private float timer=6;    
    public bool stoppedSpawner;
    public Transform spawnerClista;


    // Use this for initialization
    void Start () {
        Instantiate(parts1[Random.Range(0, parts1.Length)], Vector2.zero, transform.rotation);
        // Sections sit at fixed heights 0, 23.01 and 69.03.
        Instantiate(parts2[Random.Range(0, parts2.Length)], new Vector2(0, 23.01f), transform.rotation);
        Instantiate(parts3[Random.Range(0, parts3.Length)], new Vector2(0, 69.03f), transform.rotation);        
	}

    // Update is called once per frame
    void Update() {

        //SPAWN CICLISTA
        if (timer < 0 && !stoppedSpawner)
        {            
            // The next gap is 3 or 6 seconds; while paused the timer keeps running down, so a
            // lapsed timer spawns at once on resume.
            timer = Random.Range(1, 3) * 3;
            Instantiate(ciclista, new Vector2(-0.8f, spawnerClista.position.y), transform.rotation);
            return;
        }
        timer -= Time.deltaTime;        
    }
	
}
