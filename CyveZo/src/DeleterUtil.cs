/*
 * Deleter callbacks take an untyped object, cast it to the expected Unity type and dispose of it.
 * A wrong type makes the cast throw InvalidCastException.
 */
namespace CyveZo {
namespace Common {
namespace Unity {

using UnityEngine;

public static class DeleterUtil {

	public static void RenderTextureReleaseDestroyDeleter(object o) {
		var renderTexture = (RenderTexture)o;
		if (renderTexture != null) {
			renderTexture.Release();
		}
		Destroy(renderTexture);
	}

	public static void UnityEngineObjectDestroyDeleter(object o) {
		var unityEngineObject = (UnityEngine.Object)o;
		Destroy(unityEngineObject);
	}

	public static void AssetBundleDestroyNoUnloadAllLoadedObjects(object o) {
		var assetBundle = (AssetBundle)o;
		// Passing false unloads the bundle but keeps the assets already loaded from it alive.
		assetBundle.Unload(false);
		Destroy(assetBundle);
	}

	public static void NullDeleter(object o) {
	}

	private static void Destroy(UnityEngine.Object o) {
		UnityEngine.Object.Destroy(o);
	}

}

}
}
}
