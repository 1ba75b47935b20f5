using UnityEngine;

/// <summary>
/// Empty component with no behaviour at runtime.
/// </summary>
public class PosicionCorrecta : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
