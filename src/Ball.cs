/*
 * Moves a physics ball while the left mouse button is held: the press gives it a random push, each
 * held frame rescales its speed to velocity_target, and releasing the button or GameManager.LOOSE
 * destroys the ball.
 */
using UnityEngine;

public class Ball : MonoBehaviour {
    bool isTouched = false;
    float velocity_target = 5;
	// Use this for initialization
	void Start () {
	}
	// Update is called once per frame
	void Update () {
		if(!isTouched)
		{
			if(Input.GetMouseButton(0))
			{
				MoveStart();
				isTouched = true;
			}
		}
		if(isTouched)
		{
			if(!Input.GetMouseButton(0))
			{
                MoveStop();
				isTouched = false;
			}
			if(GameManager.LOOSE)
			{
				Destroy(this.gameObject);
			}
		}
		if(Input.GetMouseButton(0))
		{
			// Only the speed is reset, so the direction stays and random collision forces can
			// still steer the ball.
			rigidbody2D.velocity = rigidbody2D.velocity.normalized * velocity_target;
		}
	}
	void OnCollisionEnter2D(Collision2D col){
		rigidbody2D.AddForce(new Vector2(Random.Range(-50,50),Random.Range(-50,50)));
	}
	void MoveStart(){
		rigidbody2D.AddForce(new Vector2(Random.Range(-200, 200), Random.Range(-200, 200)));
	}
    void MoveStop()
    {
            Destroy(this.gameObject);
    }
}
