using UnityEngine;

public class cambiarescena : MonoBehaviour {

	// fucion para llamar la siguiente escena
	public void CambiarDeEscena(int escena)
	{
		// The index must exist in the build settings or the load fails.
		Application.LoadLevel(escena);
	}
}
