/*
 * xUnit tests that play a fresh Nivel frame by frame with held keys. They check positions, speeds,
 * animator states, lives, messages, the camera and the backgrounds. Jugar holds one set of keys
 * for a number of frames. TomarPrimeraCerveza, Perder and Ganar are the key sequences that reach a
 * bottle, a loss and the goal, which the later tests reuse.
 */
using UnityEngine;
using Xunit;

// The scripts share static state (StaticsVariables), so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test per job of shared/JOBS.md, played on a fresh Nivel with keys through the frame step,
/// then the rules that the jobs rest on.
/// </summary>
public class Pruebas
{
    readonly Nivel nivel;

    /// <summary>
    /// xUnit makes a new instance per test, so every test builds its own scene. The static fields
    /// outlive a scene, so they are reset first.
    /// </summary>
    public Pruebas()
    {
        StaticsVariables.vidas = 3;
        StaticsVariables.Ganar = false;
        nivel = new Nivel();
    }

    /// <summary>
    /// The same keys are held every frame, so a key counts as newly pressed only on the first frame
    /// of each call.
    /// </summary>
    static void Jugar(int cuadros, params KeyCode[] teclas)
    {
        for (int i = 0; i < cuadros; i++)
        {
            Escena.Fotograma(teclas);
        }
    }

    Vector3 Posicion { get { return nivel.Jugador.transform.position; } }
    Vector2 Velocidad { get { return nivel.Control.Player.velocity; } }
    string Animacion { get { return nivel.Control.animaciones.estado; } }
    /// <summary>
    /// When disabled, the physics step drops this collider, so the player falls through solid tops.
    /// </summary>
    bool Colisionador { get { return nivel.Jugador.GetComponent<PolygonCollider2D>().enabled; } }

    /// <summary>
    /// Jumps onto the platform from the left and walks over the first bottle.
    /// </summary>
    static void TomarPrimeraCerveza()
    {
        // The jump frame keeps D held so the player keeps moving right onto the platform.
        Jugar(25, KeyCode.D);
        Jugar(1, KeyCode.D, KeyCode.W);
        Jugar(12, KeyCode.D);
    }

    /// <summary>
    /// Walks over all three bottles, then lets the player come to rest.
    /// </summary>
    static void Perder()
    {
        TomarPrimeraCerveza();
        // Walking on passes the other two bottles, taking lives from 3 to 0; the frames with no
        // keys let the player come to rest.
        Jugar(50, KeyCode.D);
        Jugar(40);
    }

    static void Ganar()
    {
        Jugar(150, KeyCode.D);
        Jugar(40);
    }

    [Fact]
    public void Caminar_acelera_gira_y_se_detiene()
    {
        // 0.4 * 9.81 * 2 * 0.02 = 0.15696 of horizontal speed lost per grounded frame.
        float freno = Escena.Rozamiento * Escena.Gravedad * nivel.Control.Player.gravityScale * Time.deltaTime;
        Jugar(1, KeyCode.D);
        Assert.Equal(2.5f, Velocidad.x);
        Assert.Equal("walk", Animacion);
        Assert.Equal(0.0f, nivel.Jugador.transform.localEulerAngles.y);
        Jugar(1, KeyCode.RightArrow);
        // Physics runs before Update in a frame, so friction comes off first: 2.5 - 0.157 + 0.5 ≈
        // 2.843.
        Assert.Equal(2.5f - freno + 0.5f, Velocidad.x, 4);
        bool tope = false;
        for (int i = 0; i < 20; i++)
        {
            Jugar(1, KeyCode.D);
            // Friction lowers the speed again each frame before Update, so the test only asks
            // whether 5.0 was reached at some frame.
            tope |= Velocidad.x == 5.0f;
        }
        Assert.True(tope);
        Jugar(1, KeyCode.LeftArrow);
        Assert.Equal(180.0f, nivel.Jugador.transform.localEulerAngles.y);
        Jugar(40);
        Assert.Equal(0.0f, Velocidad.x);
        Assert.Equal("idle", Animacion);
    }

    [Fact]
    public void Saltar_una_vez_en_el_aire_y_otra_al_aterrizar()
    {
        Jugar(1, KeyCode.W);
        Assert.Equal(8.0f, Velocidad.y);
        Assert.Equal("jump", Animacion);
        Jugar(1);
        Jugar(1, KeyCode.UpArrow);
        // W held on the next frame is not a new press, and UpArrow in the air must not restart the
        // jump at 8.
        Assert.True(Velocidad.y < 8.0f);
        Jugar(25);
        Assert.Equal("fall", Animacion);
        Jugar(1, KeyCode.W);
        Assert.True(Velocidad.y < 0.0f);
        Jugar(30);
        Assert.Equal(0.0f, Velocidad.y);
        Assert.Equal("idle", Animacion);
        // The 30 frames with no keys make this W a new press after landing.
        Jugar(1, KeyCode.W);
        Assert.Equal(8.0f, Velocidad.y);
    }

    [Fact]
    public void Bajar_atraviesa_la_plataforma_y_el_colisionador_vuelve_tras_caidaS()
    {
        // x 6 is inside the platform's span, and y -2.4 stands on its top.
        nivel.Jugador.transform.position = new Vector3(6.0f, -2.4f, -9.0f);
        Jugar(5);
        Assert.Equal(-2.4f, Posicion.y, 3);
        Jugar(1, KeyCode.S);
        Assert.False(Colisionador);
        // caidaS is 0.25 s, or 12.5 frames of 0.02 s. The collider stays off through the S frame
        // and 11 more, and is back on the 13th.
        Jugar(11);
        Assert.False(Colisionador);
        Assert.True(Posicion.y < -2.5f);
        Jugar(1);
        Assert.True(Colisionador);
        Jugar(30);
        // After dropping through, the player lands on the ground at its standing height.
        Assert.Equal(-3.46f, Posicion.y, 2);
        Assert.Equal(0.0f, Velocidad.y);
    }

    [Fact]
    public void Escape_cierra_el_juego()
    {
        Jugar(1, KeyCode.Escape);
        Assert.True(Application.cerrada);
    }

    [Fact]
    public void Tocar_una_cerveza_la_oculta_y_quita_una_vida()
    {
        TomarPrimeraCerveza();
        Assert.Equal(2, StaticsVariables.vidas);
        // Only the bottle at x 0.5 was touched; the one at 2.5 stays active.
        Assert.False(nivel.Cervezas.caja[0].activeSelf);
        Assert.True(nivel.Cervezas.caja[1].activeSelf);
    }

    [Fact]
    public void El_medidor_toca_un_clip_por_cambio_de_vidas()
    {
        Animator medidor = nivel.Medidor.cerveza;
        TomarPrimeraCerveza();
        Assert.Equal("cervezavida", medidor.estado);
        // Clearing the state shows that a frame without a change in lives plays nothing.
        medidor.estado = null;
        Jugar(1, KeyCode.D);
        Assert.Null(medidor.estado);
        Jugar(20, KeyCode.D);
        Assert.Equal(1, StaticsVariables.vidas);
        Assert.Equal("cervezavida2", medidor.estado);
        Jugar(30, KeyCode.D);
        Assert.Equal("cervezavida3", medidor.estado);
        nivel.Reiniciar();
        // After the retry, one frame plays the clip for 3 lives.
        Jugar(1);
        Assert.Equal("cervezavida0", medidor.estado);
    }

    [Fact]
    public void Ganar_en_la_meta_muestra_la_frase_y_luego_el_texto_fijo()
    {
        Ganar();
        Assert.True(StaticsVariables.Ganar);
        Assert.Equal("win", Animacion);
        Assert.Equal(nivel.Mensaje.FrasesVictoriosas[0], nivel.Mensaje.Mensaje.text);
        Jugar(1, KeyCode.W);
        // Once the game is won, W no longer gives any upward speed.
        Assert.Equal(0.0f, Velocidad.y);
        nivel.Reiniciar();
        Assert.False(StaticsVariables.Ganar);
        Ganar();
        // FrasesVictoriosas holds one phrase, so the second win expects the fixed text.
        Assert.StartsWith("Hola amigo", nivel.Mensaje.Mensaje.text);
    }

    [Fact]
    public void Perder_deja_al_jugador_en_AAEnd_y_muestra_cada_frase_y_luego_el_texto_fijo()
    {
        Perder();
        Assert.Equal("loser", Animacion);
        Assert.Equal(0.0f, Posicion.x);
        Assert.Equal(-3.46f, Posicion.y);
        Assert.Equal(-9.0f, Posicion.z);
        Assert.Equal(nivel.Mensaje.FrasesProfundas[0], nivel.Mensaje.Mensaje.text);
        nivel.Reiniciar();
        Perder();
        Assert.Equal(nivel.Mensaje.FrasesProfundas[1], nivel.Mensaje.Mensaje.text);
        nivel.Reiniciar();
        Perder();
        // The two FrasesProfundas phrases are used up, so the third loss expects the fixed text.
        Assert.Equal("Avisame cuando estes listo para cambiar.", nivel.Mensaje.Mensaje.text);
    }

    [Fact]
    public void Reiniciar_devuelve_vidas_posiciones_cervezas_y_el_siguiente_mensaje()
    {
        Perder();
        nivel.Reiniciar();
        Assert.Equal(3, StaticsVariables.vidas);
        Assert.Equal(new Vector3(-3.45f, -3.46f, -9.0f), Posicion);
        Assert.Equal(new Vector3(-2.57f, -1.32f, -10.0f), nivel.Camara.transform.position);
        Assert.All(nivel.Cervezas.caja, cerveza => Assert.True(cerveza.activeSelf));
        Ganar();
        Assert.Equal(nivel.Mensaje.FrasesVictoriosas[0], nivel.Mensaje.Mensaje.text);
    }

    [Fact]
    public void La_camara_sigue_al_jugador_dentro_de_sus_limites_con_paralaje()
    {
        Jugar(1, KeyCode.D);
        // After one frame the camera is still at its start, so the first move is not followed.
        Assert.Equal(new Vector3(-2.57f, -1.32f, -10.0f), nivel.Camara.transform.position);
        Jugar(40, KeyCode.D);
        Vector3 camara = nivel.Camara.transform.position;
        Assert.Equal(Posicion.x, camara.x);
        Assert.Equal(-1.32f, camara.y);
        // Parallax offsets are the camera's shift from its start x of -2.57, divided by 20 for the
        // city and 30 for the moon.
        Assert.Equal((camara.x + 2.57f) / 20.0f, nivel.Camara.FC.mainTextureOffset.x, 4);
        Assert.Equal((camara.x + 2.57f) / 30.0f, nivel.Camara.FL.mainTextureOffset.x, 4);
        Jugar(100, KeyCode.A);
        // Walking left for 100 frames stops the camera at MCX's x, and the city offset returns to
        // zero.
        Assert.Equal(-2.57f, nivel.Camara.transform.position.x);
        Assert.Equal(0.0f, nivel.Camara.FC.mainTextureOffset.x, 4);
    }

    [Fact]
    public void El_fondo_se_desplaza_con_el_tiempo()
    {
        Jugar(10);
        // 10 frames of 0.02 s give an offset of 0.2.
        Assert.Equal(10 * Time.deltaTime, nivel.Fondo.Fondo.mainTextureOffset.x, 4);
    }

    [Fact]
    public void La_caja_cae_hasta_el_piso_y_se_queda()
    {
        Jugar(60);
        Assert.Equal(-2.5f, nivel.Caja.transform.position.y, 4);
        // Ten more frames check that the box stays put once it has landed.
        Jugar(10);
        Assert.Equal(-2.5f, nivel.Caja.transform.position.y, 4);
    }

    [Fact]
    public void La_pista_se_muestra_solo_mientras_el_jugador_la_cruza()
    {
        SpriteRenderer pista = nivel.Pista.GetComponent<SpriteRenderer>();
        Jugar(1);
        Assert.False(pista.enabled);
        Jugar(16, KeyCode.D);
        // After 16 frames walking right, the player's box overlaps the hint's span from -2 to -1;
        // 20 more frames take it past.
        Assert.True(pista.enabled);
        Jugar(20, KeyCode.D);
        Assert.False(pista.enabled);
    }

    [Fact]
    public void Los_topes_minp_y_minx_devuelven_el_colisionador_al_instante()
    {
        Jugar(1, KeyCode.S);
        // S on the ground drops the collider, but at minp it comes back on the next frame with no
        // fall.
        Assert.False(Colisionador);
        Jugar(1);
        Assert.True(Colisionador);
        Assert.Equal(-3.46f, Posicion.y);
        Jugar(1, KeyCode.S);
        Jugar(60, KeyCode.A);
        Assert.True(Colisionador);
        Assert.Equal(-5.0f, Posicion.x);
    }

    [Fact]
    public void No_se_baja_en_el_aire()
    {
        Jugar(1, KeyCode.W);
        Jugar(1, KeyCode.S);
        Assert.True(Colisionador);
    }

    [Fact]
    public void Las_vidas_no_bajan_de_cero()
    {
        Jugar(1);
        StaticsVariables.vidas = 0;
        // The third bottle sits at (4.5, -2.2), so the player overlaps it on the next frame.
        nivel.Jugador.transform.position = nivel.Cervezas.caja[2].transform.position;
        Jugar(1);
        Assert.Equal(0, StaticsVariables.vidas);
        Assert.False(nivel.Cervezas.caja[2].activeSelf);
    }

    [Fact]
    public void Perder_cuenta_antes_que_ganar()
    {
        // One frame runs first so that every Start has run before the statics are forced.
        Jugar(1);
        StaticsVariables.Ganar = true;
        StaticsVariables.vidas = 0;
        Jugar(1);
        // With both Ganar true and zero lives, the loss result is expected.
        Assert.Equal("loser", Animacion);
        Assert.Equal(nivel.Mensaje.FrasesProfundas[0], nivel.Mensaje.Mensaje.text);
    }
}
