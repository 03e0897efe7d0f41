/*
 * Defines a MonoBehaviour whose Start and Update methods are empty.
 */
using UnityEngine;

public  class taskButtonUI : MonoBehaviour
{

    void Start()
    {

    }

    void Update()
    {

    }
}
