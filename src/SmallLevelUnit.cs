/*
 * Holds the inspector-set pieces of one level tile: its root allObj, background,
 * number/time/dieCount texts, and materials for star and lock states. SmallLevelCheckAppear
 * switches allObj on and off.
 */
using UnityEngine;

public class SmallLevelUnit : MonoBehaviour {


    public GameObject allObj = null;
    
    public GameObject backgroundMesh = null;
    public GameObject backgroundUi = null;
    public CameraReflect backgroundMeshReflect = null;

    public GUIText number = null;
    public GUIText time = null;
    public GUIText dieCount = null;

    public Material time_die_yellowMaterial = null;
    public Material number_blueMaterial = null;

    public Material getStarMaterial;
    public Material unGetStarMaterial;
   
    public Material unLockBackgroundMaterial;
    public Material lockBackgroundMaterial;
    public Material reachBackgroundMaterial;
	
	
	
	/// <summary>
	/// Three star objects, each paired by index with a reflection in starReflect.
	/// </summary>
	public GameObject[] star = new GameObject[3];
	public CameraReflect[]  starReflect = new CameraReflect[3];
	

}
