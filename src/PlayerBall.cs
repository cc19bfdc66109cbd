/*
 * Moves the player sprite to the pointer while the primary mouse button is held. It sets
 * GameManager.LOOSE when the sprite leaves the four frame objects' bounds or touches a spawned
 * ball, and it destroys itself once LOOSE is set. While GameManager.secondChanceTimer is between 0
 * and 3, it makes the sprite blink.
 */
using UnityEngine;

public class PlayerBall : MonoBehaviour
{
	Camera mainCam;
	
	GameObject frameTop;
	GameObject frameBottom;
	GameObject frameLeft;
	GameObject frameRight;
	
	SpriteRenderer render;
	
	Vector3 POS = Vector3.zero;
	
	void Start ()
	{
		mainCam = Camera.main;
		
		frameTop = GameObject.Find("FrameTop");
		frameBottom = GameObject.Find("FrameBottom");
		frameLeft = GameObject.Find("FrameLeft");
		frameRight = GameObject.Find("FrameRight");
		
		render = GetComponent<SpriteRenderer>();
	}
	
	void Update ()
	{
		if (GameManager.LOOSE)
		{
			// Destroy takes effect at the end of the frame, so the rest of this Update still runs.
			Destroy(gameObject);
		}
		
		if (Input.GetMouseButton(0))
		{
			POS = mainCam.ScreenPointToRay(Input.mousePosition).origin;
			POS.z = 0f;
			
			transform.position = POS;
		}
		
		// Compares the center against the frame objects' centers: above FrameTop, below
		// FrameBottom, x below FrameRight's x, or x above FrameLeft's x.
		if ((transform.position.y > frameTop.transform.position.y) || (transform.position.y < frameBottom.transform.position.y) || (transform.position.x < frameRight.transform.position.x) || (transform.position.x > frameLeft.transform.position.x))
		{
			GameManager.LOOSE = true;
		}
		
		if ((GameManager.secondChanceTimer > 0) && (GameManager.secondChanceTimer < 3))
		{
			// The truncated tenths count flips parity every 0.1 s. For example, 1.25 gives 12
			// (even), so the sprite is hidden; 1.35 gives 13 (odd), so it is shown.
			if (((int)(GameManager.secondChanceTimer * 10)) % 2 > 0)
			{
				render.enabled = true;
			}
			else
			{
				render.enabled = false;
			}
		}
		else
		{
			render.enabled = true;
		}
	}
	void OnCollisionEnter2D (Collision2D col)
	{
		// Matches by the default name Unity gives an instance of a prefab named "ball", so renamed
		// instances would not count.
		if (col.gameObject.name == "ball(Clone)")
		{
			GameManager.LOOSE = true;
		}
	}
}
