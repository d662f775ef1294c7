/*
 * Orbits the camera around target while the shared status is NONE. One-finger drags change the yaw
 * mx and pitch my, and two-finger pinches step the orbit distance. LateUpdate places the camera
 * distance units behind the target along the rotation, so it always faces the target. Update also
 * tracks idle time while no finger touches and resets addspeed whenever a finger is down.
 */
using UnityEngine;

	public class FirstFingerControl : MonoBehaviour
	{	
		public Transform target;
		public float distance = 10f;
		public float xSpeed = 250f;
		public float ySpeed = 120f;
	    public float yMinLimit = -20f;
    	public float yMaxLimit = 80f;
	    public float mx;
		public float my;
		private Vector2 oldPosition1;
		private Vector2 oldPosition2;
		public bool inAxisDarg;
		private float addspeed;
		private float m_timer;
	
		void Start ()
		{	
			
			this.mx = -180f;
		    this.my = 11.00f;
			this.inAxisDarg = false;
		}
	
		void Update ()
		{
			if (Input.touchCount == 1) {
				m_timer = 0.0f;
				addspeed = 0f;
				if (Input.GetTouch (0).phase == TouchPhase.Moved) {

					this.mx = mx + Input.GetAxis ("Mouse X") * xSpeed * 0.02f;
						this.my = my - Input.GetAxis ("Mouse Y") * ySpeed * 0.02f;
				}
					
			}
			if (Input.touchCount > 1) {
				m_timer = 0.0f;
				addspeed = 0f;
				if (Input.GetTouch (0).phase == TouchPhase.Moved || Input.GetTouch (1).phase == TouchPhase.Moved) {
					Vector3 nowPosition1 = Input.GetTouch (0).position;
					Vector3 nowPosition2 = Input.GetTouch (1).position;

					// Spreading the fingers moves the camera in by 3 and pinching moves it out by
					// 3. From 10 the steps go to 7, then 4, and stop there because 4 is not above
					// 5.
					if (isEnlarge (oldPosition1, oldPosition2, nowPosition1, nowPosition2)) {
						if (distance > 5f) {
							distance -= 3f;
						}

					} else {
						if (distance < 150f) {
							distance += 3f;
						}
					}

					// These are saved only on frames where a finger moved, so the first comparison
					// of a new pinch uses positions from the previous pinch.
					oldPosition1 = nowPosition1;
					oldPosition2 = nowPosition2;
				}
			}
			if (Input.touchCount == 0) {
				m_timer += Time.deltaTime;
			}

			if (GameObject.Find ("ControlObject").GetComponent<StatusControl> ().Status != StatusControl.ActionStatus.NONE) {
				return;
			}

		}
		/// <summary>
		/// Grows addspeed by 0.0001 per call up to 0.4. A touch in Update puts it back to zero.
		/// </summary>
		public void Maddspeed(){
			addspeed+=0.0001f;
			if(addspeed>=0.4f){
				addspeed=0.4f;
			}
		}
		void LateUpdate ()
		{
			if (GameObject.Find ("ControlObject").GetComponent<StatusControl> ().Status != StatusControl.ActionStatus.NONE) {
				return;
			}
			if (target) {
				this.my = ClampAngle (this.my, 	yMinLimit, yMaxLimit);
				Quaternion rotation = Quaternion.Euler (my,mx, 0f);
				Vector3 position = rotation * new Vector3 (0f, 0f, -distance) + target.position;
				transform.rotation = rotation;
				transform.position = position;
			}
		}

		private bool isEnlarge (Vector2 old1, Vector2 old2, Vector2 new1, Vector2 new2)
		{
			float oldDistance = Mathf.Sqrt ((old1.x - old2.x) * (old1.x - old2.x) + (old1.y - old2.y) * (old1.y - old2.y));
			float newDistance = Mathf.Sqrt ((new1.x - new2.x) * (new1.x - new2.x) + (new1.y - new2.y) * (new1.y - new2.y));
		
			if (oldDistance < newDistance) {
				return true;
			}		
			return false;
		}
		private float ClampAngle (float angle, float min, float max)
		{
				if (angle < -360) {
						angle += 360;
				}
				if (angle > 360) {
						angle -= 360;
				}
				return Mathf.Clamp (angle, min, max);
		}
}
