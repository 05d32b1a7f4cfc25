using UnityEngine;

public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour, new()
{
	/// <summary>
	/// The one T in the scene, or null if none.
	/// </summary>
	public static T Instance {
		get { return FindObjectOfType<T>(); }
	}

	/// <summary>
	/// The one T in the scene, or a new GameObject with T added.
	/// </summary>
	public static T AutoInstance {
		get {
			T instance = Instance;
			if (instance == null) {
				instance = new GameObject(typeof(T).Name).AddComponent<T>();
			}
			return instance;
		}
	}
}
