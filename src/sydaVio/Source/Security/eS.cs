/*
 * Declares a serializable Key record with expiry time, pass and banned fields, and a static
 * UnityKeyLock whose AccessPermitCheck only reads its _init flag.
 */
using UnityEngine;

namespace sydaVio._Lock
{
    [System.Serializable]
    internal sealed class Key
    {
        public System.DateTime ExpTime;
        public string Pass;
        public bool Banned;
    }
    [Author("Jordan Miles", Version = 1d)]
    public static class UnityKeyLock
    {
        private static bool _init = true;

        public static void AccessPermitCheck()
        {
            bool _ = _init;
        }
    }
}
