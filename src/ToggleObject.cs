using UnityEngine;

public class ToggleObject : MonoBehaviour {
	/// <summary>
	/// This field hides the inherited gameObject, so SetActive acts on the assigned object.
	/// </summary>
	public GameObject gameObject;
	public string objectType;


	/// <summary>
	/// Starts false whatever the object's state or saved value, so the first click always activates
	/// it and writes "true".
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
