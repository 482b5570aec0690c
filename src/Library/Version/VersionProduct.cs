/*
 * Exposes constant info and version strings through a single lazily created instance, built with
 * double-checked locking.
 */
namespace sydaVio
{
    public sealed class VersionProduct
    {
        /// <summary>
        /// volatile prevents a thread from seeing the reference before the object's construction is
        /// visible.
        /// </summary>
        private static volatile VersionProduct _instance;
        private static object _syncRoot = new object();

        private VersionProduct()
        {
        }

        public string Info
        {
            get { return "Version protected by Framework Design Pattern, Build by Jordan Pike."; }
        }

        public string GetVersion
        {
            get { return "v2.0.0"; }
        }

        public static VersionProduct Instance
        {
            get
            {
                if( _instance == null )
                {
                    // The second null check inside the lock stops two threads that both passed the
                    // first check from each creating an instance.
                    lock( _syncRoot )
                    {
                        if( _instance == null )
                        {
                            _instance = new VersionProduct();
                        }
                    }
                }

                return _instance;
            }
        }
    }
}
