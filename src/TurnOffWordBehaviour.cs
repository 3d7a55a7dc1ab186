using UnityEngine;

public class TurnOffWordBehaviour : MonoBehaviour
{
    void Awake()
    {
        // Neither this object's mesh nor its optional "Text" child is drawn once QCAR is enabled.
        // FindChild returns null when that child is absent.
        if (QCARRuntimeUtilities.IsQCAREnabled())
        {
            // Remove the mesh renderer of this text instance
            MeshRenderer meshRenderer = GetComponent<MeshRenderer>();
            Destroy(meshRenderer);

            // Destroy the "Text" child object if there is one
            Transform textChild = transform.FindChild("Text");
            if (textChild != null)
            {
                Destroy(textChild.gameObject);
            }
        }
    }
}
