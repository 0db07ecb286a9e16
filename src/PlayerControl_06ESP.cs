/*
 * Controls a platformer character: each frame a box overlap under the feet sets isGrounded,
 * horizontal input accelerates or decelerates the body, and Jump adds upward force only when
 * grounded. The Animator State is set by movement, falling and jumping, while collisions with
 * Ground or MovingPlatform clear isJumping so run and idle states can play again. Kill triggers
 * enable the end screens that Start hid.
 */
using UnityEngine;

public class PlayerControl_06ESP : MonoBehaviour
{
    Rigidbody2D rb;
    SpriteRenderer sr;
    Animator anim;

    public int speedBoost;
    public float jumpSpeed;
    public bool isGrounded;
    public Transform feet;
    public float feetRadious;
    public float boxWidth;
    public float boxHeight;
    public LayerMask whatIsGround;
    bool isJumping = false;
    public GameObject shiplevelEnd;
    public GameObject planelevelEnd;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        sr = GetComponent<SpriteRenderer>();
        anim = GetComponent<Animator>();
        shiplevelEnd.SetActive(false);
        planelevelEnd.SetActive(false);
        Time.timeScale = 1;
    }

    void Update()
    {
        // An angle of 360 degrees is the same as an unrotated box.
        isGrounded = Physics2D.OverlapBox(new Vector2(feet.position.x, feet.position.y), new Vector2(boxWidth, boxHeight), 360, whatIsGround);

        float h = Input.GetAxisRaw("Horizontal");
        if (h != 0)
        {
            MoveHorizontal(h);
        }
        else
        {
            StopMoving();
        }
        // Runs after the move or stop call, so a downward velocity overrides the run or idle state
        // set there.
        ShowFalling();
        if (Input.GetButtonDown("Jump"))
        {
            Jump();
        }
    }

    void OnDrawGizmos()
    {
        Gizmos.DrawWireCube(feet.position, new Vector3(boxWidth, boxHeight, 0));
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "KillPlane")
        {
            planelevelEnd.SetActive(true);
        }
        if (other.tag == "KillShip")
        {
            shiplevelEnd.SetActive(true);
        }
    }

    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "MovingPlatform")
        {
            // Parenting to the platform carries the player along with it until OnCollisionExit2D
            // clears the parent.
            transform.parent = other.transform;
            isJumping = false;
        }
        if (other.gameObject.CompareTag("Ground"))
        {
            isJumping = false;
        }
    }

    private void OnCollisionExit2D(Collision2D other)
    {
        if (other.gameObject.tag == "MovingPlatform")
        {
            transform.parent = null;
        }
    }
    void MoveHorizontal(float playerSpeed)
    {

        // Velocity changes by 20 per second per unit of input: at 0.02 s per frame and full input,
        // vx goes 0, 0.4, 0.8 and so on up to the cap.
        float appliedForce = rb.velocity.x + Time.deltaTime * 20f * playerSpeed;

        if (Mathf.Abs(appliedForce) < 3)
        {
            rb.velocity = new Vector2(appliedForce, rb.velocity.y);
        }
        else
        {
            // Past 3 in either direction the speed is set to exactly 3 times the input.
            rb.velocity = new Vector2(3 * playerSpeed, rb.velocity.y);
        }

        //Turn Chara
        if (playerSpeed < 0)
        {
            sr.flipX = true;
        }
        else if (playerSpeed > 0)
        {
            sr.flipX = false;
        }
        if (isJumping == false)
        {
            //change to running anim
            anim.SetInteger("State", 1);
        }
    }

    void StopMoving()
    {
        if (Mathf.Abs(rb.velocity.x) > Time.deltaTime * 20f)
        {
            // Brakes at 20 per second toward zero; once the remaining speed is below one frame of
            // braking it snaps to 0 instead of overshooting.
            rb.velocity = new Vector2(rb.velocity.x + Time.deltaTime * 20f * -Mathf.Sign(rb.velocity.x), rb.velocity.y);
        }
        else
        {
            rb.velocity = new Vector2(0, rb.velocity.y);
        }
        if (isJumping == false)
        {
            //change to idle anim
            anim.SetInteger("State", 0);
        }
    }

    //Codigo para mostrar la animacion al caer desde una altura sin saltar
    void ShowFalling()
    {
        if (rb.velocity.y < 0)
        {
            //change to falling anim
            anim.SetInteger("State", 3);
        }
    }

    void Jump()
    {
        if (isGrounded)
        {
            isJumping = true;
            rb.AddForce(new Vector2(0, jumpSpeed));
            //changing to jumping anim
            anim.SetInteger("State", 2);
        }
    }
}
