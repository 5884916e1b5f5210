/*
 * Shows one end message per lose or win, taking the next line from a list each time and using a
 * fixed sentence once the list runs out.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MensajeFinal : MonoBehaviour
{
    public Animator CanvasPlay;
    public Text Mensaje;

    public List<string> FrasesProfundas;
    public List<string> FrasesVictoriosas;
    public List<string> FrasesIntermedias;

    /// <summary>
    /// Latch set when a message is shown, so it appears once until resetM clears it.
    /// </summary>
    bool mensaje;
    public int vecesmuerto = 0;
    public int VecesV=0;
    // Start is called before the first frame update
    void Start()
    {
    }

    public void resetM()
    {
        mensaje = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (StaticsVariables.vidas == 0)
        {
            if (!mensaje)
            {
                mensaje = true;
                // Example: with three entries, the fourth death gives index 3, which exceeds
                // Count-1 and uses the fallback text.
                if(vecesmuerto > FrasesProfundas.Count-1)
                {
                    Mensaje.text = "Avisame cuando estes listo para cambiar.";
                }else
                {
                    Mensaje.text = FrasesProfundas[vecesmuerto];
                }
                CanvasPlay.Play("Mensaje");
                vecesmuerto++;
            }
        }else
        if(StaticsVariables.Ganar)
        { 
            // The win branch runs only while lives are above zero, since the lose branch is
            // checked first.
            if (!mensaje)
            {
                mensaje = true;
                if (VecesV > FrasesVictoriosas.Count-1)
                {
                    Mensaje.text = "Hola amigo siempre es un gusto tenerte aquí aunque ya no te haga falta. Recuerda que siempre serás bienvenido con nosotros!!!";
                }
                else
                {
                    Mensaje.text = FrasesVictoriosas[VecesV];
                }
                CanvasPlay.Play("Mensaje");
                VecesV ++;
            }
        }
    }
}
