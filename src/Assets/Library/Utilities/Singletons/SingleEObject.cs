/*
 * Each closed SingletonEObject type holds one shared instance of T, which the static constructor
 * creates before Instance is first read.
 */
using sydaVio.Observer;

namespace sydaVio.Utils.Singletons
{
    public abstract class SingletonEObject< T > : EObject where T : new()
    {
        private static readonly T _instance;

        static SingletonEObject()
        {
            _instance = new T();
        }

        public static T Instance
        {
            get { return _instance; }
        }
    }
}
