using UnityEngine;

/// <summary>
/// Shows and hides its panel by scale, as Control_BtnNext hides its button, so the panel stays
/// active: Control_ACH_Label finds it and its labels when the scene starts.
/// </summary>
public class Btn_ShowHidePanel : MonoBehaviour
{
	public void Show()
	{
		transform.localScale = Vector3.one;
	}

	public void Hide()
	{
		transform.localScale = Vector3.zero;
	}
}
