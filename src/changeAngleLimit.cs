/*
 * Each frame, centres this HingeJoint2D's angle limits on the connected body's z rotation plus 90
 * degrees, spanning width degrees in total; a rotation of 30 and a width of 40 give limits from
 * 100 to 140.
 */
using System;
using UnityEngine;

[Serializable]
public class changeAngleLimit : MonoBehaviour
{
	public float width;

	public float ang;

	public virtual void Update()
	{
		ang = ((HingeJoint2D) ((Component) this).GetComponent(typeof(HingeJoint2D))).connectedBody.gameObject.transform.rotation.eulerAngles.z + 90;
		float limitAngle = ang - width / 2;
		// limits returns a struct copy, so each change takes effect only when it is written back
		// to the joint.
		JointAngleLimits2D lowerLimits = ((HingeJoint2D) GetComponent(typeof(HingeJoint2D))).limits;
		lowerLimits.min = limitAngle;
		((HingeJoint2D) GetComponent(typeof(HingeJoint2D))).limits = lowerLimits;
		limitAngle = ang + width / 2;
		JointAngleLimits2D upperLimits = ((HingeJoint2D) GetComponent(typeof(HingeJoint2D))).limits;
		upperLimits.max = limitAngle;
		((HingeJoint2D) GetComponent(typeof(HingeJoint2D))).limits = upperLimits;
	}
}
