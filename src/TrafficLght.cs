/*
 * Drives a two-lamp traffic light by switching texture regions on each lamp mesh and showing
 * matching lens flares. init caches the upper and lower meshes and creates one red and one green
 * flare for each lamp, with brightness chosen by map. It then shows the upper lamp unlit and the
 * lower lamp red. After that, each lightUp call rewrites one lamp's UVs and calls flareUp to keep
 * that lamp's flare in step. init must run first, because lightUp and flareUp use the arrays and
 * flares it creates.
 */
using UnityEngine;

/// <summary>
/// 红绿灯
/// </summary>
public class TrafficLght : MonoBehaviour
{
    public GameObject upObj;
    public GameObject downObj;

    public Mesh upObjMesh;
    public Mesh downObjMesh;
    public Vector2[] upObjMeshUv;
    public Vector2[] downObjMeshUv;

    /// <summary>
    /// 红绿灯灯光发光体
    /// </summary>
	public GameObject redFlare;
	public GameObject greenFlare;
	public GameObject redFlare2;
	public GameObject greenFlare2;

    /// <summary>
    /// 红灯的灯上的uv映射关系
    /// </summary>
    public Vector2 redOne = new Vector2(0.016f, 0.462f);
    public Vector2 redTwo = new Vector2(0.439f, 0.0066f);
    public Vector2 redThree = new Vector2(0.016f, 0.0066f);
    public Vector2 redFour = new Vector2(0.439f, 0.462f);
    /// <summary>
    /// 绿灯的灯上的uv映射关系
    /// </summary>
    public Vector2 greenOne = new Vector2(0.016f, 0.872f);
    public Vector2 greenTwo = new Vector2(0.439f, 0.462f);
    public Vector2 greenThree = new Vector2(0.016f, 0.462f);
    public Vector2 greenFour = new Vector2(0.439f, 0.872f);
    /// <summary>
    /// 红绿灯都未亮时其它地方的uv映射关系
    /// </summary>
    public Vector2 whiteOne = new Vector2(0.617f, 0.572f);
    public Vector2 whiteTwo = new Vector2(0.987f, 0.174f);
    public Vector2 whiteThree = new Vector2(0.617f, 0.174f);
    public Vector2 whiteFour = new Vector2(0.987f, 0.572f);

    public void init()
    {
        // MeshFilter.mesh gives this object a private mesh copy, so changing UVs here leaves other
        // users of the asset unchanged.
        upObjMesh = upObj.GetComponent<MeshFilter>().mesh;
        downObjMesh = downObj.GetComponent<MeshFilter>().mesh;
        // Unity requires one UV per vertex, so the arrays follow vertexCount. Only the first four
        // entries are set, and the rest stay (0,0). A mesh with fewer than four vertices could not
        // take the writes.
        upObjMeshUv = new Vector2[upObjMesh.vertexCount];
        downObjMeshUv = new Vector2[downObjMesh.vertexCount];

        GameObject obj = Func.resourceLoad("Scene/Particle/RedFlare");
        redFlare = GameObject.Instantiate(obj) as GameObject;
        redFlare2 = GameObject.Instantiate(obj) as GameObject;
        obj = Func.resourceLoad("Scene/Particle/GreenFlare");
        greenFlare = GameObject.Instantiate(obj) as GameObject;
        greenFlare2 = GameObject.Instantiate(obj) as GameObject;

        redFlare.gameObject.active = false;
        greenFlare.gameObject.active = false;
        redFlare.transform.parent = transform; 
        greenFlare.transform.parent = transform;

        redFlare2.gameObject.active = false;
        greenFlare2.gameObject.active = false;
        redFlare2.transform.parent = transform;
        greenFlare2.transform.parent = transform;
        // Maps 2, 4 and 10 get dimmer flares, with red at 0.25 and green at 0.2. Other maps use
        // red 0.5 and green 0.3.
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

        // The light starts with the upper lamp unlit and the lower lamp red.
        lightUp(0, 2);
        lightUp(1, 0);
    }
    /// <summary>
    /// upOrDown: 0 红绿灯上
    /// upOrDown: 1 红绿灯下
    /// </summary>
    /// <param name="lightColor"> 0, 1, 2 associate with 红灯 绿灯 初始状态 </param>
    /// <param name="upOrDown"></param>
    public void lightUp(int upOrDown, int lightColor)
    {
        // Any upOrDown other than 0 acts on the lower lamp, and any lightColor other than 0 or 1
        // acts as unlit. The UV array is assigned back so the mesh redraws.
        if (upOrDown == 0)//红绿灯灯上的uv映射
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
            downObjMesh.uv = downObjMeshUv;
        }
    }
    /// <summary>
    /// 当显示某一种颜色时，使用即可
    /// </summary>
    /// <param name="isUp">0:红绿灯上 1:红绿灯下</param>
    /// <param name="index">0:红 1:绿 2:都不显示颜色</param>
    public void flareUp(int isUp, int index)
    {
        // Each call shows at most one flare per lamp by hiding the other colour. Flares are
        // children of this object, but their world position is reset to the lamp's position each
        // time they light.
        if (isUp == 0)
        {
            if (index == 0)//red
            {
                redFlare.active = true;
                greenFlare.active = false;
                redFlare.transform.position = upObj.transform.position;
            }
            else if (index == 1)//green
            {
                redFlare.active = false;
                greenFlare.active = true;
                greenFlare.transform.position = upObj.transform.position;
            }
            else//white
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
            else//white
            {
                redFlare2.active = false;
                greenFlare2.active = false;
            }
        }
    }
}
