using System.Collections.Generic;
using System.Linq;
namespace sydaVio.Command.Selective
{
    /// <summary>
    /// Each update runs every entry whose condition holds, then drops entries whose execution type
    /// says they are finished.
    /// </summary>
    public class SelectiveCommandManager<T> where T : Util.HelperExecutionRunner

    {
        private List<SelectiveCommand> _commands;
        private List<int> _indexesToRemove;

        private UnityEngine.GameObject _gameObject;

        private bool _selfDestruct;
        private bool _pause;

        public SelectiveCommandManager(string nameGameObject = "Selective", bool selfDestruct = false)
        {
            _commands = new List<SelectiveCommand>();
            _indexesToRemove = new List<int>();

            _gameObject = new UnityEngine.GameObject {name = StringTable.ElementAt(1596254218) + nameGameObject};
            _gameObject.transform.parent = Commandor.Instance.transform;

            T helper = _gameObject.AddComponent<T>();
            helper.UpdateAction = Execute;
            helper.Pause = () => _pause = true;
            helper.UnPause = () => _pause = false;
            helper.Release = Release;

            _selfDestruct = selfDestruct;
        }

        public void Add(SelectiveCommand selectiveCommand)
        {
            // A CommandAction becomes its own SimpleCommand entry sharing the same condition. When
            // both Command and CommandAction are null, nothing is stored.
            if (selectiveCommand.Command != null)
            {
                _commands.Add(selectiveCommand);
                if (selectiveCommand.CommandAction != null)
                {
                    // The action entry never keeps MultipleRunTillCommandEndThenRemoveCommand. It
                    // becomes MultipleRun, so its removal never depends on the action's result.
                    SelectiveCommand actionCommand = new SelectiveCommand
                    {
                        ConditionToExecute = selectiveCommand.ConditionToExecute,
                        Command = new Command.Actions.SimpleCommand(selectiveCommand.CommandAction),
                        ExecutionType = selectiveCommand.ExecutionType ==
                                        SelectiveCommandExecutionType.MultipleRunTillCommandEndThenRemoveCommand
                            ? SelectiveCommandExecutionType.MultipleRun
                            : selectiveCommand.ExecutionType
                    };

                    _commands.Add(actionCommand);
                }
            }
            else
            {
                if (selectiveCommand.CommandAction != null)
                {
                    SelectiveCommand actionCommand = new SelectiveCommand
                    {
                        ConditionToExecute = selectiveCommand.ConditionToExecute,
                        Command = new Command.Actions.SimpleCommand(selectiveCommand.CommandAction),
                        ExecutionType = selectiveCommand.ExecutionType ==
                                        SelectiveCommandExecutionType.MultipleRunTillCommandEndThenRemoveCommand
                            ? SelectiveCommandExecutionType.MultipleRun
                            : selectiveCommand.ExecutionType
                    };

                    _commands.Add(actionCommand);
                }
            }
        }


        public void Release()
        {
            _commands.Clear();
            UnityEngine.Object.Destroy(_gameObject);
        }

        public int GetCommandsCount
        {
            get { return _commands.Count; }
        }

        public int GetCommandsCountByType(SelectiveCommandExecutionType type)
        {
            return _commands.Count(e => e.ExecutionType == type);
        }

        public bool Pause
        {
            set { _pause = value; }
        }

        private void Execute()
        {
            if (_pause)
                return;

            // Indexes are only collected here. The list is not changed while it is being walked.
            Utils.Utilities.Each(_commands,(command,index) =>
            {
                if (command.ConditionToExecute())
                {
                    bool commandResult = command.Command.Execute();
                    // Removal happens only on a run where the condition held. SingleRun goes after
                    // that one run, the till-end type goes when Execute returns true, and
                    // MultipleRun stays.
                    if (command.ExecutionType == SelectiveCommandExecutionType.SingleRun ||
                        (command.ExecutionType ==
                         SelectiveCommandExecutionType.MultipleRunTillCommandEndThenRemoveCommand &&
                         commandResult))
                        _indexesToRemove.Add(index);
                }
            });


            if (_indexesToRemove.Count <= 0)
                return;

            // Removing in descending order keeps pending indexes valid. For [a,b,c,d] with 1 and
            // 3, removing 3 then 1 leaves [a,c]. Ascending order would shift d to index 2 and make
            // 3 out of range.
            _indexesToRemove.Sort(ReverseSortFunc);
            foreach (int removeIndex in _indexesToRemove)
                _commands.RemoveAt(removeIndex);

            _indexesToRemove.Clear();

            // This is checked only after a removal, so a manager that never held commands is not
            // released here.
            if (_commands.Count == 0 && _selfDestruct)
                Release();
        }


        private static int ReverseSortFunc(int x, int y)
        {
            return -1 * x.CompareTo(y);
        }
    }
}
