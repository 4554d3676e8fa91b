using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace Evangeline.Tests
{
  public class GatewayTests
  {
    [Fact]
    public void CommandOpensTheGatewayWithTheAnnouncements()
    {
      Host.Run(delegate
      {
        StartupForm form = Host.Gateway();
        ToolStripMenuItem servers = (ToolStripMenuItem)Host.Field(form, "tsmiServers");
        Assert.Equal(new[] { "central", "coastal" }, servers.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
        Assert.True(((ToolStripMenuItem)servers.DropDownItems[0]).Checked);
        Assert.Equal(new[] { "New Parish Boundaries layer (" + Host.Date(12, 7, 9) + ")", "Server maintenance (" + Host.Date(10, 14, 15) + ")" },
          Host.Titles(Host.Tree(form).Nodes));
        Assert.Equal("EGIS Gateway - central - Announcements", form.Text);
        Assert.True(((ToolStripItem)Host.Field(form, "tsbLayers")).Enabled);
        Assert.Equal("Ready", ((ToolStripItem)Host.Field(form, "tsslStatus")).Text);
      });
    }
  }
}
