using UnityEngine;

public class CreaTiles : MonoBehaviour {
	//se lleva referencias del tile a instanciar
	public GameObject tile;
	//variables para controlar la cantidad de instancias que se haran
	//y cuantas Tiles se harán horizontal y verticalmente
	public int MaxTiles, tilesHorizontales,tilesVerticales, sumatoria;
	//nos lleva un recuento de las calles que fueron puestas
	private int tilesActuales;
	//estas variables sirven para hacer la correcciones necesarias cuando son seleccionas las caller
	private int Xcorrecto,Zcorrecto;
	//cronometro para espaciar la creacion de las calles
	private int timer = 10;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		//si no se ha llegado a todos los tiles procedemos a crearlos
		if (tilesActuales < MaxTiles)
		{
			if (timer > 0)
			{
				// With 10 and 22, the first tile appears on the second frame. After that, a reset
				// of 5 means one tile every other frame.
				timer -= 22;
			} 
			else if (timer <= 0)
			{
				CrearTile ();
				tilesActuales ++;
				timer = 5;
			}
		}
	}

	void CrearTile()
	{
		// The grid spacing comes from sumatoria. For example, with sumatoria 4, cell (2,1) is
		// placed at x 8 and z 4.
		Instantiate (tile, new Vector3(Xcorrecto * sumatoria,transform.position.y,Zcorrecto * sumatoria), 
		             Quaternion.identity);
		
		//verificamos que las variables no hayan llegado a
		//la posicion de las variables
		if (Xcorrecto <= tilesHorizontales && Zcorrecto <= tilesVerticales)
		{
			// The bitwise & evaluates both sides, but for bools the result is the same as &&.
			if (Xcorrecto < tilesHorizontales & Zcorrecto < tilesVerticales) //detecta las esquinas y las aumenta horizontalmente
			{
				Xcorrecto ++;
			}
			//si encuentra algun punto de desface en las calles acomoda los tiles en eje x en 0
			//y aumenta el eje Z, de esta manera nos saldremos de la fila del limite encaso de que exista un punto de desface
			else if (Xcorrecto == tilesHorizontales)
			{
				// When a row reaches tilesHorizontales, x wraps to 0 and the next row starts. This
				// means each row holds tilesHorizontales+1 tiles.
				Xcorrecto = 0;
				Zcorrecto ++;
			}
			//si ninguna de las condiciones de arriba se cumple aumentaremos otra vez los tiles horizontales
			else			
			{
				Xcorrecto ++;
			}
		}
	}
}
