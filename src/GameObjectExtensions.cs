using UnityEngine;


#if UNITY_EDITOR
using UnityEditor;
#endif

public static class GameObjectExtensions {
	public static bool GetActive( this GameObject target ) {
		return target.activeInHierarchy;
	}
}
