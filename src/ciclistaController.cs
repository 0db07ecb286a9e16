/*
 * Moves a non-player cyclist down the road with a sideways wobble, stopping it at crossings,
 * pedestrians and other cyclists and pausing the road generator's spawner while stopped. A
 * destroyer trigger removes it.
 */
using UnityEngine;

public class ciclistaController : MonoBehaviour {

    public bool stopped;
    private float myX;

    // Use this for initialization
    void Start () {

        // Integer Random.Range excludes the max, so the variant is 0, 1 or 2.
        GetComponent<Animator>().SetInteger("rndcycle", Random.Range(0, 3));
        GetComponent<Animator>().SetBool("stopped", false);
        myX = transform.position.x;
        bool insidePaso = false;

        //SI INSTANCIA DENTRO DE UN PASO, CAMBIAR DE CARRIL
        pasoController[] pasos = FindObjectsOfType<pasoController>();
        foreach (pasoController p in pasos)
        {
            // A cyclist spawned within 2 units of any crossing is moved 3 units up the road.
            if (Vector2.Distance(transform.position, p.transform.position) < 2)
            {
                insidePaso = true;
            }
        }
        if (insidePaso)
        {
            transform.position = new Vector2(transform.position.x, transform.position.y + 3);
        }
    }
	
	// Update is called once per frame
	void Update () {
        //MOVE            
        if (!stopped)
        {
            transform.Translate(new Vector2(0, -1) * Time.deltaTime * 2f);
            // x is rebuilt from the spawn x every frame, so Translate only changes y.
            transform.position = new Vector3(myX + Mathf.Sin(Time.time*8) * 0.03f, transform.position.y, transform.position.z);
        }

    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.name == "destroyerciclista")
        {
            Destroy(gameObject);
            return;
        }

        if (col.gameObject.tag == "pasopeaton" || col.gameObject.name == "ciclista(Clone)" || col.gameObject.name == "peaton(Clone)")
        {
            FindObjectOfType<roadGenerator>().stoppedSpawner = true;
            stopped = true;
            GetComponent<Animator>().SetBool("stopped", true);
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        // Leaving a crossing does not resume movement here; that happens through
        // pasoController.eliminatePaso.
        if (other.gameObject.name == "ciclista(Clone)" || other.gameObject.name == "peaton(Clone)")
        {
            FindObjectOfType<roadGenerator>().stoppedSpawner = false;
            stopped = false;
            GetComponent<Animator>().SetBool("stopped", false);
        }
    }

}
