/*
 * xUnit facts compare SystemInfoHelper's answers with what the running machine reports. The public
 * IP test points the helper at a local echo stub through PUBLIC_IP_URL, and the OS test points it
 * at a registry stub through MONO_REGISTRY_PATH. Both variables stay set for the rest of the
 * process.
 */
using System;
using System.IO;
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
    public void PublicIPComesFromTheService()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        string url = $"http://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}/";
        probe.Stop();
        PublicIpService.Start(url);
        Environment.SetEnvironmentVariable("PUBLIC_IP_URL", url);
        // The stub answers with the caller's address, which is loopback here.
        Assert.Equal("127.0.0.1", SystemInfoHelper.GetPublicIP());
        // A connection to port 1 on loopback is expected to fail, and the helper must then return
        // its offline text.
        Environment.SetEnvironmentVariable("PUBLIC_IP_URL", "http://127.0.0.1:1/");
        Assert.Equal("Pas de réseau", SystemInfoHelper.GetPublicIP());
    }

    [Fact]
    public void MachineAndUserNamesAreThisOnes()
    {
        Assert.Equal(Dns.GetHostName(), SystemInfoHelper.GetMachineName(), StringComparer.OrdinalIgnoreCase);
        string identity = WindowsIdentity.GetCurrent().Name;
        Assert.Equal(identity.Substring(identity.LastIndexOf('\\') + 1), SystemInfoHelper.GetUserName());
    }

    [Fact]
    public void OSIsReadFromTheRegistry()
    {
        Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH",
            Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/registry"));
        Assert.Equal("Windows 11 Pro\n(23H2)\n[22631.2861]", SystemInfoHelper.GetOS());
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
