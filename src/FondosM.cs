using UnityEngine;

/// <summary>
/// Scrolls its sprite's texture sideways continuously, one texture unit per second.
/// </summary>
public class FondosM : MonoBehaviour
{
    public Material Fondo;
    public float desplazar;
    public Vector2 XYD;

    // Start is called before the first frame update
    void Start()
    {
        // Reading material makes a per-renderer instance, so offsets here leave other sprites
        // alone.
        Fondo = GetComponent<SpriteRenderer>().material;
        XYD = Fondo.mainTextureOffset;
    }

    // Update is called once per frame
    void Update()
    {
        XYD.x += Time.deltaTime;

        Fondo.mainTextureOffset = XYD;
    }
}
