/*
 * Unity component that holds four action hooks and, on every Unity Update, invokes UpdateAction,
 * which must be assigned first or the call throws.
 */
using System;
using UnityEngine;

namespace sydaVio.Command.Util
{
    public class HelperExecutionRunner : MonoBehaviour
    {
        protected internal Action Pause;
        protected internal Action UnPause;

        protected internal Action Release;

        protected internal Action UpdateAction;

        protected virtual void Update()
        {
            UpdateAction();
        }
    }
}
