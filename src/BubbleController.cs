/*
 * Moves the bubble left at speed units per second and destroys it once its x falls below limitX.
 */
using UnityEngine;

public class BubbleController : MonoBehaviour {

    public int bblID;
    public float speed = 4f;
    public float limitX = -12f;

    // Update is called once per frame
    void Update () {

        //MOVE
        transform.Translate(new Vector2(-1, 0) * Time.deltaTime * speed);
        if (transform.position.x < limitX)
        {
            Destroy(gameObject);
        }
    }
}
