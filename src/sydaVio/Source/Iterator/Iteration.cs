/*
 * Enumerable that copies the given sequence into its own list when built, so later changes to the
 * source do not show up while iterating.
 */
using System.Collections;
using System.Collections.Generic;
namespace sydaVio.Iterator
{
    [Author("Jordan Miles", Version = 1)]
    public class Iteration<T> : IEnumerable<T>
    {
        private readonly List<T> _groups;

        public Iteration(IEnumerable<T> groupsData)
        {
            _groups = new List<T>(groupsData);
        }


        public IEnumerator<T> GetEnumerator()
        {
            return _groups.GetEnumerator();
        }

        /// <summary>
        /// The non-generic enumerator goes through the generic one, so both walk the same copied
        /// list.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
