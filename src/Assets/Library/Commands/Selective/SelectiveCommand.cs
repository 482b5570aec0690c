using System;

namespace sydaVio.Command.Selective
{
    public struct SelectiveCommand
    {
        public Func< bool > ConditionToExecute;
        public ABaseCommand Command;
        public Action CommandAction;
        public SelectiveCommandExecutionType ExecutionType;
    }
}
