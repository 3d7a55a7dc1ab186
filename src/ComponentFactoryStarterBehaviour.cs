/*
 * Installs the Vuforia component factory in Awake, ahead of Start calls.
 */
using UnityEngine;

public class ComponentFactoryStarterBehaviour : MonoBehaviour
{
    void Awake()
    {
        BehaviourComponentFactory.Instance = new VuforiaBehaviourComponentFactory();
    }
}
