/*
 * Drives the player body from keyboard input, picks its animation from velocity, and reacts to
 * triggers by changing the shared lives and win state. Update checks lose and win first and then
 * freezes all control; otherwise it clamps position, runs MiAccion while any key is held, and
 * picks an animation. Pressing down disables the polygon collider to drop through platforms, and
 * it comes back either when a clamp in Evaluar trips or when Cronometro passes caidaS.
 */
using UnityEngine;

public class JugadorControl : MonoBehaviour
{
    public Rigidbody2D Player;
    public float minp;

    public float gravedad;
    public bool jump;
    public bool Bajar;

    /// <summary>
    /// Animation codes: 0 idle, 1 walk, 2 jump, 3 fall, 4 win, 5 loser; MiAccion also reads this to
    /// allow drops and jumps.
    /// </summary>
    public int animacion_en_curso;

    public Animator animaciones;

    public GameObject minx;

    public float VelocidadX;

    public float SaltoDistancia;

    KeyCode left;
    KeyCode right;
    KeyCode up;
    KeyCode down;

    KeyCode AL;
    KeyCode AR;
    KeyCode AU;
    KeyCode AD;

    public float caidaS;
    public float Cronometro;

    public GameObject XP;
    public GameObject XC;
    
    void Start()
    {
        left = KeyCode.A;
        right = KeyCode.D;
        up = KeyCode.W;
        down = KeyCode.S;

        AL = KeyCode.LeftArrow;
        AR = KeyCode.RightArrow;
        AU = KeyCode.UpArrow;
        AD = KeyCode.DownArrow;
    }

    /// <summary>
    /// Calls Play only when the code changes, so a clip called every frame is not restarted; codes
    /// outside 0–5 do nothing.
    /// </summary>
    public void Animar(int a)
    {
        switch (a)
        {
            case 0:
                if(animacion_en_curso != 0)
                {
                    animacion_en_curso = 0;
                   animaciones.Play("idle");
                }
                return;
            case 1:
                if (animacion_en_curso != 1)
                {
                    animacion_en_curso = 1;
                    animaciones.Play("walk");
                }
                return;
            case 2:
                if (animacion_en_curso != 2)
                {
                    animacion_en_curso = 2;
                    animaciones.Play("jump");
                }
                return;
            case 3:
                if (animacion_en_curso != 3)
                {
                    animacion_en_curso = 3;
                    animaciones.Play("fall");
                }
                return;
            case 4:
                if (animacion_en_curso != 4)
                {
                    animacion_en_curso = 4;
                    animaciones.Play("win");
                }
                return;
            case 5:
                if (animacion_en_curso != 5)
                {
                    animacion_en_curso = 5;
                    animaciones.Play("loser");
                }
                return;
        }
    }
    /// <summary>
    /// A Cerveza trigger is deactivated once touched, so it costs one life a single time until
    /// reactivated.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag.Equals("Cerveza"))
        {
            collision.gameObject.SetActive(false);
            StaticsVariables.vidas--; 
        }
        // Keeps lives from going below zero, which the other scripts test for with == 0.
        if (StaticsVariables.vidas < 0) { StaticsVariables.vidas = 0; }

        if (collision.gameObject.tag.Equals("Finish"))
        {
            StaticsVariables.Ganar = true;
        }
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        
    }

    public void MiAccion()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }

        // Drop-through only starts from idle or walk and not while already dropping.
        if(Input.GetKeyDown(down) || Input.GetKeyDown(AD))
        {
            if (!Bajar)
            {
                if(animacion_en_curso == 0 || animacion_en_curso == 1)
                {
                    Bajar = true;
                    Player.GetComponent<PolygonCollider2D>().enabled = false ;
                }
            }
        }
        if (Input.GetKey(left) || Input.GetKey(AL))
        {
            // Example with VelocidadX 4: from rest it jumps to -2, then gains -0.4 each frame
            // until it reaches or passes -4, after which it is held at -4.
            if(Player.velocity.x == 0.0f)
            {
                Player.velocity = new Vector2(-VelocidadX / 2.0f, Player.velocity.y);
            }else
                if (Player.velocity.x > -VelocidadX)
            {
                Player.velocity = new Vector2(Player.velocity.x - (VelocidadX / 10.0f), Player.velocity.y);
            }else
            {
                Player.velocity = new Vector2(-VelocidadX, Player.velocity.y);
            }

            // Turns the body 180 degrees about Y to face left; the right branch turns it back.
            Player.gameObject.transform.localEulerAngles = new Vector3(0.0f,180.0f, 0.0f);
        }
        if (Input.GetKey(right) || Input.GetKey(AR))
        {
            if (Player.velocity.x == 0.0f)
            {
                Player.velocity = new Vector2(VelocidadX / 2.0f, Player.velocity.y);
            }
            else
                if (Player.velocity.x < VelocidadX)
            {
                Player.velocity = new Vector2((VelocidadX / 10.0f) + Player.velocity.x, Player.velocity.y);
            }
            else
            {
                Player.velocity = new Vector2(VelocidadX, Player.velocity.y);
            }

            Player.gameObject.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
        }
        if ((Input.GetKeyDown(up) || Input.GetKeyDown(AU)))
        {
            // Blocks a second jump while the jump flag is set and the jump or fall animation
            // plays.
            if((animacion_en_curso == 2) && jump) { }
            else
            if((animacion_en_curso == 3) && jump) { }
            else
            {
                Player.velocity = new Vector2(Player.velocity.x, SaltoDistancia);
                jump = true;
            }
        }
    }

    /// <summary>
    /// Beyond returning the larger value, hitting the bound ends any drop, so touching the left
    /// limit or minp re-enables the collider too.
    /// </summary>
    public float Evaluar(float min, float pointH)
    {
        if (pointH < min)
        {
            Bajar = false;
            Player.GetComponent<PolygonCollider2D>().enabled = true;
            Cronometro = 0.0f;
            return min;
        }
        return pointH;
    }

    /// <summary>
    /// Restores three lives, clears the win flag, and moves XC and the player to fixed starting
    /// coordinates.
    /// </summary>
    public void Reset()
    {
        StaticsVariables.vidas = 3;
        StaticsVariables.Ganar = false;
        XC.transform.position = new Vector3(-2.57f, -1.32f, -10);
        Player.transform.position = new Vector3(-3.45f, -3.46f, -9);
    }

    // Update is called once per frame
    void Update()
    {
        // Losing wins over winning; in both states movement and input stop being processed.
        if (StaticsVariables.vidas == 0)
        {
            Animar(5);
        }
        else
        if (StaticsVariables.Ganar)
        {
            Animar(4);
        }else
        { 
            gameObject.transform.position = new Vector3(Evaluar(minx.transform.position.x,gameObject.transform.position.x),Evaluar(minp,gameObject.transform.position.y), gameObject.transform.position.z);

            // Input.anyKey is true while any key is held, so MiAccion runs on every frame a key is
            // down.
            if (Input.anyKey)
            {
                MiAccion();
            }

            if(Player.velocity.y > 0.0f)
            {
                Animar(2);
            }

            if(Player.velocity.y < 0.0f)
            {
                Animar(3);
            }

            // The jump flag clears when vertical speed reads exactly zero, such as on landing.
            if(Player.velocity.y == 0.0f && jump)
            {
                jump = false;
            }

            // The velocity checks do not overlap: rising means jump, falling means fall, level
            // with horizontal motion means walk, full stop means idle.
            if(Player.velocity.y == 0.0f && Player.velocity.x != 0.0f)
            {
                Animar(1);
            }

            if(Player.velocity.x == 0.0f && Player.velocity.y == 0.0f)
            {
                Animar(0);
            }

            if (Bajar)
            {
                // After caidaS seconds of dropping the collider is enabled again so the player can
                // land on the next platform.
                Cronometro += Time.deltaTime;
                if (Cronometro > caidaS)
                {
                    Player.GetComponent<PolygonCollider2D>().enabled = true;
                    Cronometro = 0.0f;
                    Bajar = false;
                }
            }
        }
    }
}
