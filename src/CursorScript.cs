using UnityEngine;
using System;

[Serializable]
public class CursorScript : MonoBehaviour
{
	public void Start ()
	{
		// These copies of the mouse position are changed but never applied.
		Vector3 tempMousePos = Input.mousePosition;
		tempMousePos.x = Screen.width / 2;
		
		
		Vector3 tempMousePos2 = Input.mousePosition;
		tempMousePos2.y = Screen.height / 2;
		
		
		Screen.showCursor = false;
		// The lock is set again every frame in Update, since focus loss can release it.
		Screen.lockCursor = true;
		

	
	}

	public void Update ()
	{
	Screen.lockCursor = true;
	}

	public void OnMouseDown ()
	{
	
		Vector3 tempMousePos = Input.mousePosition;
		tempMousePos.x = Screen.width / 2;
		
		Vector3 tempMousePos2 = Input.mousePosition;
		tempMousePos2.y = Screen.height / 2;
	
		Screen.lockCursor = true;
	
	}

	}
