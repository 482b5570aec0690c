using System;
using System.Collections.Generic;
using sydaVio.Command;
using sydaVio.Command.Liniar;
using sydaVio.Command.Selective;
using sydaVio.Command.Util;
using UnityEngine;
using Xunit;

namespace sydaVio.Tests
{
    public class CommandTests : IDisposable
    {
        private readonly List<string> _log = new List<string>();

        public void Dispose()
        {
            // ReleaseAll leaves the managers as children until the next frame, so the frame after
            // it clears them for the next test.
            Commandor.Instance.ReleaseAll();
            Engine.PlayFrame();
        }

        /// <summary>
        /// Each manager is a child of the Commandor, so this counts live managers.
        /// </summary>
        private static int Managers
        {
            get { return Commandor.Instance.transform.childCount; }
        }

        [Fact]
        public void LinearRunsCommandsInOrderOneAtATime()
        {
            var manager = new LiniarCommandManager<HelperExecutionRunner>();
            manager.Add(new StepCommand(_log, "a"));
            // The first command added does not show in the count; with b and c waiting it is 2.
            Assert.Equal(0, manager.GetCommandsCount);
            manager.Add(new StepCommand(_log, "b", 2));
            manager.Add(new StepCommand(_log, "c"));
            Assert.Equal(2, manager.GetCommandsCount);

            Engine.PlayFrame();
            // b returns false twice before true, so it logs three times in all; c runs only after
            // b ends.
            Assert.Equal(new[] { "a", "b", "b" }, _log);
            Assert.Equal(2, manager.GetCommandsCount);

            Engine.PlayFrame();
            Assert.Equal(new[] { "a", "b", "b", "b", "c" }, _log);
            Assert.Equal(0, manager.GetCommandsCount);
        }

        [Fact]
        public void LinearPauseHoldsItAndSelfDestructReleasesItWhenEmpty()
        {
            // The second argument makes the manager release itself once it has no commands.
            var manager = new LiniarCommandManager<HelperExecutionRunner>("Liniar", true);
            manager.Add(new StepCommand(_log, "a", 1));
            var managers = Managers;

            manager.Pause = true;
            Engine.PlayFrame();
            Assert.Single(_log);

            manager.Pause = false;
            Engine.PlayFrame();
            Assert.Equal(2, _log.Count);
            // The command ended this frame, yet the manager is released only on the next one.
            Assert.Equal(managers, Managers);

            Engine.PlayFrame();
            Assert.Equal(managers - 1, Managers);
        }

        [Fact]
        public void SelectiveRunsEachCommandByItsExecutionType()
        {
            var go = false;
            var manager = new SelectiveCommandManager<HelperExecutionRunner>();
            // Each entry runs only in frames where its ConditionToExecute is true.
            manager.Add(new SelectiveCommand { ConditionToExecute = () => go, Command = new StepCommand(_log, "single"), ExecutionType = SelectiveCommandExecutionType.SingleRun });
            manager.Add(new SelectiveCommand { ConditionToExecute = () => go, Command = new StepCommand(_log, "multiple"), ExecutionType = SelectiveCommandExecutionType.MultipleRun });
            manager.Add(new SelectiveCommand { ConditionToExecute = () => go, Command = new StepCommand(_log, "till", 1), ExecutionType = SelectiveCommandExecutionType.MultipleRunTillCommandEndThenRemoveCommand });

            Engine.PlayFrame();
            Assert.Empty(_log);

            go = true;
            Engine.PlayFrame();
            Assert.Equal(new[] { "single", "multiple", "till" }, _log);
            // The SingleRun entry is gone after one run; the other two stay.
            Assert.Equal(2, manager.GetCommandsCount);

            Engine.PlayFrame();
            Engine.PlayFrame();
            // till returns false once, so it runs twice and is removed; multiple keeps running
            // every frame.
            Assert.Equal(new[] { "single", "multiple", "till", "multiple", "till", "multiple" }, _log);
            Assert.Equal(1, manager.GetCommandsCountByType(SelectiveCommandExecutionType.MultipleRun));
            Assert.Equal(1, manager.GetCommandsCount);
        }

        [Fact]
        public void SelectiveRunsCommandActionsAsSimpleCommands()
        {
            var manager = new SelectiveCommandManager<HelperExecutionRunner>();
            manager.Add(new SelectiveCommand { ConditionToExecute = () => true, CommandAction = () => _log.Add("alone"), ExecutionType = SelectiveCommandExecutionType.SingleRun });
            manager.Add(new SelectiveCommand { ConditionToExecute = () => true, Command = new StepCommand(_log, "command", 5), CommandAction = () => _log.Add("copy"), ExecutionType = SelectiveCommandExecutionType.MultipleRunTillCommandEndThenRemoveCommand });
            // An entry with both Command and CommandAction counts as two: the command under its
            // own type and the action as a MultipleRun one.
            Assert.Equal(1, manager.GetCommandsCountByType(SelectiveCommandExecutionType.MultipleRunTillCommandEndThenRemoveCommand));
            Assert.Equal(1, manager.GetCommandsCountByType(SelectiveCommandExecutionType.MultipleRun));

            Engine.PlayFrame();
            // The action-only SingleRun entry runs once and is removed, leaving the two from the
            // second entry.
            Assert.Equal(new[] { "alone", "command", "copy" }, _log);
            Assert.Equal(2, manager.GetCommandsCount);
        }

        [Fact]
        public void SelectivePauseHoldsItAndSelfDestructReleasesItAfterTheLastCommand()
        {
            var manager = new SelectiveCommandManager<HelperExecutionRunner>("Selective", true);
            manager.Add(new SelectiveCommand { ConditionToExecute = () => true, Command = new StepCommand(_log, "a"), ExecutionType = SelectiveCommandExecutionType.SingleRun });
            var managers = Managers;

            manager.Pause = true;
            Engine.PlayFrame();
            Assert.Empty(_log);

            manager.Pause = false;
            Engine.PlayFrame();
            Assert.Single(_log);
            // Unlike the linear manager, the selective one is gone in the same frame its last
            // command ends.
            Assert.Equal(managers - 1, Managers);
        }

        [Fact]
        public void CommandorPausesAndReleasesEveryManager()
        {
            var linear = new LiniarCommandManager<HelperExecutionRunner>();
            var selective = new SelectiveCommandManager<HelperExecutionRunner>();
            linear.Add(new StepCommand(_log, "linear", 100));
            selective.Add(new SelectiveCommand { ConditionToExecute = () => true, Command = new StepCommand(_log, "selective", 100), ExecutionType = SelectiveCommandExecutionType.MultipleRunTillCommandEndThenRemoveCommand });

            var commandor = Commandor.Instance;
            // Default-named managers appear as Command_Liniar and Command_Selective, in the order
            // created.
            Assert.Equal("Commandor", commandor.name);
            Assert.Equal("Command_Liniar", commandor.transform.GetChild(0).name);
            Assert.Equal("Command_Selective", commandor.transform.GetChild(1).name);

            commandor.PauseAll();
            Engine.PlayFrame();
            // Only the linear manager logs in the paused frame; the selective one waits until the
            // pause is lifted.
            Assert.Equal(new[] { "linear" }, _log);

            commandor.PauseAll(false);
            Engine.PlayFrame();
            Assert.Equal(new[] { "linear", "linear", "selective" }, _log);

            commandor.ReleaseAll();
            // ReleaseAll empties the managers at once; their objects leave the Commandor on the
            // next frame.
            Assert.Equal(0, linear.GetCommandsCount);
            Assert.Equal(0, selective.GetCommandsCount);
            Engine.PlayFrame();
            Assert.Equal(0, commandor.transform.childCount);
        }

        [Fact]
        public void CommandorInstanceIsFoundNotCreatedAgain()
        {
            Assert.Same(Commandor.Instance, Commandor.Instance);
            // Instance finds the existing Commandor rather than making a second one.
            Assert.Same(Commandor.Instance, UnityEngine.Object.FindObjectOfType(typeof(Commandor)));
        }
    }
}
