namespace Lantenia.Common.Command{
    /// <summary>
    /// An action that CommandManager runs.
    /// </summary>
    public interface ICommand{
        void Execute();
    }
}
