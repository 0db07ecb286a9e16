/*
 * Sets up a pedestrian crossing: one in three is removed at start, and the rest spawn pedestrians
 * walking in one direction. Pedestrians start crossing once the player bike waits nearby, and
 * eliminatePaso, called when a pedestrian leaves a crossing with canCross set, destroys the
 * crossing and releases stopped cyclists and the spawner.
 */
using UnityEngine;

public class pasoController : MonoBehaviour {

    public GameObject peaton;
    public Transform[] peatonPos;
    public bool goinRight;
    private float playerDistance=4f;
    public CycleController cc;
    public bool canCross;

    // Use this for initialization
    void Start() {

        // Random.Range(1, 4) returns 1, 2 or 3, so the removal branch runs one time in three.
        if (Random.Range(1, 4) == 1)
        {
            Destroy(GetComponent<pasoController>());
            Destroy(GetComponent<BoxCollider2D>());
            semaforoEnVerde();
        } else
        {
            cc = FindObjectOfType<CycleController>();
            goinRight = Random.Range(1, 3) > 1;

            // Spawns 3 or 4 pedestrians from peatonPos[i] for i counting down to 1, never index 0,
            // so the array needs at least five entries.
            for (int i = Random.Range(3, 5); i > 0; i--)
            {
                if (goinRight)
                {
                    peatonPos[i].position = new Vector3(-peatonPos[i].position.x, peatonPos[i].position.y, peatonPos[i].position.z);
                }
                GameObject instance = Instantiate(peaton, peatonPos[i].position, transform.rotation);
                instance.GetComponent<peatonController>().goinRight = goinRight;
            }
        }
        }

    // Update is called once per frame
    void Update() {
        
        peatonController[] peatones = FindObjectsOfType<peatonController>();
        foreach (peatonController peat in peatones)
        {
            try
            {
                if (Vector2.Distance(cc.transform.position, transform.position) < playerDistance)
                {

                    // Pedestrians start only when the bike is within 4 units and at or below 0.3
                    // speed, and the pedestrian is also within 4 units.
                    if (cc.GetComponent<Rigidbody2D>().velocity.magnitude <= 0.3f && Vector2.Distance(peat.transform.position, transform.position) < playerDistance)
                    {
                        peat.crossing = true;
                        peat.anim.enabled = true;
                        canCross = true;
                    }
                }

            }
            catch
            {
            }

        }

    }

    public void eliminatePaso()
    {
        ciclistaController[] ciclistas = FindObjectsOfType<ciclistaController>();

        // The cyclist list is gathered first, and Destroy takes effect at frame end, so the rest
        // of this method still runs.
        Destroy(gameObject);
        semaforoEnVerde();
        FindObjectOfType<roadGenerator>().stoppedSpawner = false;
        foreach (ciclistaController ciclista in ciclistas)
        {
            ciclista.stopped = false;
            ciclista.GetComponent<Animator>().SetBool("stopped", false);
        }
    }

    private void semaforoEnVerde()
    {
    }

}
