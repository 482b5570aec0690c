using UnityEngine;
using Object = UnityEngine.Object;

namespace sydaVio.Utils.Singletons
{
    public abstract class SingletonMonoBehaviour< T > : MonoBehaviour where T : MonoBehaviour
    {
        protected static T instance;
    }
}
