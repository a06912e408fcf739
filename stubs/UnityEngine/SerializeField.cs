// Stand-in for the Unity engine: marks a private field as saved with its object.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Class)]
    public sealed class SerializeField : Attribute
    {
    }
}
