using UnityEngine;

public class MyCamera : MonoBehaviour {
	//refencia al objeto que funcionara en la vista global
	public Transform VistaGlobal;
	// toma como referencia a la nave
	public Transform NaveTarget;
	//corrige la camara en eje x
	public float CorreccionX;
	//corrige la camara en el eje z
	public float Correccionz;
	//controla el bool de la vistaglobal
	private bool  VistaGlobalBool = false;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		//si no se apreta tab la camara seguira en rango de 13.2
		if(VistaGlobalBool == false)
		{
			// The height is fixed at 13.2, so the follow view ignores the target's height.
			transform.position = new Vector3(NaveTarget.position.x + CorreccionX, 13.2f, NaveTarget.position.z + Correccionz);
		}
		//si no si se aprieta el tab nos llevara a una vista global del mapa.
		else if(VistaGlobal != null)
		{
			//la camara tomara en cuenta la posicion del gameobject que sirve para vista global
			transform.position = VistaGlobal.position;
		}
		
		//esto checa la esta apetando el tab
		if(Input.GetKey(KeyCode.Tab))
		{
			// Holding Tab switches to the global view on the next frame, because the position is
			// set before this flag.
			VistaGlobalBool = true;
		}
		else
		{
			VistaGlobalBool = false;
		}
	}
}
