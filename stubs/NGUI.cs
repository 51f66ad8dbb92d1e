// Small working replacement of the NGUI classes that the scripts use: a widget's colour, a label's text,
// a progress bar's value and foreground widget, and NGUITools.SetActive. Global namespace, as NGUI's own.
using UnityEngine;

public class UIWidget : MonoBehaviour {
	public Color color;
}

public class UILabel : UIWidget {
	public string text;
}

public class UIProgressBar : MonoBehaviour {
	public float value;
	public UIWidget foregroundWidget;
}

public static class NGUITools {
	public static void SetActive(GameObject go, bool state) => go.SetActive(state);
}
