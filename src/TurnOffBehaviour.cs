/*
 * When QCAR is enabled, this removes the object's MeshRenderer and MeshFilter in Awake, so the
 * object's mesh is not drawn at runtime.
 */
using UnityEngine;

public class TurnOffBehaviour : TurnOffAbstractBehaviour
{
    void Awake()
    {
        if (QCARRuntimeUtilities.IsQCAREnabled())
        {
            // Disable mesh renderer:
            MeshRenderer meshRenderer = GetComponent<MeshRenderer>();
            Destroy(meshRenderer);

            // Disable mesh filter:
            MeshFilter meshFilter = GetComponent<MeshFilter>();
            Destroy(meshFilter);
        }
    }
}
