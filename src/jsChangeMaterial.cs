/*
 * An empty per-frame hook; the component does nothing while running.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class jsChangeMaterial : MonoBehaviour
{
	public virtual void Update()
	{
	}
}
