namespace EVRALIX.EE
{
    /// <summary>The kinds of console message that the log window colours by their name in the text.</summary>
    public enum MessageType
    {
        ERROR,
        SENTRY_ERROR,
        WARNING,
        COPY,
        OPENED,
        SAVED
    }
}
