/*
 * Spawns a random bubble at the generator's x and a random height between minY and maxY whenever
 * the countdown drops below zero.
 */
using UnityEngine;

public class itemGenerator : MonoBehaviour {

    public GameObject[] bubbles;
    public float minY = 0f;
    public float maxY = 3f;
    public float spawnTime;
    private float timer;

    // Update is called once per frame
    void Update () {

        //SPAWN BURBUJA
        if (timer < 0)
        {
            timer = spawnTime;
            Instantiate(bubbles[Random.Range(0, bubbles.Length)], new Vector2(transform.position.x, Random.Range(minY, maxY)), transform.rotation);
            return;
        }
        timer -= Time.deltaTime;
    }

    public void changeLVL(int lvl)
    {
        // With lvl 2, spawnTime is 2 seconds between spawns.
        spawnTime = 4f / lvl;
    }
}
