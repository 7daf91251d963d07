/*
 * Turns this object every frame so that its forward axis points at Target's position.
 */
using System;
using UnityEngine;


[Serializable]
public class LookAtTarget : MonoBehaviour
{
    public Transform Target;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        base.transform.LookAt(Target.position);
    }
}
