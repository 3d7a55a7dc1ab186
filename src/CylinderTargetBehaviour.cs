/// <summary>
/// A concrete subclass that adds nothing to CylinderTargetAbstractBehaviour.
/// </summary>
public class CylinderTargetBehaviour : CylinderTargetAbstractBehaviour
{
}
