using System;
using System.Net;
using System.Net.Sockets;
using System.Security.Principal;
using Xunit;

public class SystemInfoHelperTests
{
    [Fact]
    public void PrivateIPIsIPv4()
    {
        string ip = SystemInfoHelper.GetPrivateIP();
        Assert.True(ip == "Unknown"
            || (IPAddress.TryParse(ip, out IPAddress address) && address.AddressFamily == AddressFamily.InterNetwork), ip);
    }

    [Fact]
    public void MachineAndUserNamesAreThisOnes()
    {
        Assert.Equal(Dns.GetHostName(), SystemInfoHelper.GetMachineName(), StringComparer.OrdinalIgnoreCase);
        string identity = WindowsIdentity.GetCurrent().Name;
        Assert.Equal(identity.Substring(identity.LastIndexOf('\\') + 1), SystemInfoHelper.GetUserName());
    }

    [Fact]
    public void ActionLogIsStampedNow()
    {
        DateTime before = DateTime.Now;
        var log = new ActionLog { action = "Test", message = "Horodatage", datetime = SystemInfoHelper.GetCurrentDateTime() };
        DateTime after = DateTime.Now;
        Assert.InRange(log.datetime, before, after);
    }
}
