using UnityEngine;
using UnityEngine.UI;

public class TimerEscena : MonoBehaviour {
	// segundos 
	int minutes;
	int seconds;

	void Start()
	{
		//obtenemos los segundos
		minutes = 0;
		seconds = 0;
	}
	
	void Update () {	
		// Time.timeSinceLevelLoad counts from the scene's load, so after a reload the clock starts
		// from 0 again.
		seconds = (int)Time.timeSinceLevelLoad - minutes * 60;//los segundos del minuto actual salen del time.timeSinceLevelLoad
		
		//cuando el segundo sea 60 
		//le sumamos un minuto y
		//los segundos regresan a 0
		if (seconds == 60)
		{
			// Seconds are recomputed from Time.timeSinceLevelLoad each frame, so resetting them to 0
			// here only lasts until the next frame.
			minutes++;
			seconds= 0;
		}
		//colocamos en un texto la cantidad de miunutos que llevamos y de seconds
		GameObject.Find("TextTime").GetComponent<Text>().text = "TIMER: "+minutes+":"+seconds;
		//comparamos que llevamos tres minutos para cambiar de escena
		if (minutes == 3)
		{
			// Scene index 0 is loaded after three minutes, which restarts this timer's fields.
			Application.LoadLevel(0);
		}
	}
}
