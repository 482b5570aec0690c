using System;
using System.Collections.Generic;
using System.IO;
using sydaVio.Command;
using Xunit;

// The stand-in engine's frames and objects are shared: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace sydaVio.Tests
{
    // Logs its name on each Execute and returns false the given number of times first.
    internal sealed class StepCommand : ABaseCommand
    {
        private readonly List<string> _log;
        private readonly string _name;
        private int _falses;

        public StepCommand(List<string> log, string name, int falses = 0)
        {
            _log = log;
            _name = name;
            _falses = falses;
        }

        public override bool Execute()
        {
            _log.Add(_name);
            // The count is tested before it drops: with falses 2 the results are false, false,
            // then true from then on.
            return _falses-- <= 0;
        }
    }

    internal static class ErrorLog
    {
        // What the action writes to standard error, where the stand-in's Debug logs.
        public static string Of(Action action)
        {
            var original = Console.Error;
            var error = new StringWriter();
            Console.SetError(error);
            try
            {
                action();
            }
            finally
            {
                // Restoring in finally puts standard error back even when the action throws; the
                // text is read after.
                Console.SetError(original);
            }
            return error.ToString();
        }
    }
}
