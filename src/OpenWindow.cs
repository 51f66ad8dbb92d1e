using UnityEngine;

public class OpenWindow : MonoBehaviour {
	public GameObject window;
	public GameObject modalDialog;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Shows the overlay and the window; CloseWindow hides both.
	/// </summary>
	void OnClick(){
		Debug.Log("OpenWindow:OnClick");
		NGUITools.SetActive(modalDialog, true);
		NGUITools.SetActive(window, true);
	}
}
