/*
 * Gives a MonoBehaviour subclass T a lazy static Instance, cached per T, that finds an existing T
 * in the scene or else creates a new GameObject carrying one.
 */
using UnityEngine;
using Object = UnityEngine.Object;

namespace sydaVio.Utils.Singletons
{
    public abstract class SingletonMonoBehaviour< T > : MonoBehaviour where T : MonoBehaviour
    {
        protected static T instance;

        public static T Instance
        {
            get
            {
                if( instance == null )
                {
                    instance = (T)Object.FindObjectOfType( typeof( T ) ) ?? new GameObject().AddComponent< T >();
                }

                return instance;
            }
        }
    }
}
