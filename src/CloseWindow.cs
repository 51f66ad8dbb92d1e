using UnityEngine;

public class CloseWindow : MonoBehaviour {
	public GameObject window;
	public GameObject modalDialog;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Hides the overlay and the window together, the reverse of OpenWindow.
	/// </summary>
	void OnClick(){
		Debug.Log("OpenWindow:OnClick");
		NGUITools.SetActive(modalDialog, false);
		NGUITools.SetActive(window, false);
	}
}
