/*
 * Base for commands, where Execute returns true once the command is done and can be dequeued.
 */
namespace sydaVio.Command
{
    public abstract class ABaseCommand
    {
        public abstract bool Execute();
    }
}
