using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Brings back the bottle objects that pickups deactivated.
/// </summary>
public class SpawnCervezas : MonoBehaviour
{
    public List<GameObject> caja;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void Spawn()
    {
        // Reactivates every listed bottle, including ones never picked up.
        for(int i =0; i < caja.Count; i++)
        {
            caja[i].SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
