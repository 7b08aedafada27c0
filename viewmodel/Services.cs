namespace SydaRio.DtmManager.DtmUi.ViewModel
{
    /// <summary>
    /// Receives the log messages of the user interface; the host supplies it.
    /// </summary>
    public interface ILogService
    {
        void LogMessage(LogLevel level, string source, string message);
    }

    /// <summary>
    /// Shows the online help; the host supplies it.
    /// </summary>
    public abstract class OnlineHelpProvider
    {
        public abstract void RequestHelp();
    }

    /// <summary>
    /// Checks the text of a text control; the host supplies it.
    /// </summary>
    public interface IValidator
    {
        bool IsValid(string text);

        string ErrorMessage { get; }
    }
}
