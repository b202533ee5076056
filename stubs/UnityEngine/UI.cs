// Engine stand-in (not Unity): HintPoint imports UnityEngine.UI and uses none of it; one type makes
// the namespace exist.
namespace UnityEngine.UI
{
	internal static class Namespace { }
}
