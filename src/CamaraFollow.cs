/*
 * Keeps this object trailing the character while never going left of MCX or below MCB, and scrolls
 * two background textures by how far it moved this frame. When Texturainfinita is set, Start
 * caches the two sprite materials and their offsets, and each Update nudges those offsets
 * horizontally.
 */
using UnityEngine;

public class CamaraFollow : MonoBehaviour
{
    public GameObject Personaje;
    public GameObject camara;
    float aux;
    public bool Texturainfinita;

    public bool X; public bool Y;

    public GameObject FondoC;
    public GameObject FondoL;

    public Material FC;
    public Material FL;

    public float Resistencia;

    public Vector2 XYDCiudad;
    public Vector2 XYDLuna;

    public GameObject MCB;
    public GameObject MCX;

    // Start is called before the first frame update
    void Start()
    {
        if (Texturainfinita)
        {
            // Reading the material here gives each background its own material, so changing the
            // offset affects only that sprite.
            FC = FondoC.gameObject.GetComponent<SpriteRenderer>().material;
            FL = FondoL.gameObject.GetComponent<SpriteRenderer>().material;

            XYDCiudad = FC.mainTextureOffset;
            XYDLuna = FL.mainTextureOffset;
        }
    }

    public void moverC(float a, float b)
    {
        if (Texturainfinita)
        { 
            // The divisor sets parallax speed: moving 1 unit right adds 0.05 to the city offset
            // but only about 0.033 to the moon.
            XYDCiudad.x += ((a - b)/20.0f);
            FC.mainTextureOffset = XYDCiudad;
        }
    }

    public void moverL(float a, float b)
    {
        if (Texturainfinita)
        { 
            XYDLuna.x += ((a - b)/30.0f);
            FL.mainTextureOffset = XYDLuna;
        }
    }

    /// <summary>
    /// Returns the larger of the two values, acting as a lower bound.
    /// </summary>
    public float Evaluar(float min, float pointH)
    {
        if (pointH < min)
        {
            return min;
        }
        return pointH;
    }
    
    // Update is called once per frame
    void Update()
    {
        Vector2 xy = new Vector2(gameObject.transform.position.x, gameObject.transform.position.y);

        // Old x was saved above so the offset change uses this frame's real displacement after
        // clamping.
        gameObject.transform.position = new Vector3(Evaluar(MCX.transform.position.x,Personaje.transform.position.x), Evaluar(MCB.transform.position.y, Personaje.transform.position.y), gameObject.transform.position.z);

        moverC(transform.position.x, xy.x);

        moverL(transform.position.x, xy.x);
    }
}
