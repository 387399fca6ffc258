/*
 * Sets orthographic size from the aspect ratio so the visible half-width stays fixed: 3.95 in
 * landscape, 1.36 in portrait.
 */
using UnityEngine;
 
[ExecuteInEditMode]
public class WidthFixedCamera : MonoBehaviour {

    public float aspekt;

void Update () 
{
	    if(Screen.width > Screen.height) // Landscape view
        {
            aspekt = 3.95f;
        }
        else // Portrait view
        {
            aspekt = 1.36f;
        }
        camera.orthographicSize = aspekt / camera.aspect; // Keep this!
}
}
