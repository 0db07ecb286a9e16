/*
 * Runs the bubble-catching mode: the game waits paused until Space, holding Space lifts the player
 * up to maxJumpHeight, and the background scrolls by shifting the material texture offset. A
 * bubble whose bblID matches the selected prevenID scores, any other costs a life, and scores step
 * up the item generator level. Running out of time or lives shows the game over screen with the
 * static best score.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerController04 : MonoBehaviour {

    Rigidbody2D rb;
    Animator anim;
    public float scrollSpeed=0.3f;
    public Material mat;
    private bool fallin;
    private bool jumped;
    public float jumpForce = 10f;
    public float limitVel = 10f;
    public float maxJumpHeight;

    public GameObject dustEff;
    public GameObject bblEffB;
    public GameObject bblEffM;
    public GameObject bienEff;
    public GameObject malEff;
    public GameObject timetxt;

    public Transform dustPos;
    public GameObject gameoverScreen;
    public Text gameoverpuntos;
    public Text gameoverrecord;
    
    public int prevenID;
    public int vidas=3;
    public int puntos=0;
    public static int record;
    public float timeLeft = 180.5f;

    public GameObject jumpEff;

    void Start () {
        Time.timeScale = 0;
        rb = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
        mat.mainTextureOffset = new Vector2(0,0);
        // Every run starts at generator level 1; hits raise it at 55 and 110 points.
        FindObjectOfType<itemGenerator>().changeLVL(1);
    }
	
	// Update is called once per frame
	void Update () {

        //Limits
        if(rb.velocity.magnitude > limitVel)
        {
            rb.velocity = rb.velocity.normalized * limitVel;
        }

        //Jump
        if (Input.GetKeyUp(KeyCode.Space))
        {
            fallin = true;
        }

        if (Input.GetKeyDown(KeyCode.Space))
        {
            startgame(false);
        }

        // fallin blocks further lift until the player lands on the object named Ground, so
        // releasing Space or reaching the height ends the jump; the lift also zeroes horizontal
        // velocity.
        if (Input.GetKey(KeyCode.Space) && !fallin)
        {
            // jumped makes the jump effect spawn once per jump instead of on every held frame.
            if (!jumped)
            {
                Instantiate(jumpEff, dustPos.position, transform.rotation);
                jumped = true;
            }

            if (transform.position.y < maxJumpHeight)
            {
                rb.velocity = new Vector2(0, jumpForce);
            }
            else
            {
                fallin = true;
            }
        }

        //Scroll
        mat.mainTextureOffset = mat.mainTextureOffset + new Vector2(scrollSpeed, 0) * Time.deltaTime;

        //Tiempo
        if(timeLeft <= 0)
        {            
            // timeLeft stays at or below zero afterwards, so gameover runs again on every
            // following frame.
            gameover();
            return;
        }
        // Zero-padded minutes and seconds: the starting 180.5 shows as 03:00.
        timetxt.GetComponent<Text>().text = string.Format("{0}:{1}",Mathf.FloorToInt(timeLeft/60).ToString("00"), Mathf.FloorToInt(timeLeft%60).ToString("00"));

        timeLeft -= Time.deltaTime;

    }

    private void OnCollisionEnter2D(Collision2D col)
    {
        if(col.gameObject.name == "Ground" && fallin)
        {
            fallin = false;
            jumped = false;
            Instantiate(dustEff, dustPos.position, dustPos.rotation);
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {

        if(other.gameObject.tag == "bbl")
        {
            if (other.GetComponent<BubbleController>().bblID == prevenID)
            {
                Instantiate(bblEffB, other.transform.position, other.transform.rotation);
                Instantiate(bienEff, other.transform.position, other.transform.rotation);
                puntos += 5;
                // Each match is worth 5, so the 11th match reaches 55 and level 2, and the 22nd
                // reaches 110 and level 3.
                if (puntos >= 110)
                {
                    FindObjectOfType<itemGenerator>().changeLVL(3);
                } else if (puntos >= 55)
                {
                    FindObjectOfType<itemGenerator>().changeLVL(2);
                }
                GameObject.Find("puntostxt").GetComponent<Text>().text = ""+puntos;
            }
            else
            {
                Instantiate(bblEffM, other.transform.position, other.transform.rotation);
                Instantiate(malEff, other.transform.position, other.transform.rotation);
                // Lives count down to 0 first; a miss that arrives at zero lives calls gameover,
                // so with 3 lives the fourth miss ends the game.
                if (vidas <= 0)
                {
                    gameover();
                }
                else
                {
                    vidas--;
                }
                GameObject.Find("vidastxt").GetComponent<Text>().text = "" + vidas;
            }
            Destroy(other.gameObject);
        }
    }

    public void changePrevenID(int id)
    {
        prevenID = id;
        // Moves the marker named redbtn onto the button named btn plus the id.
        GameObject.Find("redbtn").transform.position = GameObject.Find("btn" + id).transform.position;
    }

    public void gameover()
    {
        gameoverScreen.SetActive(true);
        if (puntos > record)
        {
            record = puntos;
        }
        gameoverpuntos.text = ""+puntos;
        gameoverrecord.text = ""+record;
    }

    public void startgame(bool portada)
    {
        try
        {
            // GameObject.Find only sees active objects, so once the cover is hidden it returns
            // null and the empty catch absorbs the exception.
            GameObject.Find("portada").SetActive(false);
        }
        catch
        {            
        }
        // With portada true only the cover is hidden and time stays frozen.
        if (portada == false)
        {
            try
            {
                GameObject.Find("espacioparajugar").SetActive(false);
            }
            catch
            {
            }            
            Time.timeScale = 1f;
            anim.SetBool("running", true);
        }
    }

}
