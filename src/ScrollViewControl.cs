/*
 * On first enable, gathers child UICenterOnClick components and passes them to
 * TeamSelectionManager.
 */
using UnityEngine;

public class ScrollViewControl : MonoBehaviour {

	UICenterOnClick[] _allCountries = null;

	void OnEnable()	
	{
		// Later re-enables skip this, so children added afterwards are not included.
		if (_allCountries == null)
		{
			_allCountries = GetComponentsInChildren<UICenterOnClick>();
			TeamSelectionManager.SetAllCountryTransform(_allCountries);
		}
	}
}
