/*
 * Moves the camera around target by touch. A one-finger drag orbits about the world up axis and
 * tilts up or down within -20 to 60 degrees. A two-finger pinch moves the camera along its view
 * direction, keeping its distance from the world origin between 6 and 18.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour {

	public Transform target;
	private int yMinLimit = -20;
	private int yMaxLimit = 60;
	/// <summary>
	/// Running tilt in degrees, summed from drags rather than read from the transform.
	/// </summary>
	private float y = 21.75f;
	
	/// <summary>
	/// Degrees per pixel of touch movement: a 50-pixel drag turns 10 degrees.
	/// </summary>
	private float dySpeed = 0.2f;
	private float dxSpeed = 0.2f;
	private Vector3 dVec = Vector3.zero;
	
	private float minDist  = 6;
	private float maxDist = 18;
	private float moveFactor  = 0.05f;
	
	private float start_x;
	private float start_y;
	private Vector3 start;
	
	private Vector2 curDist;
	private Vector2 prevDist;
	private float slide;
	private float mag;
	
		/// <summary>
		/// Wraps at most once by 360, then clamps: -370 becomes -10 before the clamp.
		/// </summary>
		private static float ClampAngle (float angle, float min, float max)
		{
				if (angle < -360)
						angle += 360;
				if (angle > 360)
						angle -= 360;
				return Mathf.Clamp (angle, min, max);
		}

		void Start ()
		{


		}

		void Update ()
		{
			if (Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Moved)  {
				Vector2 dist = Input.GetTouch(0).deltaPosition;
				  
			    transform.RotateAround(target.position, Vector3.up, dist.x*dxSpeed);
				
				Vector3 norm = target.position - transform.position;
				Vector3 norm2 = Vector3.Cross(norm, Vector3.up);
				float y_ = dist.y*dySpeed;
				
				y = y + y_;
			   
				if (y < yMinLimit) {
			        // Trims the step to what reaches the limit: y at 55 with a step of 10 gives
			        // 65, so the step becomes 5 and y becomes 60.
			        y_ = y_ - (y - yMinLimit);
			        y = yMinLimit;
			    }
				if (y > yMaxLimit) {
			        y_ = y_ - (y - yMaxLimit);
			        y = yMaxLimit;
			    }
				if (yMinLimit <= y && y <= yMaxLimit)
				    transform.RotateAround(target.position, norm2, y_);
				
			} else if (Input.touchCount == 2 && Input.GetTouch(0).phase == TouchPhase.Moved && Input.GetTouch(1).phase == TouchPhase.Moved) {
				Touch touch1 = Input.GetTouch(0);
			    Touch touch2 = Input.GetTouch(1);
				
				dVec = Vector3.zero;
			
				curDist = (touch1.position - touch2.position); //current distance between finger touches
			    prevDist = ((touch1.position - touch1.deltaPosition) - (touch2.position - touch2.deltaPosition)); //difference in previous locations using delta positions
				
				//get offset value
			    slide = moveFactor * (prevDist.magnitude - curDist.magnitude);
 	
				//get current
			    mag = transform.position.magnitude;
			    slide = Mathf.Clamp(mag + slide, minDist, maxDist);
			
			    dVec = Vector3.forward * (mag - slide);
				
				transform.Translate(dVec);
				transform.LookAt(target.position);
			}
		}
}
