/// <summary>
/// Class SingletonMonoBehaviour
/// </summary>
namespace biscuit.Utils
{
using UnityEngine;

/// <summary>
/// Class for any objects can use with a sigleton.
/// </summary>
		public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
		{
				private static T _instance;
				private static readonly object _lock = new object();

				protected SingletonMonoBehaviour ()
				{
				}

				/// <summary>
				/// Gets the instance.
				/// </summary>
				/// <value>The instance.</value>
				public static T Instance {
						get {
								lock (_lock) {
										// The scene is searched only on first use, under the lock.
										// An existing T is reused; if none is found, a new
										// GameObject carrying T is created and kept across scene
										// loads.
										if (_instance == null) {
												_instance = (T)FindObjectOfType (typeof(T));
					 
												// With more than one T in the scene, the first one
												// found is returned and nothing is created.
												if (FindObjectsOfType (typeof(T)).Length > 1) {
														return _instance;
												} 
					 
												if (_instance == null) {
														GameObject singleton = new GameObject ();
														_instance = singleton.AddComponent<T> ();
														singleton.name = "(SingletonMonoBehaviour) " + typeof(T).ToString ();
														
														DontDestroyOnLoad (singleton);
												}
										}

										return _instance;
								}
						}
				} 
        /// <summary>
        /// Unity calls OnDestroy; subclasses override OnFinalize to do their cleanup.
        /// </summary>
        public void OnDestroy()
        {
				OnFinalize ();

		}

		public virtual void OnFinalize()
		{
		}

}
}
