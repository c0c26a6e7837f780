/*
 * Checks that enumeration finds exactly one programmer with the given VID and PID and that it
 * answers a version query, then that an unopened device refuses writing, reading and closing, and
 * reports why through its error event.
 */
using System.Linq;
using USBDevices;
using Xunit;

public class UsbProgrammerTests
{
    [Fact]
    public void ProgrammerIsFoundAndAnswersItsVersion()
    {
        var programmer = USBDeviceAG.EnumDevices().Single(device => device.VID == 10166u && device.PID == 265u);

        var version = new UsbTransport(programmer).SimpleCommand("FL_READ_VERSION$");

        Assert.Equal("TKDN-4.05;rev2", version);
        // The transport must leave the device closed after its command.
        Assert.False(programmer.isOpen);
    }

    [Fact]
    public void DeviceNotOpenedRefusesInputOutput()
    {
        string error = null;
        var device = new USBDeviceAG();
        device.OnUSBError += message => error = message;

        Assert.Equal(-1, device.Write(new byte[] { 1 }));
        Assert.Empty(device.Read(16));
        Assert.False(device.Close());
        Assert.Equal("Can't close device with null handle", error);
        Assert.Equal("", new UsbTransport(device).SimpleCommand("FL_READ_VERSION$"));
    }
}
