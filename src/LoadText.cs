/*
 * Declares a static Load method that takes a path and does nothing.
 */
using UnityEngine;

public class LoadText {

    public static void Load(string path)
    {

    }
}
