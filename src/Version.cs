/// <summary>
/// The store a build is made for.
/// </summary>
public enum Version{
	Default = 0,
	Full = 1,
	Amazon = 2,
	GooglePlay = 3,
}
