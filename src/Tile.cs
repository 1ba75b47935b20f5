using UnityEngine;

// Script:  es el script para nuestras calaes q se haran aleatoriamente en el mapa
public class Tile : MonoBehaviour {
	//Limites maximos y minimos para x y z de las calles
	public float maxX, minX, maxZ, minZ;
	//Inicializar
	float xFinal, zFinal;
	//Puntos de inicio
	Transform PosicionInicial, mytransform;
	// Use this for initialization Todo lo que queremos que inicie cuando se instancia
	void Start () {

		// The starting height of 10 is overwritten with 0 every frame in Update.
		xFinal = Random.Range (minX, maxX);     // Generacion aleatoria de las posiciones de los Tiles
		zFinal = Random.Range (minZ, maxZ);
		mytransform = transform;
		mytransform.position = new Vector3(xFinal,10f,zFinal);
	}

	// Update is called once per frame
	void Update () {
		//mantiene la calle a la altura del plano
		mytransform.position = new Vector3 (mytransform.position.x,0,mytransform.position.z);
	}

	void OnCollisionEnter (Collision collision) //Si en la posición de genero se encuentra algún objeto del tipo del que sale esta función este tile funcionará de manera diferente
	{
		//Si detecta que la posicion del tile es igual a la del plano la regrezara a su posicion de inicio para que no quede incrustada
		//y asi detener que se traben las otras calles y no se puedan aplicar snap
		if (transform.parent != null && collision.gameObject.transform.position == transform.parent.position)
		{
			// Only a tile that has a parent is snapped back to it.
			transform.position = transform.parent.position;
		}
		if(collision.gameObject.tag == "Tile")
		{
			// When a tile hits another tile it is moved to a new random spot on the plane. It may
			// collide again and move again.
			xFinal = Random.Range(minX, maxX);
			zFinal = Random.Range(minZ, maxZ);
			mytransform.position = new Vector3(xFinal,0,zFinal);
		}
	}
}
