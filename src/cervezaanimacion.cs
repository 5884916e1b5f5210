/*
 * Plays a life-display clip each time the shared lives count changes, using ultima to notice the
 * change.
 */
using UnityEngine;

public class cervezaanimacion : MonoBehaviour
{
    public Animator cerveza;
    /// <summary>
    /// Starts at 3 to match the reset in Start, so no clip plays at three lives until another value
    /// has been seen.
    /// </summary>
    public int ultima = 3;
    // Start is called before the first frame update
    void Start()
    {
        StaticsVariables.vidas = 3;
    }

    // Update is called once per frame
    void Update()
    {
        
        // Each case plays once per change: going 3 to 2 plays its clip one time, and values
        // outside 0–3 are ignored.
        switch(StaticsVariables.vidas)
        {
            case 0:
                if (ultima != StaticsVariables.vidas)
                {
                    ultima = StaticsVariables.vidas;
                    cerveza.Play("cervezavida3");
                }
            break;
            case 1:
                if (ultima != StaticsVariables.vidas)
                {
                    ultima = StaticsVariables.vidas;
                    cerveza.Play("cervezavida2");
                }
            break;
            case 2:
                if (ultima != StaticsVariables.vidas)
                {
                    ultima = StaticsVariables.vidas;
                    cerveza.Play("cervezavida");
                }
            break;
            case 3:
                if (ultima != StaticsVariables.vidas)
                {
                    ultima = StaticsVariables.vidas;
                    cerveza.Play("cervezavida0");
                }
            break;
        }
        
    }
}
