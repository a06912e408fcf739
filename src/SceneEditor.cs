/*
 * Scene component whose Start does only what SceneClass.Start does.
 */
using UnityEngine;

public class SceneEditor : SceneClass
{
    protected override void Start()
    {
        base.Start();
    }
}
