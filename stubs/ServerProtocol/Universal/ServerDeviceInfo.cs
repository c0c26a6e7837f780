// Stands in for the server client: a device of an account as the server lists it.
namespace ServerProtocol.Universal
{
    /// <summary>
    /// Whether the account's service for a device is paid: only Allow devices take commands.
    /// </summary>
    public enum BillingState
    {
        Allow,
        Deny
    }

    public class ServerDeviceInfo
    {
        public int SerialNumber { get; }

        public BillingState BillingState { get; }

        public ServerDeviceInfo(int serialNumber, BillingState billingState)
        {
            SerialNumber = serialNumber;
            BillingState = billingState;
        }
    }
}
