using UnityEngine;

public class ToggleObject : MonoBehaviour {
	/// <summary>
	/// This field hides the inherited gameObject, so SetActive acts on the assigned object.
	/// </summary>
	public GameObject gameObject;
	public string objectType;


	/// <summary>
	/// Taken from the object's state at each click, so one click hides a shown object.
	/// </summary>
	private bool isActive;

	// Use this for initialization
	void Start () {
	
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick(){
		Debug.Log("ToggleObject");
		isActive = gameObject.activeSelf;
		if(isActive){
			PlayerPrefs.SetString(objectType,"false");
			gameObject.SetActive(false);
			isActive = false;
		}else{
			PlayerPrefs.SetString(objectType,"true");
			gameObject.SetActive(true);
			isActive = true;
		}
		PlayerPrefs.Save();        
		
	}

}
