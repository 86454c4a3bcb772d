using UnityEngine;

/// <summary>
/// A touch button. Unity's OnMouseDown raises TouchDown_Click_Event and OnMouseUp raises TouchUp_Click_Event, each
/// with this button's GameObject.
/// </summary>
public class DialogButton : MonoBehaviour {
	
	public delegate void ClickHandler (GameObject sender);
	public event ClickHandler TouchDown_Click_Event;
	public event ClickHandler TouchUp_Click_Event;
	
	void OnMouseDown ()
	{
		if (TouchDown_Click_Event != null)
			TouchDown_Click_Event (gameObject);
	}
	
	void OnMouseUp ()
	{
		if (TouchUp_Click_Event != null)
			TouchUp_Click_Event (gameObject);
	}
}
