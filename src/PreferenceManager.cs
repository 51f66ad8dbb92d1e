using UnityEngine;

// PlayerPrefs
public class PreferenceManager : MonoBehaviour {
	public GameObject bell;
	public string hasBell = "false"; 
	// Use this for initialization
	void Start () {
		if(PlayerPrefs.HasKey("Bell")){
			hasBell = PlayerPrefs.GetString("Bell");
			Debug.Log("Bell:"+hasBell);
		}else{
			PlayerPrefs.SetString("Bell",hasBell);
			PlayerPrefs.Save();
		}

		// Values other than "true" or "false" leave the bell as the scene set it.
		if(hasBell=="true"){
			bell.SetActive(true);
		}else if (hasBell=="false"){
			bell.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
