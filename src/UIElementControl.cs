using UnityEngine;

/// <summary>
/// A part of a menu panel; PanelControl shows and hides its parts with the panel.
/// </summary>
public class UIElementControl : MonoBehaviour
{
	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
