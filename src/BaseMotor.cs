/*
 * Adds a speed-dependent pitch torque to the motorbike's rigidbody in each physics step while
 * rotation is on and the run has neither failed nor ended. motorWholePhysicsInit sets the centre
 * of mass and inertia, and startRotate and endRotate switch the torque on and off.
 */
using UnityEngine;

public class BaseMotor : Motor
{
    /// <summary>
    /// 摩托车刚体组件初始化设置
    /// </summary>
    public override void motorWholePhysicsInit()
    {
        Transform[] trans = motor.GetComponentsInChildren<Transform>();
        foreach (Transform tran in trans)
        {
            // Only a child named "center" plus the current speed level moves the centre of mass.
            // If several children match, the last one found wins.
            if (tran.name.Equals("center" + GameData.motorSpeedLevel))
            {
                center = tran;
                motorRigidbody.centerOfMass = motor.transform.InverseTransformPoint(center.position);
            }
        }
        motorRigidbody.inertiaTensor = new Vector3(1, 1, 10);
    }

    void FixedUpdate()
    {
        if (GameData.isFail == false && GameData.isOver == false && isRotate)
        {
            //measure velocity
            float velocity = Mathf.Abs(motorRigidbody.velocity.z) + Mathf.Abs(motorRigidbody.velocity.y);
            if (velocity > maxVelocity)
            {
                maxVelocity = velocity;
            }

            //acclerate
            int velIndex = (int)((maxVelocity - velocity) / (maxVelocity) * 240f);
            if (velIndex < 0) velIndex = 0;

            if (velIndex > 239) velIndex = 239;

            float stabiltyCurve = stabiltyCurveMessage[velIndex] * stabiltyCoefficient;

            if (GameData.motorIndex == 0)
            {
                stabiltyCurve -= 0.022f;
                if (stabiltyCurve <= 0f)
                {
                    stabiltyCurve = 0f;
                }
            }

            Vector3 torque = new Vector3(stabiltyCurve * this.motorAllMass, 0f, 0f);
            if (GameData.isTeach == false)
            {
                // Outside teaching mode the torque acts in reverse. In teaching mode it keeps its
                // sign at 30% strength.
                torQue(-torque);
            }
            else
            {
                torQue(torque * 0.3f);
            }
        }
    }

    public override void startRotate()
    {
        if (isRotate == false)
        {
            isRotate = true;
        }
    }

    public override void endRotate()
    {
        if (isRotate)
        {
            isRotate = false;
            // The dirt particles stop only when rotation was actually on, so repeated calls do
            // nothing.
            motorBackDirtParticle.end();
            motorFrontDirtParticle.end();
        }
    }
}
