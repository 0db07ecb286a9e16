/*
 * Drives the player bicycle: Update clamps speed, steers, brakes, runs the countdown and score,
 * and ends the run through gameOver, which trigger collisions also call with a reason code. Time
 * starts frozen, and the first Up arrow press unfreezes it unless the run already ended. The
 * static life counter survives scene reloads, so Start, gameOver and the two loaders share it to
 * decide which life markers and screens to show.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CycleController : MonoBehaviour {

    public float acceleration=1f;
    public float maxSpeed=5f;
    public float maxSpeedSaved;
    /// <summary>
    /// Road speed limit in displayed units (velocity magnitude times five); trigger signs switch it
    /// between 30 and 15.
    /// </summary>
    float limitSpeed=30;
    public float myX;
    public float turnSpeed;
    Rigidbody2D rb;
    Animator anim;
    public AudioSource cycleSound;
    public Text[] txtVidas;
    bool canDie=true;
    /// <summary>
    /// Static so it persists across reloads; 4 marks a fresh start, which Start turns into 3 while
    /// showing screens[0].
    /// </summary>
    public static int vidas=4;
    public float puntos;
    public Text txtPuntos;
    public float timeLeft;
    public Text txtTime;
    private bool countingTiempo;
    public GameObject[] screens;

    // Use this for initialization
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
        myX = transform.position.x;
        maxSpeedSaved = maxSpeed;
        timeLeft = 120;

        //CAMBIAR VIDAS
        try
        {
            // Each try enables one life marker at vidas, vidas+1 and vidas+2; an index past the
            // array end throws and the empty catch skips it, so only existing markers turn on.
            txtVidas[vidas].gameObject.SetActive(true);
        }
        catch
        {
        }

        try
        {
            txtVidas[vidas+1].gameObject.SetActive(true);
        }
        catch
        {
        }

        try
        {
            txtVidas[vidas + 2].gameObject.SetActive(true);
        }
        catch
        {
        }

        Time.timeScale = 0;

        //Apagar Pantallas false
        foreach (GameObject p in screens)
        {
            p.SetActive(false);
        }

        if (vidas == 4)
        {
            vidas--;
            screens[0].SetActive(true);            
        }
    }

    // Update is called once per frame
    void Update()
    {

        //LIMIT MEX SPEED
        if (rb.velocity.magnitude > maxSpeed)
        {
            rb.velocity = rb.velocity.normalized * maxSpeed;
        }

        //LIMIT MAX SPEED CROSSING ROAD
        if (rb.velocity.magnitude * 5 > limitSpeed)
        {
            // With limitSpeed 30, any velocity magnitude above 6 ends the run; after a prohibition
            // sign (15) the threshold drops to 3.
            gameOver(5);
        }

        if (Time.deltaTime > 0)
        {
            // Volume follows speed as a fraction of the saved cap; deltaTime is zero while paused,
            // which mutes it.
            cycleSound.volume = rb.velocity.magnitude / maxSpeedSaved;
        }
        else
        {
            cycleSound.volume = 0;
        }

        //AGARRAR CURVA
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            // Turn rate scales with the square root of the speed ratio, so at a quarter of full
            // speed the bike turns at half of turnSpeed.
            myX -= Time.deltaTime * turnSpeed * Mathf.Sqrt(rb.velocity.magnitude / maxSpeedSaved);
        }
        else if (Input.GetKey(KeyCode.RightArrow))
        {
            myX += Time.deltaTime * turnSpeed * Mathf.Sqrt(rb.velocity.magnitude / maxSpeedSaved);
        }

        //ACELERADOR Y FRENO
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            // The else-if chain gives Up arrow events priority, so Down arrow braking is only read
            // in frames with no Up arrow press, hold or release.
            anim.SetBool("runnin", true);
            maxSpeed = maxSpeedSaved;
            if (canDie)
            {
                Time.timeScale = 1f;
            }
        } else if (Input.GetKeyUp(KeyCode.UpArrow))
        {
            anim.SetBool("runnin", false);
        } else if (Input.GetKey(KeyCode.UpArrow))
        {
            rb.AddForce(new Vector2(0, 1) * acceleration * Time.deltaTime);
        } else if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            // Braking first caps speed at its current value; holding Down then lowers the cap by
            // 8.5 per second, and the clamp at the top of Update pulls velocity down with it.
            maxSpeed = rb.velocity.magnitude;
        } else if (Input.GetKey(KeyCode.DownArrow))
        {
            if (maxSpeed > 0)
            {
                maxSpeed -= Time.deltaTime * 8.5f;
            } else
            {
                maxSpeed = 0;
            }
        }

        //DESPLAZARSE DE LADO A LADO
        transform.position = new Vector3(myX+Mathf.Sin(Time.time*8) * 0.055f * (rb.velocity.magnitude / maxSpeedSaved) * (rb.velocity.magnitude / maxSpeedSaved), transform.position.y, transform.position.z);

        //RELOJ
        if (timeLeft > 0)
        {
            timeLeft -= Time.deltaTime;
            // Shows minutes and two-digit seconds, e.g. 75.4 seconds left reads 1:15.
            txtTime.text = string.Format("{0}:{1}", Mathf.FloorToInt(timeLeft / 60).ToString("0"), Mathf.FloorToInt(timeLeft % 60).ToString("00"));
        }
        else
        {
            txtTime.text=""+0;            
            gameOver(0);
        }
               

        //CONTAR PUNTOS
        puntos += Time.deltaTime/5;
        // The cast happens before multiplying, so the score rises in steps of 5 every 5 seconds:
        // after 12 seconds puntos is 2.4 and 10 is shown.
        txtPuntos.text = ""+((int)puntos * 5);
        
    }

    public void gameOver(int go)
    {
        // Only the first call per scene load counts; later triggers and the timeout do nothing
        // once canDie is false.
        if (canDie)
        {
            canDie = false;
            Time.timeScale = 0;
            vidas--;
            txtVidas[vidas].gameObject.SetActive(true);

            if(go == 0)
            {
                Debug.Log("TIEMPO");
                screens[7].SetActive(true);
            }
            else if (go == -1)
            {
                Debug.Log("CHICKEN DINNER");
                // Code -1 zeroes the lives, so reLoadLevel will restore all four.
                vidas = 0;
                screens[6].SetActive(true);
            } else if (go == 1)
            {
                Debug.Log("CHOQUE");
                screens[1].SetActive(true);
            } else if (go == 2)
            {
                Debug.Log("RESPETA PEATONES");
                screens[3].SetActive(true);
            }
            else if (go == 3)
            {
                Debug.Log("TE SALISTES");
                screens[5].SetActive(true);
            }
            else if (go == 4)
            {
                Debug.Log("OJO DELANTE");
                screens[2].SetActive(true);
            }
            else if (go == 5)
            {
                Debug.Log("2 FAST MATE "+(rb.velocity.magnitude*5));
                screens[4].SetActive(true);
            }
        }
    }

    public void reLoadLevel()
    {
        if (vidas <= 0)
        {
            vidas = 4;
        }
        // Lives reset to 4 only when they ran out, so Start shows screens[0] again; otherwise the
        // remaining count carries into the reload.
        Application.LoadLevel(Application.loadedLevel);
    }

    public void loadLevel(string str)
    {
        vidas = 4;
        Application.LoadLevel(str);
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        //BOMBAZO
        if (col.gameObject.name == "ciclista(Clone)" && gameObject.name == "Player")
        {
            // Only the object named Player treats a cyclist as a crash; every branch returns, so
            // one collider gives at most one reason code.
            gameOver(1);
            return;
        }

        //PEATÓN
        if (col.gameObject.tag == "pasopeaton" || col.gameObject.name == "peaton(Clone)")
        {
            gameOver(2);
            return;
        }

        //CARRETERA
        if (col.gameObject.name == "bordecarretera")
        {
            gameOver(3);
            return;
        }

        //OBSTACULO
        if (col.gameObject.name == "obstaculo")
        {
            gameOver(4);
            return;
        }

        //CASA
        if (col.gameObject.name == "finalcasa")
        {
            gameOver(-1);
            return;
        }

        //PROHIBIDO
        if (col.gameObject.name == "senalprohib")
        {
            limitSpeed = 15;
            return;
        }

        if (col.gameObject.name == "senalfinprohib")
        {
            limitSpeed = 30;
            return;
        }
    }
}
