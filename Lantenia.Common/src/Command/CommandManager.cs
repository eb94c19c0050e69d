/*
 * Runs a command by calling its own Execute directly; the manager keeps no state.
 */
namespace Lantenia.Common.Command{
    public class CommandManager{
        public CommandManager(){}

        public void Execute(ICommand command){
            command.Execute();
        }
    }
}
