/// <summary>
/// Accepts a message request as its input.
/// </summary>
internal interface IPayloadReceiver
{
    void Receive(MessageRequest request);
}
