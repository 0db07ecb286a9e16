/*
 * Animates a pedestrian that walks across once its crossing sets crossing, with a random look and
 * speed.
 */
using UnityEngine;

public class peatonController : MonoBehaviour {

    public Sprite[] sprites;
    int rnd;
    public bool crossing;
    public bool goinRight;
    public Animator anim;
    float speed;

    // Use this for initialization
    void Start () {
        // The same random index picks the sprite and the animator's spriten value, keeping them in
        // step.
        rnd = Random.Range(0, sprites.Length);
        anim.SetInteger("spriten", rnd);
        GetComponent<SpriteRenderer>().sprite = sprites[rnd];
        // Speed falls between 1.25 and 1.75.
        speed = Random.Range(0.25f, 0.75f)+1;

        if (goinRight)
        {
            // Mirrors the sprite horizontally for pedestrians walking right.
            transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
        }
	}
	
	// Update is called once per frame
	void Update () {

        //MOVE
        if (crossing)
        {
            if (goinRight)
            {
                transform.Translate(new Vector2(1, 0) * Time.deltaTime * speed);
            } else
            {
                transform.Translate(new Vector2(-1, 0) * Time.deltaTime * speed);
            }
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "pasopeaton")
        {
            //SI CUALQUIER CICLISTA HA INVOLUCRADO EL PEATON, DETENER ANIMACION Y DESTRUIR TODO
            if (collision.GetComponent<pasoController>().canCross)
            {
                // A pedestrian leaving a crossing whose canCross is set ends that crossing; the
                // return skips the destroyer check for that exit.
                collision.GetComponent<pasoController>().eliminatePaso();
                return;
            }
        }
        if (collision.gameObject.name == "destroyerpeaton")
        {
            Destroy(gameObject);
        }
    }
}
