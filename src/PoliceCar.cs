/*
 * Moves a police car forward by its own speed each physics step. While behind the player it speeds
 * up, casts a ray forward from each lane point every 0.1 s, and steers toward the lane whose ray
 * went farthest. Once well ahead it matches the player's speed minus 2, slows to 5 if any lane ray
 * within 10 units is blocked, and drifts toward the player's x. It drags the road transform along
 * behind it and yaws its body by the steer value.
 */
using UnityEngine;

public class PoliceCar : MonoBehaviour
{


    public Transform body;
    public Transform Wheel1, Wheel2;
    public Transform BlueLight, RedLight;

	public Transform [] rayPoint;  

	[HideInInspector]  public Transform   road;

	public Transform[] roadWays;

    public float speed;
    public float angle;
    public float angleSpeed;

	public float gotoRoad;

	public int roadId;

	bool b;
	bool change;
	bool blocked;
	float  rayTimer;
	Quaternion target;
	public LineCarControl  player;
	float steer;

	public AudioSource audio;
	public LayerMask  lm;
	void Start()
	{
		audio.Play ();
	}
    private void FixedUpdate()
    {
		rayTimer += Time.deltaTime;

		// aheadMargin is 10 while behind and 0 once ahead, so the car must pull 10 units past the
		// player before it switches to the ahead branch.
		if (transform.position.z > player.transform.position.z + aheadMargin) {
			if (rayTimer > .1f) {
				rayTimer = 0;
				blocked = false;
				for (int i = 0; i < rayPoint.Length; i++) {

					// This loop runs over rayPoint but indexes roadWays, so it needs rayPoint no
					// longer than roadWays.
					if (Physics.Raycast (roadWays [i].position, Vector3.forward, out _, 10, lm)) {
						blocked = true;
						break;
					}
				}
			}
			// Otherwise the target is player speed minus 2, e.g. 30 gives 28; Lerp by deltaTime
			// closes about 2% of the gap per 0.02 s step.
			float targetSpeed = blocked ? 5 : player.speed-2;
			speed = Mathf.Lerp (speed, targetSpeed, Time.deltaTime);
			aheadMargin = 0;
		} else {
			aheadMargin = 10;
			speed += Time.deltaTime * 5f;

			Vector3 v = transform.position;
			// Keeps the road's x and places it at the car's height, 2 units behind the car.
			v.x = road.transform.position.x;
			v.z = transform.position.z - 2f;
			road.position = v;
			
			if (rayTimer > .1f) {
				rayTimer = 0;

				RayHit ();
			}

		}
		// This runs every step, but hit changes only in RayHit, so while ahead the choice stays on
		// the last results.
		PickOpenLane ();

		Move();
    }

	/// <summary>
	/// One slot per lane, filled by RayHit and read by PickOpenLane; slots never cast keep distance
	/// 0.
	/// </summary>
	RaycastHit[] hit=new RaycastHit[4];

	int PickOpenLane()
	{

		// A lane whose last ray missed counts as open for the ray's whole 1000 units.
		float max = hit [0].distance;

		int id = 0;

		// Only a strictly greater distance wins, so ties keep the lowest index.
		for (int i = 0; i < hit.Length; i++) {
			if (hit [i].distance > max) {
				max = hit [i].distance;
				id = i;
			}
		}
		gotoRoad = roadWays[id].position.x;
		dis = hit[id].distance;

		roadId = id;

		return id;
	}

	float dis;
	float aheadMargin = 10;

	void Move()
	{
        transform.Translate(Vector3.forward * speed * Time.deltaTime);
        Wheel1.transform.Rotate(Vector3.right, speed);
        Wheel2.transform.Rotate(Vector3.right, speed);
		// Behind the player or less than 10 units ahead, it slides toward gotoRoad at 5 units per
		// second and stops inside a 0.2 band.
		if (transform.position.z < player.transform.position.z + 10) {
			if (transform.position.x - gotoRoad >= .2f) {
				transform.Translate (-transform.right * Time.deltaTime * 5f);
				steer = -1;
			} else if (transform.position.x - gotoRoad <= -.2f) {
				transform.Translate (transform.right * Time.deltaTime * 5f);
				steer = 1;
			} else {
				steer = 0;
			}
		} else {
			if (transform.position.x - player.transform.position.x >= 0.2f) {
				// Farther ahead the side speed scales with forward speed, e.g. speed 25 gives 1
				// unit per second toward the player's x.
				transform.Translate (-transform.right * Time.deltaTime * speed * 0.04f);
				steer = Mathf.Lerp (steer, -1, Time.deltaTime * 2f); 
			} else if (transform.position.x - player.transform.position.x <= -.2f) {
				transform.Translate (transform.right * Time.deltaTime * speed * 0.04f);
				steer = Mathf.Lerp (steer, 1, Time.deltaTime * 2f);
			} else {
				steer = Mathf.Lerp (steer, 0, Time.deltaTime * 2f);
			}
		}
		// Body yaw reaches up to angle degrees either way and is smoothed by angleSpeed.
		target = Quaternion.Euler (0, steer * angle, 0);
        body.rotation =Quaternion.Lerp( body.rotation,target, Time.deltaTime*angleSpeed);
	}

	void RayHit()
	{
		for (int i = 0; i < roadWays.Length; i++) {

			// hit has four slots, so roadWays can hold at most four points.
			if( Physics.Raycast (roadWays[i].position, Vector3.forward, out hit[i], 1000,lm) ){
				Debug.DrawRay (roadWays [i].position, Vector3.forward * hit[i].distance, Color.red);
			} else {
				hit[i].distance = 1000;
			}
		}
	}
}
