/*
 * Stretches the top and bottom bars to the camera aspect times the left bar's y scale, then sets
 * the left and right bars' x to plus and minus a twentieth of that width.
 */
using UnityEngine;

public class Frame : MonoBehaviour {
	public Transform FrameTop;
	public Transform FrameBottom;
	public Transform FrameLeft;
	public Transform FrameRight;
	public Camera mainCamera;
	// Use this for initialization
	void Start () {
		FrameTop.localScale= new Vector3(mainCamera.aspect * FrameLeft.localScale.y * 1.11f,0.5f,1);
		FrameBottom.localScale = FrameTop.localScale;
		FrameLeft.position = new Vector3(FrameTop.localScale.x/20, 0.3f, 0);
		FrameRight.position = new Vector3(FrameTop.localScale.x/-20, 0.3f, 0);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
