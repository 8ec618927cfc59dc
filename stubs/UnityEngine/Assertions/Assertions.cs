// Stands in for the UnityEngine.Assertions namespace, which the game imports but does not use.
namespace UnityEngine.Assertions
{
	internal static class AssertionsNamespace
	{
	}
}
