// Stand-in for the Cartoon FX pack's CFX3_Demo_Translate script, which is not in the repository.
// The project only switches it off (enabled = false) when an effect stops.
using UnityEngine;

public class CFX3_Demo_Translate : MonoBehaviour
{
}
