/*
 * Makes the object fall a fixed amount each frame until it touches a floor-tagged trigger, then
 * stands it on top of that floor.
 */
using UnityEngine;

public class ColisionesPlayer : MonoBehaviour
{
    public float caida;
    public bool infloor;

    void Start()
    {
    
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        Debug.Log("colision");
        if (collision.gameObject.tag.Equals("piso"))
        {
            // Puts the object's y at the floor's y plus its sprite height.
            gameObject.transform.position = new Vector3(gameObject.transform.position.x, (collision.gameObject.transform.position.y + collision.gameObject.GetComponent<SpriteRenderer>().size.y), gameObject.transform.position.z);
            infloor = true;
            Debug.Log("piso");
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Falls caida units per frame, so the fall speed depends on frame rate.
        if (infloor) { }
        else
        { gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y - caida, gameObject.transform.position.z); }
    }
}
