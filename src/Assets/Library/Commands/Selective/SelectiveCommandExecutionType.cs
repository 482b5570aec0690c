/*
 * Defines three execution modes that a selective command can be given.
 */
namespace sydaVio.Command.Selective
{
    public enum SelectiveCommandExecutionType
    {
        SingleRun,
        MultipleRun,
        MultipleRunTillCommandEndThenRemoveCommand,
    }
}
