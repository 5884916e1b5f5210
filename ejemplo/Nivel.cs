/*
 * Builds a new scene through Escena.Nueva and places the level's objects, wiring each script's
 * fields to the objects it works on before any frame runs. The player, camera, bottles, goal, end
 * marker, message canvas, meter, moving background, hint, and falling box are each positioned with
 * Objeto. Their boxes come from Colisionador. The public fields keep the scripts that Program and
 * the tests read after every frame, and Reiniciar replays the retry calls on them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the one level of the game in a new scene, with every script of src/ and the inspector
/// values that the scene would hold. Sprites are blank.
/// </summary>
public class Nivel
{
    public GameObject Jugador;
    public JugadorControl Control;
    public CamaraFollow Camara;
    public cervezaanimacion Medidor;
    public MensajeFinal Mensaje;
    public SpawnCervezas Cervezas;
    public FondosM Fondo;
    public ocultar Pista;
    public ColisionesPlayer Caja;

    public Nivel()
    {
        Escena.Nueva();
        // Created right after Nueva empties the scene list, so the frame step finds this script
        // along with the rest.
        new GameObject("Estado").AddComponent<StaticsVariables>();

        // The ground's top is where the player's feet stand at the start; the platform is one-way.
        Colisionador(Objeto("Suelo", 20.0f, -4.56f, 0.0f), 60.0f, 1.0f, false);
        // Ground top is -4.56 + 1.0 / 2 = -4.06, which is -3.46 less half the player's 1.2 height.
        // The platform top is -3.1 + 0.1 = -3.0, over x from -1 to 7, so standing on it puts the
        // player at y -2.4. The physics step only stops bodies coming down onto a top, which is
        // what makes it one-way.
        Colisionador(Objeto("Plataforma", 3.0f, -3.1f, 0.0f), 8.0f, 0.2f, false);

        Jugador = Objeto("Jugador", -3.45f, -3.46f, -9.0f);
        Jugador.tag = "Respawn";
        // Gravity scale 2 means the physics step takes 9.81 * 2 * 0.02 = 0.3924 off the vertical
        // speed each frame.
        Rigidbody2D cuerpo = Jugador.AddComponent<Rigidbody2D>();
        cuerpo.gravityScale = 2.0f;
        // The physics step finds this through GetComponent<Collider2D>, since PolygonCollider2D
        // derives from it.
        Jugador.AddComponent<PolygonCollider2D>().size = new Vector2(0.8f, 1.2f);
        Control = Jugador.AddComponent<JugadorControl>();
        Control.Player = cuerpo;
        Control.animaciones = Jugador.AddComponent<Animator>();
        Control.minx = Objeto("minx", -5.0f, 0.0f, 0.0f);
        // Same as the player's start height on the ground; the tests expect the collider to return
        // at once at this height.
        Control.minp = -3.46f;
        Control.VelocidadX = 5.0f;
        Control.SaltoDistancia = 8.0f;
        Control.caidaS = 0.25f;
        Control.XP = Jugador;

        // MCX and MCB below repeat this start x and y; the tests expect the camera never to go
        // left of -2.57.
        GameObject camara = Objeto("Camara", -2.57f, -1.32f, -10.0f);
        Control.XC = camara;
        Camara = camara.AddComponent<CamaraFollow>();
        Camara.Personaje = Jugador;
        Camara.camara = camara;
        Camara.Texturainfinita = true;
        Camara.FondoC = Objeto("Ciudad", 0.0f, 0.0f, 5.0f);
        Camara.FondoC.AddComponent<SpriteRenderer>();
        Camara.FondoL = Objeto("Luna", 0.0f, 0.0f, 6.0f);
        Camara.FondoL.AddComponent<SpriteRenderer>();
        Camara.MCX = Objeto("MCX", -2.57f, 0.0f, 0.0f);
        Camara.MCB = Objeto("MCB", 0.0f, -1.32f, 0.0f);

        // Bottles stand on the platform, above the head of a player walking on the ground.
        Cervezas = Objeto("Cervezas", 0.0f, 0.0f, 0.0f).AddComponent<SpawnCervezas>();
        Cervezas.caja = new List<GameObject>();
        for (int i = 0; i < 3; i++)
        {
            // Bottles sit at x 0.5, 2.5 and 4.5 with boxes spanning y -2.5 to -1.9. A player on
            // the ground reaches up only to -3.46 + 0.6 = -2.86, so no overlap. On the platform
            // the player spans -3.0 to -1.8 and does overlap.
            GameObject cerveza = Objeto("Cerveza" + i, 0.5f + 2.0f * i, -2.2f, 0.0f);
            cerveza.tag = "Cerveza";
            Colisionador(cerveza, 0.4f, 0.6f, true);
            Cervezas.caja.Add(cerveza);
        }
        GameObject meta = Objeto("Meta", 9.0f, -3.0f, 0.0f);
        meta.tag = "Finish";
        // The 3-high box spans y -4.5 to -1.5, so it reaches a player walking on the ground.
        Colisionador(meta, 0.5f, 3.0f, true);

        // The losing test expects the player to end at this x and y, with z kept at -9.
        Objeto("AAEnd", 0.0f, -3.46f, 5.0f).AddComponent<AAEnd>().Player = Jugador;

        GameObject canvas = Objeto("Canvas", 0.0f, 0.0f, 0.0f);
        Mensaje = canvas.AddComponent<MensajeFinal>();
        Mensaje.CanvasPlay = canvas.AddComponent<Animator>();
        Mensaje.Mensaje = canvas.AddComponent<Text>();
        Mensaje.FrasesProfundas = new List<string> { "Hoy no fue, pero mañana vuelves a intentarlo.", "Cada caída enseña algo: levántate otra vez." };
        Mensaje.FrasesVictoriosas = new List<string> { "¡Lo lograste! Llegaste sin que nada te detuviera." };
        Mensaje.FrasesIntermedias = new List<string>();

        GameObject medidor = Objeto("Medidor", 0.0f, 0.0f, 0.0f);
        Medidor = medidor.AddComponent<cervezaanimacion>();
        Medidor.cerveza = medidor.AddComponent<Animator>();

        GameObject fondo = Objeto("FondoMovil", 0.0f, 0.0f, 7.0f);
        fondo.AddComponent<SpriteRenderer>();
        Fondo = fondo.AddComponent<FondosM>();

        GameObject pista = Objeto("Pista", -1.5f, -3.46f, 0.0f);
        pista.AddComponent<SpriteRenderer>();
        // The trigger spans x -2 to -1, right of the player's start edge at -3.45 + 0.4 = -3.05.
        Colisionador(pista, 1.0f, 2.0f, true);
        Pista = pista.AddComponent<ocultar>();

        // Falls from above onto the piso trigger, away from the player's path.
        GameObject piso = Objeto("Piso", -8.0f, -3.0f, 0.0f);
        piso.tag = "piso";
        piso.AddComponent<SpriteRenderer>().size = new Vector2(1.0f, 0.5f);
        Colisionador(piso, 1.0f, 0.5f, true);
        // Caja has no Rigidbody2D, so the physics step never moves it; any fall comes from its own
        // script. The tests expect it to rest at y -2.5, where its bottom, -2.5 - 0.25, meets the
        // piso top, -3 + 0.25.
        GameObject caja = Objeto("Caja", -8.0f, 2.0f, 0.0f);
        Colisionador(caja, 0.5f, 0.5f, false);
        Caja = caja.AddComponent<ColisionesPlayer>();
        Caja.caida = 0.1f;
    }

    /// <summary>
    /// The scene's retry button: the calls that it makes, in its order.
    /// </summary>
    public void Reiniciar()
    {
        Control.Reset();
        Cervezas.Spawn();
        Mensaje.resetM();
    }

    /// <summary>
    /// The GameObject constructor adds the object to Escena's list, so placing it here also
    /// registers it for the frame step.
    /// </summary>
    static GameObject Objeto(string nombre, float x, float y, float z)
    {
        GameObject objeto = new GameObject(nombre);
        objeto.transform.position = new Vector3(x, y, z);
        return objeto;
    }

    /// <summary>
    /// The box is centred on the object's position. A trigger only raises enter and exit messages,
    /// while a solid box can hold a body falling onto its top.
    /// </summary>
    static void Colisionador(GameObject objeto, float ancho, float alto, bool trigger)
    {
        Collider2D colisionador = objeto.AddComponent<Collider2D>();
        colisionador.size = new Vector2(ancho, alto);
        colisionador.isTrigger = trigger;
    }
}
