// Stand-in for an effects pack's moving effect.
using UnityEngine;

public class CFX_Demo_Translate : MonoBehaviour
{
}
