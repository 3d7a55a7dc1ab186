/*
 * Concrete webcam behaviour; it can only sit on an object with a Camera.
 */
using UnityEngine;


[RequireComponent(typeof(Camera))]
public class WebCamBehaviour : WebCamAbstractBehaviour
{
}
