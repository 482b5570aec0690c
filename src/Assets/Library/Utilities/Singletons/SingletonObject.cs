/*
 * Each closed generic type holds one shared instance of T, which its static constructor creates.
 */
namespace sydaVio.Utils.Singletons
{
    public abstract class SingletonObject< T > where T : new()
    {
        private static readonly T _instance;

        static SingletonObject()
        {
            _instance = new T();
        }

        public static T Instance
        {
            get { return _instance; }
        }
    }
}
