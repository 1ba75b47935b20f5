using UnityEngine;

public class SpawnTiles : MonoBehaviour {
	//Referencia a los diferentes Tiles que se instanciaran
	public GameObject[] TipoTiles;
	//El numero de Tiles maximo que se instanciaran
	public int[] MaxNumTiles;
	//El minimo y el maximo en el que se instanciaran
	public float[] MinMaxX, MinMaxZ;
	//Lleva la cuenta de los tiles puestos del tipo actual
	int tilesPuestos;
	//La posicion final donde se instanciaran
	float Xfinal,Zfinal;
	//Buscaremos a timer
	private int timer = 50;
	//El tipo de tile que se esta instanciando
	int TileMode = 1;

	void Start () {
	}

	void Update () {
		//Cuando el cronometro llega a 0 se crea un tile y se reinicia.
			if (timer > 0)
			{
				// The first spawn comes on the fourth frame. After that, 2 minus 18 keeps the
				// timer at or below zero only briefly, so a piece is spawned about every other
				// frame.
				timer -= 18;
			} 
			else if (timer <= 0)
			{
				CrearTiles ();
				timer = 2;
			}
	}

	void CrearTiles ()
	{

		// TileMode runs from 1 to 5. After the fifth type is done it becomes 6, which no case
		// matches, so spawning stops for good.
		switch (TileMode)  //Fuente: documentacion de Switch disponible en http://msdn.microsoft.com/en-us/library/06tc147t.aspx --Especificamente el segundo ejemplo en C# de esa página--
		{
		case 1: 
			// Each type n uses bounds at indices 2n-2 and 2n-1, so both arrays need 10 values.
			// MaxNumTiles and TipoTiles each need 5.
			Xfinal = Random.Range(MinMaxX[0],MinMaxX[1]);
			Zfinal = Random.Range(MinMaxZ[0],MinMaxZ[1]);
			Instantiate(TipoTiles[0], new Vector3(Xfinal,TipoTiles[0].transform.position.y, Zfinal), Quaternion.identity);
			tilesPuestos ++;
			// If a MaxNumTiles value is 0 or negative, the count never equals it, so that type
			// keeps spawning forever.
			if(tilesPuestos == MaxNumTiles[0]){TileMode ++; tilesPuestos = 0;}break;

		case 2: 
			Xfinal = Random.Range(MinMaxX[2],MinMaxX[3]);
			Zfinal = Random.Range(MinMaxZ[2],MinMaxZ[3]);
			Instantiate(TipoTiles[1], new Vector3(Xfinal,TipoTiles[1].transform.position.y, Zfinal), Quaternion.identity);
			tilesPuestos ++;
			if(tilesPuestos == MaxNumTiles[1]){TileMode ++; tilesPuestos = 0;}break;

		case 3: 
			Xfinal = Random.Range(MinMaxX[4],MinMaxX[5]);
			Zfinal = Random.Range(MinMaxZ[4],MinMaxZ[5]);
			Instantiate(TipoTiles[2], new Vector3(Xfinal,TipoTiles[2].transform.position.y, Zfinal), Quaternion.identity);
			tilesPuestos ++;
			if(tilesPuestos == MaxNumTiles[2]){TileMode ++;tilesPuestos = 0;}break;

		case 4: 
			Xfinal = Random.Range(MinMaxX[6],MinMaxX[7]);
			Zfinal = Random.Range(MinMaxZ[6],MinMaxZ[7]);
			Instantiate(TipoTiles[3], new Vector3(Xfinal,TipoTiles[3].transform.position.y, Zfinal), Quaternion.identity);
			tilesPuestos ++;
			if(tilesPuestos == MaxNumTiles[3]){TileMode ++; tilesPuestos = 0;}break;
		case 5: 
			Xfinal = Random.Range(MinMaxX[8],MinMaxX[9]);
			Zfinal = Random.Range(MinMaxZ[8],MinMaxZ[9]);
			Instantiate(TipoTiles[4], new Vector3(Xfinal,TipoTiles[4].transform.position.y, Zfinal), Quaternion.identity);
			tilesPuestos ++;
			if(tilesPuestos == MaxNumTiles[4]){TileMode ++; tilesPuestos = 0;}break;
		}
	}
}
