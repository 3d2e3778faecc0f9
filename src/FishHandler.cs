using UnityEngine;

/// <summary>
/// Only holds the renderer reference; weight and its limits come from FishObject.
/// </summary>
public class FishHandler : FishObject {

    public GameObject _Renderer;
    // Use this for initialization
    void Start () {
		
	}

}
