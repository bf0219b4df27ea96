using UnityEngine;

/// <summary>
/// On the map's root: the map's triggers and level objects are its children.
/// </summary>
public class GameScene : MonoBehaviour {
	
	public GameObject snow;		//全场景的雪，带 SnowParticle
}
