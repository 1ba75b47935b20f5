using UnityEngine;

// fucion q hace el snap de las casas por medio de un trigger usando un Marco
public class TilesSnap : MonoBehaviour {
	public AudioClip tileClip;
	//esto servira para permitir que se haga el snap solo cuando el jugador lo active con
	//la barra espaciadora
	private bool snapPermitido;
	//esto sirve como para que el codigo solo funcione una sola vez cuando estas encima del marco
	private bool mundoAvisado;
	//esto es para determinar que tipo de casa  es para hacerla aportar
	private string layerCasa;

	//esto sirve para ajustar correctamente la altura de las casas
	public Vector3 desface;
	//esto sirve para ajustar correctamente la altura del marco
	public Vector3 desface2;
	
	//el clip de la animacion para hacer el resize
	public AnimationClip animacionloco;

	// Use this for initialization
	void Start () {
		//evita que suene al principio del juego
		audio.Stop ();
		//detecta y determina q tipo de tile es con respecto a su layer
		layerCasa = gameObject.layer.ToString();
	}
	
	void OnTriggerStay(Collider col) {
		// Snapping only runs after cambiarbool has set this flag, which is raised by an animation
		// event.
		if(snapPermitido == true){
			if(col.gameObject.tag == "Marco")
			{
			//cambio la posicion y la rotacion de las casas cuando estan las condiciones anteriores
			transform.position = col.gameObject.transform.position + desface ;
			transform.rotation = col.gameObject.transform.rotation;
			
			//se destruye para que asi el Resize funcione de acuerdo con lo deseado
			// The Animator is removed so it no longer drives the transform set just above; it is
			// gone after the first snap.
			Destroy(transform.GetComponent<Animator>());

				// The world is notified only once per piece, even though OnTriggerStay fires every
				// physics step.
				if(mundoAvisado == false)
				{
					
					//Servira para enviarle un mensaje a la estructura final
					GameObject mundo = GameObject.FindGameObjectWithTag ("mundo");

					//suena al haberse aplicado el snap
					audio.PlayOneShot (tileClip);

					// The layer number is compared as a string, so layers 8 to 11 map to water,
					// sand, forest and grass.
					if(layerCasa == "8"){
						mundo.SendMessage ("agregarAgua");//envia mensaje para agregar 1 a las aguas
					}
					else if (layerCasa == "9"){
						mundo.SendMessage ("agregarArena");//envia mensaje para agregar 1 a Arena
						Debug.Log ("Hola");
					}
					else if (layerCasa == "10"){
						mundo.SendMessage ("agregarBosque");//envia mensaje para agregar un 1 al bosque
					}
					else if (layerCasa == "11"){
						mundo.SendMessage ("agregarPasto");//envia mensaje para agregar 1 al pasto
					}
					
					mundoAvisado = true; //no permite que el codigo se repita
				}
			}	
		else{
				// Touching anything that is not a frame clears the flag, so the piece must be
				// raised again before it can snap.
				snapPermitido = false; //si no se ha apretado espacio este no funciona el trigger
			}
		}
	}

	//esto pasa el bool del legacyevents
	void cambiarbool()
	{
		snapPermitido = true;
	}
}
