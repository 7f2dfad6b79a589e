using System.Net;
using System.Net.Sockets;
using SolraTor.Recon.Core;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SolraTor.Recon.Tests;

public class ReconCoreTests
{
    static string FreeUrl()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return "http://127.0.0.1:" + port + "/";
    }

    [Fact]
    public void ReportThenQueryAgainstTheServer()
    {
        ReconCore.ServerUrl = FreeUrl();
        using (var server = new ReconServer.Server(ReconCore.ServerUrl))
        {
            Assert.False(ReconCore.IsReportedStolen("AB1234"));
            Assert.True(ReconCore.RegisterStolenVehicle(1, "AB1234", "José Pérez", "12345678-9", "jose@correo.cl"));
            Assert.True(ReconCore.IsReportedStolen("AB1234"));
            Assert.False(ReconCore.IsReportedStolen("ZZ9999"));
            Assert.Equal("José Pérez", server.Reports.Single()["fullName"]);
        }

        Assert.False(ReconCore.RegisterStolenVehicle(1, "AB1234", "José Pérez", "12345678-9", "jose@correo.cl"));
        Assert.Null(ReconCore.IsReportedStolen("AB1234"));
    }
}
