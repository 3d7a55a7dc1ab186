/*
 * Supplies the concrete behaviour classes to the Vuforia runtime. ComponentFactoryStarterBehaviour
 * installs an instance as BehaviourComponentFactory.Instance. Each method then adds the matching
 * concrete component to the given game object and returns it typed as its abstract base.
 */
using UnityEngine;


public class VuforiaBehaviourComponentFactory : IBehaviourComponentFactory
{
    /// <summary>
    /// AddComponent always attaches a new component, so calling a method twice on one object leaves
    /// two of that behaviour.
    /// </summary>
    public MaskOutAbstractBehaviour AddMaskOutBehaviour(GameObject gameObject)
    {
        return gameObject.AddComponent<MaskOutBehaviour>();
    }

    public VirtualButtonAbstractBehaviour AddVirtualButtonBehaviour(
                                            GameObject gameObject)
    {
        return gameObject.AddComponent<VirtualButtonBehaviour>();
    }

    public TurnOffAbstractBehaviour AddTurnOffBehaviour(GameObject gameObject)
    {
        return gameObject.AddComponent<TurnOffBehaviour>();
    }

    public ImageTargetAbstractBehaviour AddImageTargetBehaviour(
                                            GameObject gameObject)
    {
        return gameObject.AddComponent<ImageTargetBehaviour>();
    }

    public MarkerAbstractBehaviour AddMarkerBehaviour(GameObject gameObject)
    {
        return gameObject.AddComponent<MarkerBehaviour>();
    }

    public MultiTargetAbstractBehaviour AddMultiTargetBehaviour(
                                            GameObject gameObject)
    {
        return gameObject.AddComponent<MultiTargetBehaviour>();
    }

    public CylinderTargetAbstractBehaviour AddCylinderTargetBehaviour(
                                               GameObject gameObject)
    {
        return gameObject.AddComponent<CylinderTargetBehaviour>();
    }

    public WordAbstractBehaviour AddWordBehaviour(GameObject gameObject)
    {
        // Returns WordBehaviour, the empty subclass in this program, under the
        // WordAbstractBehaviour type the caller expects.
        return gameObject.AddComponent<WordBehaviour>();
    }
}
