/*
 * Loops a 1.5-second tween on this object that grows it to scale 25 while fading it to invisible.
 */
using UnityEngine;

public class BlinkingScript : MonoBehaviour {
	
	void Start () {
		iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(25, 25, 25), "time", 1.5f, "looptype", iTween.LoopType.loop));
		iTween.FadeTo(gameObject, iTween.Hash("amount", 0, "time", 1.5f, "looptype", iTween.LoopType.loop));
	}
}
