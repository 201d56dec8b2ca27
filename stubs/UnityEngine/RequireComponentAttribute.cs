// Stand-in for Unity's RequireComponent attribute.
using System;

namespace UnityEngine;

public class RequireComponentAttribute : Attribute
{
    public RequireComponentAttribute(Type type)
    {
    }
}
