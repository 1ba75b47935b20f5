using UnityEngine;

/// <summary>
/// Holds the house model and type set in the editor; this class does nothing at runtime.
/// </summary>
public class Casitas : MonoBehaviour {
	//Etiquetas para ligar los modelos y determinar que tipo de casa son
	public Object house_model; 
	public Casa house_type;
	public enum Casa //Enlistamos el tipo de casas que contará nuestra ciudad
	{
		/// <summary>
		/// Values start at 1, so a zero default does not match any named type.
		/// </summary>
		casa_A = 1,
		casa_B = 2,
		casa_C = 3,
	};

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
