/*
 * Hides and locks the mouse cursor, and locks it again every frame and on mouse clicks.
 */
using UnityEngine;
using System;

[Serializable]
public class CursorScript : MonoBehaviour
{
	public void Start ()
	{
		Screen.showCursor = false;
		Screen.lockCursor = true;
		

	
	}

	public void Update ()
	{
	Screen.lockCursor = true;
	}

	public void OnMouseDown ()
	{
		Screen.lockCursor = true;
	
	}

	}
