using SolraTor.Recon.Core;
using Xunit;

namespace SolraTor.Recon.Tests;

public class ReconCoreTests
{
    [Fact]
    public void ReportThenQueryAgainstTheServer()
    {
        var phoneServer = ReconCore.ServerUrl;
        ReconCore.ServerUrl = Phone.FreeUrl();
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
        ReconCore.ServerUrl = phoneServer;
    }
}
