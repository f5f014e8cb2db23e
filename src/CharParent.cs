using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A line of on-screen text, shown through the Text on its own object.
/// </summary>
public class CharParent : MonoBehaviour {

	public void SetText (string text, float r, float g, float b) {
		Text textT = GetComponent<Text> ();
		textT.text = text;
		textT.color = new Color (r, g, b, 1.0f);
	}

	public void ClrText () {
		GetComponent<Text> ().text = "";
	}
}
