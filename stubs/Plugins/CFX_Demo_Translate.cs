// Stand-in for an effects pack's moving effect: a Behaviour that can be disabled.
using UnityEngine;

public class CFX_Demo_Translate : MonoBehaviour
{
}
