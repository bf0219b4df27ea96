/*
 * Runs a two-lamp start countdown with matching flares and engine sounds. init caches the upper
 * and lower lamp meshes, creates one red and one green flare for each lamp, and finishes with
 * lightUp(3). lightUp(index) turns a countdown stage into lamp colours and countdown sounds.
 * lightUp(upOrDown, lightColor) rewrites the first four UVs of one lamp mesh and calls flareUp to
 * show the matching flare. Update replays the motor boom on the timer that motorBoomStart sets.
 * init must run before any lightUp or flareUp call, because the meshes, UV arrays and flares are
 * created there.
 */
using UnityEngine; 

public class StartLight : MonoBehaviour
{
    public Controler controler;
    public GameObject upObj;
    public GameObject downObj;

	public GameObject redFlare;    //场景中对应的red needle
	public GameObject redFlare2;   //灯罩中red点的粒子资源
	public GameObject greenFlare;  //场景中对应的green needle
	public GameObject greenFlare2; //灯罩中green点的粒子资源
    public float motorBoomStartTime;
    public float motorBoomInvokeTime;
    public int boomCount;
    public int boomMax;

    public Mesh upObjMesh;
    public Mesh downObjMesh;
    public Vector2[] upObjMeshUv;
    public Vector2[] downObjMeshUv;
    /// <summary>
    /// Each colour is a texture rectangle written to the first four vertices. Red covers u
    /// 0.016–0.439 and v 0.0066–0.462, green has the same u range with v 0.462–0.872, and white
    /// covers u 0.617–0.987 and v 0.174–0.572.
    /// </summary>
    public Vector2 redOne = new Vector2(0.016f, 0.462f);
    public Vector2 redTwo = new Vector2(0.439f, 0.0066f);
    public Vector2 redThree = new Vector2(0.016f, 0.0066f);
    public Vector2 redFour = new Vector2(0.439f, 0.462f);
    public Vector2 greenOne = new Vector2(0.016f, 0.872f);
    public Vector2 greenTwo = new Vector2(0.439f, 0.462f);
    public Vector2 greenThree = new Vector2(0.016f, 0.462f);
    public Vector2 greenFour = new Vector2(0.439f, 0.872f);
    public Vector2 whiteOne = new Vector2(0.617f, 0.572f);
    public Vector2 whiteTwo = new Vector2(0.987f, 0.174f);
    public Vector2 whiteThree = new Vector2(0.617f, 0.174f);
    public Vector2 whiteFour = new Vector2(0.987f, 0.572f);
    

    public void init()
    {
        // Reading MeshFilter.mesh gives this object its own mesh instance, so the UV edits do not
        // touch other objects that share the asset.
        upObjMesh = upObj.GetComponent<MeshFilter>().mesh;
        downObjMesh = downObj.GetComponent<MeshFilter>().mesh;
        // The arrays match the vertex count because Unity needs mesh.uv to have one entry per
        // vertex. Only indices 0–3 are ever written, so any further vertices keep (0,0), and a
        // mesh with fewer than four vertices would overflow the writes.
        upObjMeshUv = new Vector2[upObjMesh.vertexCount];
        downObjMeshUv = new Vector2[downObjMesh.vertexCount];


        GameObject obj = Func.resourceLoad("Scene/Particle/RedFlare");
        redFlare = GameObject.Instantiate(obj) as GameObject;
        redFlare2 = GameObject.Instantiate(obj) as GameObject;

        obj = Func.resourceLoad("Scene/Particle/GreenFlare");
        greenFlare = GameObject.Instantiate(obj) as GameObject;
        greenFlare2 = GameObject.Instantiate(obj) as GameObject;

        #region 给场景中指定的发光体添加LensFlare组件
        redFlare.gameObject.active = false;
        greenFlare.gameObject.active = false;
        redFlare.transform.parent = transform;
        greenFlare.transform.parent = transform;

        redFlare2.gameObject.active = false;
        greenFlare2.gameObject.active = false;
        redFlare2.transform.parent = transform;
        greenFlare2.transform.parent = transform;
        // Maps 2, 4 and 10 use dimmer flares, with red at 0.25 and green at 0.2. Every other map
        // uses red 0.5 and green 0.3.
        if (Func.getMapIndex(GameData.bigMapIndex, GameData.smallMapIndex) == 2 ||
            Func.getMapIndex(GameData.bigMapIndex, GameData.smallMapIndex) == 4 || 
            Func.getMapIndex(GameData.bigMapIndex, GameData.smallMapIndex) == 10)
        {
            redFlare.GetComponent<LensFlare>().brightness = 0.25f;
            redFlare2.GetComponent<LensFlare>().brightness = 0.25f;
            greenFlare.GetComponent<LensFlare>().brightness = 0.2f;
            greenFlare2.GetComponent<LensFlare>().brightness = 0.2f;
        }
        else
        {
            redFlare.GetComponent<LensFlare>().brightness = 0.5f;
            redFlare2.GetComponent<LensFlare>().brightness = 0.5f;
            greenFlare.GetComponent<LensFlare>().brightness = 0.3f;
            greenFlare2.GetComponent<LensFlare>().brightness = 0.3f;
        }
        #endregion

        // The countdown starts at stage 3, with both lamps red and the boom timer running. No
        // countdown sound plays at this stage.
        lightUp(3);
    }

    /// <summary>
    /// 点亮相应部位的Flare
    /// </summary>
    /// <param name="isUp">哪个部位</param>
    /// <param name="index">是红色、绿色、还是白色</param>
    public void flareUp(int isUp, int index)
    {
        // Each lamp has its own red and green flare. Showing one colour hides the other, so at
        // most one flare per lamp is active, and "white" hides both.
        if (isUp == 0)
        {
            if (index == 0)//red
            {
                redFlare.active = true;
                greenFlare.active = false;
                // The upper flare sits 0.5 above the lamp, while the lower one is placed exactly
                // at its lamp.
                redFlare.transform.position = upObj.transform.position + new Vector3(0, 0.5f, 0);
            }
            else if (index == 1)//green
            {
                redFlare.active = false;
                greenFlare.active = true;
                greenFlare.transform.position = upObj.transform.position + new Vector3(0, 0.5f, 0);
            }
            else//白色 
            {
                redFlare.active = false;
                greenFlare.active = false;
            }
        }
        else
        {
            if (index == 0)//red
            {
                redFlare2.active = true;
                greenFlare2.active = false;
                redFlare2.transform.position = downObj.transform.position;
            }
            else if (index == 1)//green
            {
                redFlare2.active = false;
                greenFlare2.active = true;
                greenFlare2.transform.position = downObj.transform.position;
            }
            else//白色 
            {
                redFlare2.active = false;
                greenFlare2.active = false;
            }
        }
    }

    #region 电机轰鸣声

    public void motorBoomStart()
    {
        // The timer restarts from now, with boomCount 0. Motor 4 waits 0.9 s and allows only one
        // boom. Other listed motors allow two booms, each 0.4 s or 0.5 s apart. A motorIndex
        // outside 0–4 keeps the previous interval.
        motorBoomStartTime = Time.time;
        boomMax = 1;
        if (GameData.motorIndex == 0)
        {
            motorBoomInvokeTime = 0.4f;
        }
        else if (GameData.motorIndex == 1)
        {
            motorBoomInvokeTime = 0.4f;
        }
        else if (GameData.motorIndex == 2)
        {
            motorBoomInvokeTime = 0.5f;
        }
        else if (GameData.motorIndex == 3)
        {
            motorBoomInvokeTime = 0.4f; 
        }
        else if (GameData.motorIndex == 4)
        {
            motorBoomInvokeTime = 0.9f;
            boomMax = 0;
        }
        boomCount = 0;
    }

    void Update()
    {
        // A boom plays each time the interval elapses, while boomCount ≤ boomMax. With boomMax 1
        // it plays at counts 0 and 1, which is twice. For example, motor 2 booms 0.5 s and 1.0 s
        // after motorBoomStart.
        if (Time.time - motorBoomStartTime >= motorBoomInvokeTime && boomCount <= boomMax)
        {
            motorBoomStartTime = Time.time;
            boomCount++;
            controler.myAudio.motorBoomChoice(GameData.motorIndex);
        }
    }

    #endregion

    #region 灯光，发光体效果
    /// <summary>
    /// 按倒计时阶段点亮灯光
    /// </summary>
    /// <param name="index"> 3, 2, 1, 0 为倒计时阶段 </param>
    public void lightUp(int index)
    {
        // Stage 3 shows both lamps red and stage 2 shows the upper lamp unlit over a red lower
        // lamp. Stage 1 leaves both unlit. Any other value, including 0, turns both green and
        // plays the second countdown sound.
        if (index == 3)
        {
            motorBoomStart();
            lightUp(0, 0);
            lightUp(1, 0);
        }
        else if (index == 2)
        {
            controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.UI_COUNT_DOWN_FIRST);
            lightUp(0, 2);
            lightUp(1, 0);
        }
        else if (index == 1)
        {
            controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.UI_COUNT_DOWN_FIRST);
            lightUp(0, 2);
            lightUp(1, 2);
        }
        else
        {
            controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.UI_COUNT_DOWN_SECOND);
            lightUp(0, 1);
            lightUp(1, 1);
        }
     }

    /// <summary>
    /// lightColor 0 shows the red UV set with the red flare, 1 the green UV set with the green
    /// flare, and any other value the unlit UVs with no flare.
    /// </summary>
    public void lightUp(int upOrDown, int lightColor)
    {
        // Any upOrDown other than 0 targets the lower lamp. The UV array must be assigned back to
        // the mesh, because editing the array alone does not change what is drawn.
        if (upOrDown == 0)
        {
            if (lightColor == 1)
            {
                upObjMeshUv[0] = greenOne;
                upObjMeshUv[1] = greenTwo;
                upObjMeshUv[2] = greenThree;
                upObjMeshUv[3] = greenFour;
                flareUp(0, 1);
            }
            else if (lightColor == 0)
            {
                upObjMeshUv[0] = redOne;
                upObjMeshUv[1] = redTwo;
                upObjMeshUv[2] = redThree;
                upObjMeshUv[3] = redFour;
                flareUp(0, 0);
            }
            else
            {
                upObjMeshUv[0] = whiteOne;
                upObjMeshUv[1] = whiteTwo;
                upObjMeshUv[2] = whiteThree;
                upObjMeshUv[3] = whiteFour;
                flareUp(0, 2);
            }
            upObjMesh.uv = upObjMeshUv;
        }
        else
        {
            if (lightColor == 1)
            {
                downObjMeshUv[0] = greenOne;
                downObjMeshUv[1] = greenTwo;
                downObjMeshUv[2] = greenThree;
                downObjMeshUv[3] = greenFour;
                flareUp(1, 1);
            }
            else if (lightColor == 0)
            {
                downObjMeshUv[0] = redOne;
                downObjMeshUv[1] = redTwo;
                downObjMeshUv[2] = redThree;
                downObjMeshUv[3] = redFour;
                flareUp(1, 0);
            }
            else
            {
                downObjMeshUv[0] = whiteOne;
                downObjMeshUv[1] = whiteTwo;
                downObjMeshUv[2] = whiteThree;
                downObjMeshUv[3] = whiteFour;
                flareUp(1, 2);
            }
            // The whole array is reassigned, so the mesh takes this lamp's new four UVs along with
            // the zeros in any other slots.
            downObjMesh.uv = downObjMeshUv;
        }
    }

    #endregion

}
