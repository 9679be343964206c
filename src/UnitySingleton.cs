using UnityEngine;

/// <summary>
/// Singleton object base class.
/// Make your singleton class derived from this class.
/// 
/// > class MyClass : UnitySingleton<MyClass> {...}
/// </summary>
public class UnitySingleton<T> : MonoBehaviour where T:Object
{
    static private T m_Instance = null;
	
	static public T Instance {
		get {
			// The lookup repeats on each access until an object of type T exists; until then this
			// returns null.
			if( m_Instance == null ) {
				
				m_Instance = GameObject.FindObjectOfType<T>();
			}
			return m_Instance;
		}
	}
}
