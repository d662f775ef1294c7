/*
 * Drives a first-person look-around view while the shared status is ROMA. Touch drags change yaw
 * and pitch, and LateUpdate turns them into a rotation and places the rigidbody at a fixed height
 * of 1.5. Angles are kept in units five times larger than degrees and scaled by 0.2 when applied,
 * so input factors and limits work on those units. OnEnable and ResetAll snap the position to the
 * reference object.
 */
using UnityEngine;

public class FirstCameraRotate : MonoBehaviour
{
		public float x;
		public float y;
		public GameObject _referenceObj;
		public Rigidbody _rigibody;
		private bool ismove;

		//旋転処理
		//______________________________________________
		public float xSpeed = 250.0f;
		public float ySpeed = 120.0f;
		public float yMinLimit = -20f;
		public float yMaxLimit = 80f;
		public float speed = 2f;
		private Vector2 movepos = Vector2.zero;
		//______________________________________________
		void OnEnable ()
		{
				ismove = false;
				transform.position = _referenceObj.transform.position;	
				Vector3 angles = transform.eulerAngles;	
				// The angles are kept before the 0.2 scale in LateUpdate: yaw in x, pitch in y.
				x = angles.y / 0.2f;
				// A pitch above 180 is taken as negative: 350 degrees becomes -10 and is stored as
				// -50.
				y = (angles.x > 180 ? angles.x - 360 : angles.x) / 0.2f;
		}	
		void Update ()
		{
				if (GameObject.Find ("ControlObject").GetComponent<StatusControl> ().Status != StatusControl.ActionStatus.ROMA) {
						return;
				}
				if (Input.touchCount == 1 && !ismove) {
						if (Input.GetTouch (0).phase == TouchPhase.Moved) {
								x += Mathf.Round (Input.GetAxis ("Mouse X")) * xSpeed * 0.02f;
								y -= Mathf.Round (Input.GetAxis ("Mouse Y")) * ySpeed * 0.02f;
						}
				}
				if (Input.touchCount == 2 && ismove) {
						if (Input.GetTouch (1).phase == TouchPhase.Moved) {
								x += Mathf.Round (Input.GetAxis ("Mouse X")) * xSpeed * 0.001f;
								y -= Mathf.Round (Input.GetAxis ("Mouse Y")) * ySpeed * 0.001f;
						}
				}

		}
		void LateUpdate ()
		{
				if (GameObject.Find ("ControlObject").GetComponent<StatusControl> ().Status != StatusControl.ActionStatus.ROMA) {
						return;
				}
				// The limits act on the unscaled value, so -20 and 80 give a pitch between -4 and
				// 16 degrees.
				y = ClampAngle (y, yMinLimit, yMaxLimit);
				float rotscale = 0.2f;
				//旋転角度を規制する
				Quaternion rotation = Quaternion.Euler (y * rotscale, x * rotscale, 0.0f);	
				//旋転する
				transform.rotation = rotation;	

				float h = movepos.x;
				float v = movepos.y;
				// movepos is turned by the current rotation into forward and right components and
				// scaled by speed and frame time. Only x and z are kept.
				Vector3 pos = transform.position + ((Matrix4x4.TRS (Vector3.zero, rotation, new Vector3 (1, 1, 1))).MultiplyPoint (Vector3.forward) * v
			+ (Matrix4x4.TRS (Vector3.zero, rotation, new Vector3 (1, 1, 1))).MultiplyPoint (Vector3.right) * h)


			* speed * Time.deltaTime;
				_rigibody.position = new Vector3 (pos.x, 1.5f, pos.z);

		}

		void OnGUI ()
		{
		}
		//角度を規制するプログラム
		//specific real number for specific angle.
		private float ClampAngle (float angle, float min, float max)
		{
				if (angle < -360)
						angle += 360;
				if (angle > 360)
						angle -= 360;
				return (Mathf.Clamp (angle, min, max));
		}
		public void ResetAll ()
		{
				transform.position = _referenceObj.transform.position;
		}
		//______________________________________________
}
