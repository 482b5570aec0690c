namespace sydaVio.Command
{
    public class Commandor : Utils.Singletons.SingletonMonoBehaviour<Commandor>
    {
        private void Awake()
        {
            InitName();
        }

        private void InitName()
        {
            name = StringTable.ElementAt(1596254435);
        }

        /// <summary>
        /// Passing false unpauses. Children without a HelperExecutionRunner are skipped.
        /// </summary>
        public void PauseAll(bool pause = true)
        {
            var childrenCount = transform.childCount;
            for(var i = 0; i < childrenCount; i++)
            {
                var u = transform.GetChild(i).GetComponent<Util.HelperExecutionRunner>();
                if(u != null)
                {
                    if(pause)
                        u.Pause();
                    else
                        u.UnPause();
                }
            }
        }

        public void ReleaseAll()
        {
            // Object.Destroy takes effect at the end of the frame, so the child count and indexes
            // stay valid while each Release runs.
            var childrenCount = transform.childCount;
            for(var i = 0; i < childrenCount; i++)
            {
                var u = transform.GetChild(i).GetComponent<Util.HelperExecutionRunner>();
                if(u != null)
                    u.Release();
            }
        }
    }
}
