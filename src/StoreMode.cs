using UnityEngine;

/// <summary>
/// Numbers 0 to 3 with no gaps; Soccer is the default value.
/// </summary>
public enum StoreMode{
	Soccer = 0,
	Stadium = 1,
	Player = 2,
	Propsball = 3,
}
