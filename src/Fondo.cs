using UnityEngine;

//se encarga de hacer q el plano siempre este en el mismo angulo q la camara principal
public class Fondo : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame cada frame se 
	// le asigna el rotation del cuarenta cinco grados de la camara
	void Update () {
		// Copying the camera rotation every frame keeps the plane facing the camera even when the
		// camera moves.
		transform.rotation = Camera.main.transform.rotation;
	}
}
