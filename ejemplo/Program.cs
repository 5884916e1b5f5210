/*
 * Drives the level from text: builds one Nivel, then turns each input line into held keys, runs
 * one frame, and prints Describir's state line. "reiniciar" runs Reiniciar as soon as it is read,
 * before that line's frame. The loop stops at end of input, or after the frame in which
 * Application.Quit was called.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Plays Unity's part: one line of standard input per frame holds the KeyCode names held in it, and
/// "reiniciar" clicks the retry button first; each frame prints one line of what happens.
/// </summary>
public static class Program
{
    public static void Main()
    {
        // Keeps the F2 and F3 output using '.' as the decimal mark on any machine.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Nivel nivel = new Nivel();
        int cuadro = 0;
        string linea;
        while ((linea = Console.ReadLine()) != null)
        {
            List<KeyCode> teclas = new List<KeyCode>();
            // Empty entries are dropped, so a blank line runs a frame with no keys held.
            foreach (string palabra in linea.Split(' ', StringSplitOptions.RemoveEmptyEntries))
            {
                if (palabra == "reiniciar")
                {
                    nivel.Reiniciar();
                }
                else if (Enum.TryParse(palabra, true, out KeyCode tecla))
                {
                    teclas.Add(tecla);
                }
                else
                {
                    Console.WriteLine("Tecla desconocida: " + palabra);
                }
            }
            Escena.Fotograma(teclas.ToArray());
            cuadro++;
            Console.WriteLine(Describir(cuadro, nivel));
            // Checked after printing, so the frame that quits still gets its line.
            if (Application.cerrada)
            {
                Console.WriteLine("Application.Quit: el juego termina.");
                return;
            }
        }
        Console.WriteLine("Fin de la entrada.");
    }

    static string Describir(int cuadro, Nivel nivel)
    {
        Vector3 jugador = nivel.Jugador.transform.position;
        Vector2 v = nivel.Control.Player.velocity;
        Vector3 camara = nivel.Camara.transform.position;
        // A null text leaves the field out entirely, while an empty text prints mensaje="".
        string mensaje = nivel.Mensaje.Mensaje.text == null ? "" : " mensaje=\"" + nivel.Mensaje.Mensaje.text + "\"";
        // Animators that have not played anything yet print "-"; z is printed with no decimals.
        return string.Format("{0} jugador=({1:F2},{2:F2},{3:F0}) v=({4:F2},{5:F2}) anim={6} vidas={7} Ganar={8} medidor={9} camara=({10:F2},{11:F2}) ciudad={12:F3} luna={13:F3} fondo={14:F2} pista={15} caja={16:F2}{17}",
            cuadro, jugador.x, jugador.y, jugador.z, v.x, v.y, nivel.Control.animaciones.estado ?? "-", StaticsVariables.vidas, StaticsVariables.Ganar,
            nivel.Medidor.cerveza.estado ?? "-", camara.x, camara.y, nivel.Camara.FC.mainTextureOffset.x, nivel.Camara.FL.mainTextureOffset.x,
            nivel.Fondo.Fondo.mainTextureOffset.x, nivel.Pista.GetComponent<SpriteRenderer>().enabled, nivel.Caja.transform.position.y, mensaje);
    }
}
