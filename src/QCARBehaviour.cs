/*
 * Vuforia camera behaviour whose constructor gives the inherited field an AndroidUnityPlayer.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class QCARBehaviour : QCARAbstractBehaviour
{
    private QCARBehaviour()
    {
        mAndroidUnityPlayer = new AndroidUnityPlayer();
    }
}
