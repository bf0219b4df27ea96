/*
 * Sets up a bucket obstacle by finding its plate and weight children by name. It attaches
 * behaviour to each and links the weight to the plate.
 */
using UnityEngine;

/// <summary>
/// 抛球关卡新加载的东西 
/// </summary>
public class TriggerBucket : MonoBehaviour
{
    public void buildTrigger(Controler controler, string name)
    {
        JointMoveObj jointMoveObj = null;
        TriggerBucket_heavyObj heavyObj = null;
        Transform[] gos = this.gameObject.GetComponentsInChildren<Transform>();
        foreach (Transform go in gos)
        {
            if (go.name.Contains("cf-ttd"))
            {
                jointMoveObj = go.gameObject.AddComponent<JointMoveObj>();
                // Each child named with "cf-ttd" gets a JointMoveObj.
                jointMoveObj.createJoint("a|4|1", 0);
            }
            if (go.name.Contains("cf-sna"))
            {
                // The weight's mass is 3000 times the motorbike's total mass.
                heavyObj = go.gameObject.AddComponent<TriggerBucket_heavyObj>();
                heavyObj.createHeavyObj(
                    controler.ct_motor.myMotor.motorAllMass * 3000f,  
                    controler, name);
            }
        }
        // The link is made after the loop, so the plate and weight can appear in either child
        // order. If several children match, the last one wins.
        heavyObj.jointRotatePlate = jointMoveObj;
    }
}
