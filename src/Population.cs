using UnityEngine;

//este es el script de la poblacion que muestra la poblacion en un plano 2d encima de la escena
public class Population : MonoBehaviour {
	//este sirve para hacer modificar la posicion de la poblacion en x,y Y ancho y la altura
	public int[] poblacion;
	//este es la poblacion base del mapa la cual aumenta y por la cual se comparan las otras variables
	public float basepopulation;
	//esta es la poblacion actual del mapa
	float actualpop;
	//este es la velocidad con la que aumenta la poblacion la cual aumenta
	float rate;
	//lleva la cuenta de las casas de departamento para aumentar la poblcion maxima
	float casasDesierto;
	//lleva la cuenta de las casas de departamento para aumentar la poblcion maxima
	float casasPasto;
	//lleva la cuenta de las casas de bosque para aumentar la poblcion maxima
	float casasBosque;
	//lleva la cuenta de las aguas para entregar un multiplicador a la poblacion la cual aumenta la velocidad
	float agua;
	//la poblacion maxima del mapa la cual aumenta al crearse nuevas casas
	float totalPop;
	//multiplicador basico para cuando la poblacion aumnta y utiliza el agua
	float multiplicador = 1f;
	//cronometro
	private int timer = 1000;

	void Update () {
		//si la poblacion actual es mayor que la poblacion maxima entonces se le asigna la poblacion maxima a la poblacion actual
		if(actualpop >= totalPop)
		{
			// The cap uses last frame's totalPop, because totalPop is recomputed below.
			actualpop = totalPop;
		}

		//cada frame calcula la cantidad de poblacion que crece con respecto a las casas que estan sobre el mapa
		rate = ((casasDesierto * 2f) + (casasBosque * 10f) + (casasPasto * 15f)) * multiplicador;

		// calcula la poblacion total del mapa
		totalPop = ((casasDesierto * 500f) + (casasBosque * 2500f) + (casasPasto * 1000f)) * multiplicador;

		//calcula el multiplicador de la poblacion con respecto a la cantidad de agua
		multiplicador = 1 + (1 * agua);
		
		//cuando el cronometro llega a 0 se reinicia
		if (timer > 0)
		{
			// Growth is applied once every 101 frames, so the speed depends on the frame rate.
			timer -= 10;
		} 
		else if (timer <= 0)
		{	//esto aumentara la poblacion actual del mapa
			// This can overshoot totalPop until the next frame clamps it.
			actualpop += rate;
			timer = 1000;
		}
	}

	//funcion sobre las interfaces graficas que toman en cuenta toda la poblacion actual
	void OnGUI()
	{
		// The poblacion array needs at least four values: x, y, width and height.
		GUI.Label (new Rect (poblacion[0], poblacion[1], poblacion[2], poblacion[3]), "Poblacion: " +actualpop + "/" + totalPop);
	}

	/*
	 * busca manda funciones de los marcos que realizaron snap con determinado tag y sirven para que puedan utilizar el multiplicador 
	 * y aumentar la poblacion
	 * */
	void agregarAgua()
	{
		//aumenta 1 a la variable de agua
		agua += 1;
	}

	/// <summary>
	/// Sand raises the cap by 500 and the rate by 2.
	/// </summary>
	void agregarArena()
	{
		//aumenta 1 a la variable de arena
		casasDesierto += 1;
	}

	void agregarBosque()
	{
		//aumenta 1 a la variable de bosque
		casasBosque += 1;
	}

	/// <summary>
	/// Grass raises the cap by 1000 and the rate by 15.
	/// </summary>
	void agregarPasto()
	{
		//aumenta 1 a la variable de pasto
		casasPasto += 1;
	}
}
