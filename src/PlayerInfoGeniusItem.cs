using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;
using IxdeZo.UI;

/// <summary>
/// Currently has only empty Start and Update methods.
/// </summary>
public class PlayerInfoGeniusItem : MonoBehaviour {



    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
