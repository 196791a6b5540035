using UnityEngine;

/// <summary>
/// With isPersistant, the first instance is kept across scenes and later copies are destroyed;
/// otherwise the newest instance replaces the static reference.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : Singleton<T> {

	public static T instance;

	public bool isPersistant;

	public virtual void Awake()
	{
		if(isPersistant)
		{
			if (!instance) //To check if there is another instance of this object.
			{
				instance = this as T;
			}
			else
			{
				DestroyObject(gameObject);
			}
			// Runs on the duplicate too, though it is already queued for destruction.
			DontDestroyOnLoad(gameObject);
		}else
			instance = this as T;
	}
}
