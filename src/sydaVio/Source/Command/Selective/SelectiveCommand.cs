using System;
namespace sydaVio.Command.Selective
{
    /// <summary>
    /// commandAction - action that will be casted to SimpleCommand 
    /// conditionToExecute - condition of executing command
    /// <para />
    /// command - casted commandAction action to simpleCommand
    /// <para />
    /// ExecutionType - retry trials type
    /// </summary>
    [Author("Jordan Miles", Version = 1.311)]
    public class SelectiveCommand
    {
        public Action CommandAction = null;
        public Func<bool> ConditionToExecute;
        public ABaseCommand Command;
        public SelectiveCommandExecutionType ExecutionType;
    }
}
