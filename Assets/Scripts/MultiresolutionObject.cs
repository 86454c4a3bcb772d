/*
 * Looks up and stores this object's GUITexture component in Start.
 */
using UnityEngine;

public class MultiresolutionObject : MonoBehaviour {
		
	private GUITexture texture;
		
	void Start ()
	{
		texture = transform.GetComponent<GUITexture>();
	}
}
