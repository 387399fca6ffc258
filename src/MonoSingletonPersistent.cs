using UnityEngine;

public interface IMonoSingleton {
}

/// <summary>
/// One live instance per type: GetInstance finds it in the scene, or creates it on a new object.
/// The instance is kept across scene loads.
/// </summary>
public class MonoSingletonPersistent<T> : MonoBehaviour, IMonoSingleton where T : IMonoSingleton {

	private static T _instance;

	public static T GetInstance() {
		if ((_instance as Object) == null) {
			_instance = (T)(object)FindObjectOfType(typeof(T));
			if ((_instance as Object) == null)
				_instance = (T)(object)new GameObject(typeof(T).Name).AddComponent(typeof(T));
		}
		return _instance;
	}

	protected virtual void Awake() {
		if ((_instance as Object) == null)
			_instance = (T)(object)this;
		DontDestroyOnLoad(gameObject);
	}
}
