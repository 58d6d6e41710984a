using UnityEngine;

/// <summary>
/// One component of type T: Instance returns the one in the scene or, when there is none, makes a
/// GameObject holding a T that survives scene loads.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null)
			{
				instance = (T)FindObjectOfType(typeof(T));
				if (instance == null)
				{
					GameObject objeto = new GameObject(typeof(T).Name);
					instance = objeto.AddComponent<T>();
					DontDestroyOnLoad(objeto);
				}
			}
			return instance;
		}
	}
}

public static class ExtensionesComponente
{
	/// <summary>Returns the component of type T on the same object, adding one when it is absent.</summary>
	public static T GetOrAddComponent<T>(this Component componente) where T : Component
	{
		T resultado = componente.GetComponent<T>();
		if (resultado == null)
		{
			resultado = componente.gameObject.AddComponent<T>();
		}
		return resultado;
	}
}
