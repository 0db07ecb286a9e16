/*
 * Shows the egg at start, then hides it and raises takeEgg when a Player-tagged collider touches
 * it.
 */
using UnityEngine;

public class Eggs_06ESP : MonoBehaviour
{
    public bool takeEgg;
    public GameObject Egg;

    void Start()
    {
        Egg.SetActive(true);
    }

    void Update()
    {
    }

    public void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            takeEgg = true;
            Egg.SetActive(false);
        }
    }
}
