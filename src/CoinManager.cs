/*
 * Keeps the coin balance in PlayerPrefs under "Coin" and seeds it with the default of 100 on the
 * first run; every change is saved at once.
 */
using UnityEngine;

public class CoinManager : MonoBehaviour {
	public float coin = 100;

	// Use this for initialization
	void Start () {
		if(PlayerPrefs.HasKey("Coin")){
			coin = PlayerPrefs.GetFloat("Coin");
			Debug.Log("coin:"+coin);
		}else{
			PlayerPrefs.SetFloat("Coin",coin);
			PlayerPrefs.Save();
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void AddCoin(float val){
		coin += val;
		Save();
	}

	public void MinusCoin(float val){
		// The check is on the balance before subtracting, so 3 minus 5 leaves -2.
		if(coin>0){
			coin -= val;
			Save();
		}
	}

	public void Save(){
		PlayerPrefs.SetFloat("Coin",coin);
		PlayerPrefs.Save();
		Debug.Log("Coin Balance:"+coin);
	}


}
