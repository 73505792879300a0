/*
 * Drives an AI car around a looping array of waypoint transforms. Each Update casts a 5-unit
 * forward ray, then right and left angled 8-unit sensors, trying each only if the previous one
 * missed. Any forward hit brakes all four wheel colliders, while sensor hits brake only on tags
 * other than "Grass" and "Street". Otherwise, motor torque is applied and the tyre meshes spin.
 * Steering ignores the wheel colliders: SteerTheCar slerps the body's rotation toward the current
 * waypoint. wheels and tyre need at least four entries each.
 */
using UnityEngine;

public class TrafficCarController : MonoBehaviour
{
	public Transform[] wheels;
	public Transform[] frdisks;
	public Transform[] tyre;
	public float enginePower;
	public float power;
	public float brake;
	public float steer;
	public bool isForwardGear;
	bool apply_gas;
	bool apply_brakes;
	public Vector3 CenterOfMAss;       //center of mass of the car..
	public float maxSteer = 30.0f;
	
	[HideInInspector]
	public int waypoint;
	public Transform[] target;         //target point where the car will follow..
	public Quaternion rotation;
	public float divider=30f;
	
	public Transform temp;
	RaycastHit hit;
	
	public float AreaforChangePAth;   //The radious when we will change path
	public float Rayheight;           //Heigth of the ray
	public float RightSensorlength;
	public float distancrFromBody;        //distance of the vision sensor from ray
	public float LeftSensorlength;
	public float RightAngle;         //Angle of the vision sensor
	public float LeftAngle;             //Angle of the vision sensor

	void  Start ()
	{
		apply_gas = true;
		apply_brakes = false;
		// With the default of 15, divider is 270 / 15 = 18.
		divider=270f/PlayerPrefs.GetInt("steer",15);
		
		rigidbody.centerOfMass = CenterOfMAss;
	}
	void Update ()
	{
		//for detecting any obstracles..
		if(Physics.Raycast(transform.position+transform.up * Rayheight, transform.forward, out hit, 5))
		{
			Debug.DrawLine(transform.position+transform.up * Rayheight, hit.point, Color.yellow);
			if(hit.collider.gameObject)
			{
				apply_gas = false;
			}	
		}
		else if(Physics.Raycast(transform.position + transform.right * RightSensorlength +transform.forward * distancrFromBody+ transform.up * Rayheight, Quaternion.AngleAxis(RightAngle, transform.up) * transform.forward, out hit, 8)){
			Debug.DrawLine(transform.position + transform.right*RightSensorlength+transform.forward*distancrFromBody+ transform.up*Rayheight, hit.point, Color.red);
			if(hit.collider.tag!="Grass" && hit.collider.tag!="Street")
			{
				apply_gas = false;
			}
		}
		else if(Physics.Raycast(transform.position - transform.right * LeftSensorlength +transform.forward * distancrFromBody + transform.up * Rayheight, Quaternion.AngleAxis(-LeftAngle, transform.up) * transform.forward, out hit,8)){
			Debug.DrawLine(transform.position - transform.right*LeftSensorlength+transform.forward*distancrFromBody+ transform.up*Rayheight, hit.point, Color.red);
			if(hit.collider.tag!="Grass" && hit.collider.tag!="Street")
			{
				apply_gas = false;
			}
		}
		
		if(apply_gas==false)
		{
			BrakesTheCAr();	
		}
		if(apply_gas==true)
		{
			// Reset each frame because CollidersPower multiplies power in place; for example,
			// enginePower 500 gives 300 torque.
			power=0.6f;
			CollidersPower();  //collider motortorque...
			WheelRotation();  //all wheels rotations...
			temp=target[waypoint];
		}
		
		// Re-armed every frame, so braking lasts only while a sensor keeps hitting.
		apply_gas=true;
		SteerTheCar();  //steering towards target..
	}
	
	WheelCollider GetCollider (int n)
	{
		return wheels[n].gameObject.GetComponent<WheelCollider>();
	}
	void  SteerTheCar ()
	{
		Vector3 relativeVector = transform.InverseTransformPoint(new Vector3(target[waypoint].transform.position.x, transform.position.y, target[waypoint].transform.position.z));
		float newSteer = (relativeVector.x / relativeVector.magnitude) * 25;
		// The target is flattened to the car's height, so this is a horizontal distance.
		if(relativeVector.magnitude < AreaforChangePAth)      //Change the target after this distance..
		{
			// Wraps the index; with 4 targets, it goes 3 → 4 → 0, so target[4] is never read.
			if(waypoint < target.Length){
			waypoint++;
			}
			if(waypoint == target.Length){
				waypoint = 0;
			}
		}
		// Turns toward the full 3D direction, taking a 2 × deltaTime fraction per frame.
		Quaternion roatation1=Quaternion.LookRotation(target[waypoint].transform.position-transform.position);
		transform.rotation=Quaternion.Slerp(transform.rotation, roatation1,Time.deltaTime*2f);
	}
	
	void CollidersPower ()
	{
	    power = power * enginePower * 1;
		GetCollider(0).brakeTorque = 0;	
		GetCollider(1).brakeTorque = 0;	
		GetCollider(2).brakeTorque = 0;	
		GetCollider(3).brakeTorque = 0;	
		
		GetCollider(0).motorTorque = power;
		GetCollider(1).motorTorque = power;	
		GetCollider(2).motorTorque = power;	
		GetCollider(3).motorTorque = power;	
	}
	void BrakesTheCAr()
	{
		GetCollider(0).motorTorque = 0;	
		GetCollider(1).motorTorque = 0;	
		GetCollider(2).motorTorque = 0;	
		GetCollider(3).motorTorque = 0;	
	
		// Brake torque is half the mass; for example, mass 1200 gives 600 on each wheel.
		GetCollider(0).brakeTorque = rigidbody.mass*.5f;
		GetCollider(1).brakeTorque = rigidbody.mass*.5f;
		GetCollider(2).brakeTorque = rigidbody.mass*.5f;
		GetCollider(3).brakeTorque = rigidbody.mass*.5f;
	}
	void WheelRotation ()
	{
		// rpm × 6 gives degrees per second (360 / 60), and deltaTime scales that to this frame.
		tyre[0].Rotate(GetCollider(0).rpm * 6 * Time.deltaTime, 0,0);
		tyre[1].Rotate(GetCollider(1).rpm * 6 * Time.deltaTime, 0,0);
		tyre[2].Rotate(GetCollider(2).rpm * 6 * Time.deltaTime, 0,0);
		tyre[3].Rotate(GetCollider(3).rpm * 6 * Time.deltaTime, 0,0);
	}
}
