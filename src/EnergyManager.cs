/*
 * Holds an energy level saved under "CurrentEnergy" and copies it into the progress bar every
 * frame. Other scripts read the level and change it through AddPoint and MinusPoint.
 */
using UnityEngine;

public class EnergyManager : MonoBehaviour {
	public float currentEnergy;
	public UIProgressBar progressBar;

	// Use this for initialization
	void Start () {
		if(PlayerPrefs.HasKey("CurrentEnergy")){
			currentEnergy = PlayerPrefs.GetFloat("CurrentEnergy");
			Debug.Log("currentEnergy:"+currentEnergy);
		}else{
			PlayerPrefs.SetFloat("CurrentEnergy",currentEnergy);
			PlayerPrefs.Save();
		}

	}
	
	// Update is called once per frame
	void Update () {
		progressBar.value = currentEnergy;
		// At exactly 0.5 neither branch runs, so the bar keeps its previous colour.
		if(currentEnergy > 0.5f){
			// green
			progressBar.foregroundWidget.color = Color.green;
		}else if(currentEnergy < 0.5f){
			// red
			progressBar.foregroundWidget.color = Color.red;
		}
	}

	public void AddPoint(float point){
		// Only the level before adding is checked, so 0.98 plus 0.05 gives 1.03.
		if(currentEnergy<1){
			currentEnergy+=point;
			Save();
		}
	}

	public void MinusPoint(float point){
		if(currentEnergy>0){
			currentEnergy-=point;
			Save();
		}
	}

	public void Save(){
		PlayerPrefs.SetFloat("CurrentEnergy",currentEnergy);
		PlayerPrefs.Save();
		Debug.Log("CurrentEnergy"+currentEnergy);
	}
}
