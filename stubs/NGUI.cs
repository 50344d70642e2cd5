// Stand-in for NGUI's text label; the text is what the label shows.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = string.Empty;
}
