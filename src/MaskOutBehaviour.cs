using UnityEngine;

public class MaskOutBehaviour : MaskOutAbstractBehaviour
{
    void Start()
    {
        // Materials are swapped only when IsQCAREnabled is true. Every submesh slot receives the
        // same mask material, so the slot count is unchanged.
        if (QCARRuntimeUtilities.IsQCAREnabled())
        {
            var materialCount = renderer.materials.Length;

            // We want to avoid instantiating a new material here
            // to avoid breaking batching, when the mask-out is NOT rendered
            // (which is the default startup case!)
            if (materialCount == 1)
            {
                renderer.sharedMaterial = maskMaterial;
            }
            else
            {
                var maskMaterials = new Material[materialCount];
                for (int i = 0; i < materialCount; ++i)
                {
                    maskMaterials[i] = maskMaterial;
                }
                renderer.sharedMaterials = maskMaterials;
            }
        }
    }
}
