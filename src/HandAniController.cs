/*
 * Drives a driver's Animator from a LineCarControl. For cars it smooths steering into the steer
 * parameter. ChangeGear starts a shift whose timer later raises the controller's changeGearing
 * flag and plays a gear sound. For motorbikes OnAnimatorIK pins hands and feet to the IK target
 * transforms. Setting ret stops the Update logic and holds only the hands on their targets.
 */
using UnityEngine;
using System;

[AddComponentMenu("BoneCracker Games/Realistic Car Controller/Misc/Animator Controller")]
public class HandAniController : MonoBehaviour {

    public LineCarControl  carController;

  
	public Animator animator;
	public float steerInput;
	public float directionInput;
	private float gearInput;
    
	private string driverSteeringParameter = "steer";
	private string driverShiftingGearParameter = "shiftgear";

	[Serializable]
	public class IKPointsClass{
	public Transform rightHand;
	public Transform leftHand;
	public Transform rightFoot;
	public Transform leftFoot;
	}


	public IKPointsClass IKPoints;
	public bool ret;

	private bool shifting;
	void Update (){
		if (ret) {
			return;
		}

		if (!carController.isMoto) {

			// Lerp with t = deltaTime*5; at 60 fps each frame closes about 8% of the gap to the
			// controller's steer value.
			steerInput = Mathf.Lerp(steerInput,carController.steerInput,Time.deltaTime*5.0F);
			animator.SetFloat (driverSteeringParameter, steerInput);
		}


		if (shifting) {
			
			// gearInput starts at 1 in ChangeGear and drops by deltaTime, so the shift finishes
			// about 0.25 seconds later, when it falls below 0.75.
			gearInput -= Time.deltaTime;
			if (gearInput < 0.75f) {
				animator.SetBool (driverShiftingGearParameter, false);


				shifting = false;

				// The car controller is told the shift is done only after this delay, not when
				// ChangeGear is called.
				carController.changeGearing = true;
			    SoundManager.Instance.PlayAudio ("gear");
			}
			
		}
	}

	public void ChangeGear(){
        if (!carController.isMoto)
        {
            animator.SetBool(driverShiftingGearParameter, true);
        }
        // Motorbikes skip the animator bool but still run the timer, so their gear change
        // completes after the same delay.
        gearInput = 1f;


		shifting = true;
	}


	void OnAnimatorIK () {
		if (ret) {
			animator.SetIKPositionWeight (AvatarIKGoal.RightHand, 1);
			animator.SetIKRotationWeight (AvatarIKGoal.RightHand, 1);
			animator.SetIKPositionWeight (AvatarIKGoal.LeftHand, 1);
			animator.SetIKRotationWeight (AvatarIKGoal.LeftHand, 1);

			animator.SetIKPosition (AvatarIKGoal.LeftHand, IKPoints.leftHand.position);
			animator.SetIKRotation (AvatarIKGoal.LeftHand, IKPoints.leftHand.rotation);

			animator.SetIKPosition (AvatarIKGoal.RightHand, IKPoints.rightHand.position);
			animator.SetIKRotation (AvatarIKGoal.RightHand, IKPoints.rightHand.rotation);
			return;
		}
		// Without ret, car drivers get no IK; only motorbike riders have all four limbs pinned.
		if (!carController.isMoto) {
			return;
		}

		if(animator){
			animator.SetIKPositionWeight (AvatarIKGoal.RightHand, 1);
			animator.SetIKRotationWeight (AvatarIKGoal.RightHand, 1);

			animator.SetIKPositionWeight (AvatarIKGoal.LeftHand, 1);
			animator.SetIKRotationWeight (AvatarIKGoal.LeftHand, 1);

			animator.SetIKPositionWeight (AvatarIKGoal.RightFoot, 1);
			animator.SetIKRotationWeight (AvatarIKGoal.RightFoot, 1);

			animator.SetIKPositionWeight (AvatarIKGoal.LeftFoot, 1);
			animator.SetIKRotationWeight (AvatarIKGoal.LeftFoot, 1);
						
			animator.SetIKPosition (AvatarIKGoal.LeftHand, IKPoints.leftHand.position );
			animator.SetIKRotation (AvatarIKGoal.LeftHand, IKPoints.leftHand.rotation);

			animator.SetIKPosition (AvatarIKGoal.RightHand, IKPoints.rightHand.position);
			animator.SetIKRotation (AvatarIKGoal.RightHand, IKPoints.rightHand.rotation);

			animator.SetIKPosition (AvatarIKGoal.RightFoot, IKPoints.rightFoot.position);
			animator.SetIKRotation (AvatarIKGoal.RightFoot, IKPoints.rightFoot.rotation);

			animator.SetIKPosition (AvatarIKGoal.LeftFoot, IKPoints.leftFoot.position);
			animator.SetIKRotation (AvatarIKGoal.LeftFoot, IKPoints.leftFoot.rotation);

		}
	}

}
