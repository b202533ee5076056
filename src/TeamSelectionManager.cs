/*
 * Copies its inspector scroll view and centering component into statics on Start so that the
 * static members can use them, and derives the selected country from the centered item.
 */
using UnityEngine;

public class TeamSelectionManager : MonoBehaviour {

	public UIScrollView myScrollView;
	public UICenterOnChild myCenterOnChild;
			

	private static UIScrollView _myScrollView;
	private static UICenterOnChild _myCenterOnChild;
	private static UICenterOnClick[] _allCountries;

	public static string CurrentCountry{
		get{
			// countryLabelKey and countryNames are parallel arrays: the key's index in the first
			// gives the name in the second.
			string s =  _myCenterOnChild.centeredObject.GetComponentInChildren<UILocalize>().key;
			return DataManager.countryNames[
				WorldCupManager.IndexOfArray(s,DataManager.countryLabelKey)
			];
		}
	}

	void Start () {
		_myScrollView = myScrollView;
		_myCenterOnChild = myCenterOnChild;
	}

	public static void SetAllCountryTransform(UICenterOnClick[] allCountries){
		_allCountries = allCountries;
	}
	
	public static void SelectRandomTeam(){
		if (_allCountries!=null){
			// Indices 0 to 31, so the stored array needs at least 32 entries.
			int r = Random.Range(0,32);
			_myCenterOnChild.CenterOn(_allCountries[r].transform);
		}
	}

	public static int IndexOfSelectedCountry(){
		for (int i=0;i<DataManager.countryNames.Length;i++){
			if (CurrentCountry == DataManager.countryNames[i]){
				// One-based, unlike WorldCupManager's lookups; -1 when nothing matches.
				return i+1;
			}
		}
		return -1;
	}
}
