/*
 * Wraps one Action as a command that runs it on each Execute call and always reports completion.
 */
using System;

namespace sydaVio.Command.Actions
{
    internal sealed class SimpleCommand : ABaseCommand
    {
        private readonly Action _action;

        public SimpleCommand(Action action)
        {
            _action = action;
        }

        public override bool Execute()
        {
            _action();
            return true;
        }
    }
}
