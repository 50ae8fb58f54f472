using UnityEngine;

// A MonoBehaviour of which one lives: Instance is the one that woke last, or one made on a new object.
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	protected static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new GameObject(typeof(T).Name).AddComponent<T>();
			}
			return instance;
		}
	}

	protected virtual void Awake()
	{
		instance = this as T;
	}
}
