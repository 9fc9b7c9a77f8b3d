using System;
using UnityEngine;

[Serializable]
public class changeAngleLimit : MonoBehaviour
{
	public float width;

	public float ang;

	public virtual void Update()
	{
		// Centres the hinge's allowed arc on the connected body's current z rotation, offset by 90
		// degrees; recomputed every frame so the arc follows it.
		ang = ((HingeJoint2D) ((Component) this).GetComponent(typeof(HingeJoint2D))).connectedBody.gameObject.transform.rotation.eulerAngles.z + 90;
		// Example: ang 120 and width 40 give min 100 and max 140.
		float num = ang - width / 2;
		// JointAngleLimits2D is a struct, so it must be copied, edited and assigned back for the
		// change to apply.
		JointAngleLimits2D limits = ((HingeJoint2D) ((Component) this).GetComponent(typeof(HingeJoint2D))).limits;
		limits.min = num;
		((HingeJoint2D) ((Component) this).GetComponent(typeof(HingeJoint2D))).limits = limits;
		num = ang + width / 2;
		JointAngleLimits2D limits2 = ((HingeJoint2D) ((Component) this).GetComponent(typeof(HingeJoint2D))).limits;
		limits2.max = num;
		((HingeJoint2D) ((Component) this).GetComponent(typeof(HingeJoint2D))).limits = limits2;
	}
}
