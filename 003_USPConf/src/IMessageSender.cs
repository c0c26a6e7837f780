/// <summary>
/// Sends a text message.
/// </summary>
internal interface IMessageSender
{
    void SendMessage(string message);
}
