/*
 * Gives EMonoBehaviour subclasses a lazily found static Instance, cached per T. If no T exists in
 * the scene, Instance stays null, and a destroyed instance compares equal to null, so it is
 * searched for again.
 */
using sydaVio.Observer.Unity;
using UnityEngine;
using Object = UnityEngine.Object;

namespace sydaVio.Utils.Singletons
{
    public abstract class SingletonEMonoBehaviour< T > : EMonoBehaviour where T : EMonoBehaviour
    {
        protected static T instance;

        public static T Instance
        {
            get
            {
                if( instance == null )
                {
                    instance = (T)Object.FindObjectOfType( typeof( T ) );
                }

                return instance;
            }
        }
    }
}
