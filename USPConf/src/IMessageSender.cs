/// <summary>
/// Accepts a text message to send.
/// </summary>
internal interface IMessageSender
{
    void Send(string message);
}
