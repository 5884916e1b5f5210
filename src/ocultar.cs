/*
 * Hides this sprite at start and shows it only while a Respawn-tagged collider overlaps its
 * trigger.
 */
using UnityEngine;

public class ocultar : MonoBehaviour
{
    void Start()
    {
        gameObject.GetComponent<SpriteRenderer>().enabled = false;
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.tag.Equals("Respawn"))
        {
            gameObject.GetComponent<SpriteRenderer>().enabled = true;
        }
    }

    void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.tag.Equals("Respawn"))
        {
            gameObject.GetComponent<SpriteRenderer>().enabled = false;
        }
    }
}
