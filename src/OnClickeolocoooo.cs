using UnityEngine;

/// <summary>
/// Empty component with no behaviour; it only exists so it can be attached to objects.
/// </summary>
public class OnClickeolocoooo : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
