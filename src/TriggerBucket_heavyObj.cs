/*
 * Makes a weight that drops and then launches the motorbike. createHeavyObj turns the weight into
 * a frozen rigidbody and reads its force settings from the object name. FixedUpdate releases the
 * weight once the linked plate reports contact and the bike is near enough. The first collision
 * with the plate then applies a force to the bike through addForce, based on the wheel that is on
 * the plate. addForce sets GameData.isHeavyObj for two seconds. jointRotatePlate and myMotor must
 * be set before FixedUpdate runs.
 */
using UnityEngine;

/// <summary>
/// 能够给摩托车一个大的向上的力
/// </summary>
public class TriggerBucket_heavyObj : MonoBehaviour
{
    public Rigidbody heavyObjRigidbody;

    public JointMoveObj jointRotatePlate;
    public Motor myMotor;
    public bool isTrigger;

    public float maxForce;
    public float diff;

    public void createHeavyObj(float mass, Controler controler, string name)
    {
        myMotor = controler.ct_motor.myMotor;
        heavyObjRigidbody = this.gameObject.AddComponent<Rigidbody>();
        heavyObjRigidbody.isKinematic = true;//设置为不受物理引擎控制
        heavyObjRigidbody.interpolation = RigidbodyInterpolation.Interpolate;
        heavyObjRigidbody.mass = mass;
        // 冻结x方向上平移及y,z方向上旋转
        heavyObjRigidbody.constraints = RigidbodyConstraints.FreezePositionX 
            | RigidbodyConstraints.FreezeRotationY
            | RigidbodyConstraints.FreezeRotationZ;

        MeshCollider meshCollider = this.gameObject.AddComponent<MeshCollider>();
        // The collider is convex because Unity only lets non-kinematic rigidbodies use convex mesh
        // colliders, and the weight later turns non-kinematic.
        meshCollider.convex = true;

        // name parts after the first set maxForce and diff; a part that is missing takes the default
        // 2700 or 10.
        string[] strs = name.Split(GlobalDefine.Seperator_Para_Array);
        if (strs.Length == 1)
        {
            maxForce = 2700;
            diff = 10;
        }
        else
        {
            maxForce = Func.parseStr(strs[1]);
            // Func.parseStr returning -1 counts as a missing value.
            if (maxForce == -1f)
            {
                maxForce = 2700;
            }
            diff = strs.Length > 2 ? Func.parseStr(strs[2]) : -1;
            if (diff == -1)
            {
                diff = 10;
            }
        }
    }

    void FixedUpdate()
    {
        if (GameData.isFail)
        {
            return;
        }
        if (jointRotatePlate.isContact)
        {
            if (jointRotatePlate.gameObject.transform.position.z < this.transform.position.z)
            {
                // If the plate lies before the weight along z, the weight drops once the bike is
                // within half the plate's length minus 0.7 of the plate centre. For example, a
                // 10-long plate gives 4.3, so a bike at z 96 with the plate at 100 qualifies. The
                // kinematic check means the drop starts only once.
                if (jointRotatePlate.gameObject.transform.position.z - myMotor.motorRigidbody.transform.position.z < jointRotatePlate.gameObject.renderer.bounds.size.z / 2 - 0.7f
                    && heavyObjRigidbody.isKinematic == true)
                {
                    heavyObjRigidbody.isKinematic = false;
                    heavyObjRigidbody.velocity = new Vector3(0, -3, 0);
                }
            }
            else
            {
                // If the plate is at or past the weight along z, contact alone releases it.
                if (heavyObjRigidbody.isKinematic == true)
                {
                    heavyObjRigidbody.isKinematic = false;
                    heavyObjRigidbody.velocity = new Vector3(0, -3, 0);
                }
            }
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        if (isTrigger)
        {
            return;
        }
        if (GameData.isFail)
        {
            return;
        }
        if (collision.gameObject.name.Contains("cf-ttd"))
        {
            myMotor.ct_motor.motorBiker.controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.MOTOR_DROP);
            // The flag is set before the wheel checks, so only the first plate hit counts, even
            // when neither wheel qualifies.
            isTrigger = true;
            if (myMotor.frontWheel.isContact)
            {
                // A wheel qualifies if it is touching and its z lies inside the plate's span, with
                // 0.2 trimmed from the near edge. The front wheel is tried first, and the back
                // wheel only if the front does not qualify.
                if (collision.gameObject.transform.position.z - collision.gameObject.renderer.bounds.size.z / 2 + 0.2f < myMotor.frontWheel.transform.position.z &&
                    collision.gameObject.transform.position.z + collision.gameObject.renderer.bounds.size.z / 2 > myMotor.frontWheel.transform.position.z)
                {
                    addForce(myMotor.frontWheel.normal);
                    return;
                }
            }
            if (myMotor.backWheel.isContact)
            {
                if (collision.gameObject.transform.position.z - collision.gameObject.renderer.bounds.size.z / 2 + 0.2f < myMotor.backWheel.transform.position.z &&
                    collision.gameObject.transform.position.z + collision.gameObject.renderer.bounds.size.z / 2 > myMotor.backWheel.transform.position.z)
                {
                    addForce(myMotor.backWheel.normal);
                }
            }
        }
    }

    /// <summary>
    /// 根据加速度差值公式，把力给摩托车
    /// </summary>
    /// <param name="normal"></param>
    public void addForce(Vector3 normal)
    {
        float distance;
        float curMaxPerForce;
        if (jointRotatePlate.gameObject.transform.position.z < this.transform.position.z)
        {
            // The bike must be more than 2 units short of the plate. With the defaults 2700 and 10
            // and a distance of 4, the strength is 2660 and the vector is (0, normal.y, 0.6),
            // giving a forward push of 1596. Past 270 units the strength would turn negative.
            if (myMotor.motorRigidbody.position.z + 2 < jointRotatePlate.gameObject.transform.position.z)
            {
                distance = jointRotatePlate.gameObject.transform.position.z - myMotor.motorRigidbody.position.z;
                curMaxPerForce = maxForce - distance * diff;
                myMotor.motorRigidbody.AddForce(new Vector3(0, normal.y + 0f, 0.5f + 0.05f * (distance - 2)) * curMaxPerForce, ForceMode.Force);

                GameData.isHeavyObj = true;
                // Invoke looks up setHeavyObj by its string name, so renaming the method would
                // stop the flag from ever clearing.
                Invoke("setHeavyObj", 2f);
            }
        }
        else if (jointRotatePlate.gameObject.transform.position.z > this.transform.position.z)
        {
            // On this side the bike must be more than 2 units past the plate. The push then points
            // back along z at 1.1 times the strength. If the plate and weight share the same z,
            // neither branch applies any force.
            if (myMotor.motorRigidbody.position.z - 2 > jointRotatePlate.gameObject.transform.position.z)
            {
                distance = -jointRotatePlate.gameObject.transform.position.z + myMotor.motorRigidbody.position.z;
                curMaxPerForce = maxForce - distance * diff;
                myMotor.motorRigidbody.AddForce(new Vector3(0, normal.y + 0.1f, -1.1f) * curMaxPerForce, ForceMode.Force);

                GameData.isHeavyObj = true;
                Invoke("setHeavyObj", 2f);
            }
        }
    }

    public void setHeavyObj()
    {
        GameData.isHeavyObj = false;
    }
}
