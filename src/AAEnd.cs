using UnityEngine;

/// <summary>
/// Holds the player at this object's position for as long as no lives remain, so the loss pose
/// shows in place.
/// </summary>
public class AAEnd : MonoBehaviour
{
    public GameObject Player;
    Vector3 thisplace;
    // Start is called before the first frame update
    void Start()
    {
        thisplace = transform.position;
        // Keeps the player's z so the sprite stays on its own depth layer when moved here.
        thisplace = new Vector3(thisplace.x,thisplace.y,Player.transform.position.z);                   
    }

    // Update is called once per frame
    void Update()
    {
        if(StaticsVariables.vidas == 0)
        {
            Player.transform.position = thisplace;
        }
    }
}
