/*
 * Static game state shared by all scripts: lives, time, and win.
 */
using UnityEngine;

public class StaticsVariables : MonoBehaviour
{
    public static int vidas = 3;
    public static float Tiempo = 0.0f;
    public static bool Ganar=false;
}
