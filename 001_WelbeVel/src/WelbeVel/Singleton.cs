/*
 * Gives each subclass S one shared instance, fetched lazily: an object already in the scene is
 * reused, otherwise a Resources prefab or a new GameObject is made. Awake registers the first
 * object to wake and destroys later copies, and by default keeps the instance's root object across
 * scene loads.
 */
using UnityEngine;

namespace WelbeVel {
	public class Singleton<S> : MonoBehaviour where S : Singleton<S> {

		private static S _instance = null;
		protected static bool dontDestroyOnLoad = true;
		private static object instanceLock = new object();

		public static S instance {
			get {
				return GetInstance();
			}
		}

		public static S GetInstance() {
			if (_instance != null) {
				return _instance;
			}

			lock (instanceLock) {
				// Keep the first instance found in the scene, destroy the others
				S[] found = FindObjectsOfType<S>();
				if (found.Length > 0) {
					_instance = found[0];
					for (int i = 1; i < found.Length; i++) {
						Destroy(found[i].gameObject);
					}
				}

				// None in the scene: load a prefab from Resources, or create a new object
				if (_instance == null) {
					string typeName = typeof(S).Name;
					// The prefab is looked up at Resources path Singleton/<type name>, for example
					// Singleton/vg_IAPManagers.
					GameObject prefab = (GameObject)Resources.Load("Singleton/" + typeName, typeof(GameObject));
					if (prefab != null) {
						_instance = Instantiate<GameObject>(prefab).GetComponent<S>();
					} else {
						GameObject go = new GameObject(typeName);
						_instance = go.AddComponent<S>();
					}
				}
			}

			return _instance;
		}

		protected virtual void Awake() {
			// A second copy destroys its whole GameObject, not just this component.
			if (_instance != null && _instance != this) {
				Destroy(gameObject);
				return;
			}

			if (_instance == null) {
				_instance = this as S;
			}

			if (dontDestroyOnLoad) {
				DontDestroyOnLoad(_instance.transform.root.gameObject);
			}
		}

		protected virtual void OnDestroy() {
		}
	}
}
