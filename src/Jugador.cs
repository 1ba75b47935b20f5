using UnityEngine;

//script del jugador q se movera por el mapa y se tranformara en el indicador del snap
public class Jugador : MonoBehaviour {
	//variable q aumentara la velocidad de movimiento creada en el editor
	public int velocidadMov; 

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// cada frame se le dara el valor de la rotacion de 45 grados de la camara al jugador
		transform.rotation = Camera.main.transform.rotation;
		//movimiento en eje x
		transform.Translate(Vector3.right * Input.GetAxis("Horizontal") * velocidadMov * Time.deltaTime);
		//movimiento en eje z
		transform.Translate(Vector3.forward * Input.GetAxis("Vertical") * velocidadMov * Time.deltaTime);
	}
}
