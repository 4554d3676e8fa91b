/*
 * Tests the rules beneath the window: ComplexStatus's status text, NewItems' cut-off against
 * LAST_USED_ON, the choice of starting district from the registry, and how RSSFeedContent treats
 * failed, cleared and empty feeds. Tests that change registry values restore them in finally,
 * since the registry copy and the user's key are shared by the whole run.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Microsoft.Win32;
using Xunit;

namespace Evangeline.Tests
{
  public class RuleTests
  {
    private const string GATEWAY_KEY = @"Software\PRIVONOR\EGIS Gateway";

    [Fact]
    public void StatusNamesTheRunningActionsUntilTheLastEnds()
    {
      ComplexStatus status = new ComplexStatus();
      // Running action names are joined with ", " and end in "...".
      Assert.Equal("Retrieving Maps...", status.StartAction("Retrieving Maps"));
      Assert.Equal("Retrieving Maps, Loading Layer(s)...", status.StartAction("Loading Layer(s)"));
      Assert.Equal("Loading Layer(s)...", status.EndAction("Retrieving Maps"));
      // Ending an action that is not running, such as Loading Map here, leaves the text unchanged.
      Assert.Equal("Loading Layer(s)...", status.EndAction("Loading Map"));
      Assert.Equal("Ready", status.EndAction("Loading Layer(s)"));
      // With nothing running the text is Ready, even when asked to end an unknown action.
      Assert.Equal("Ready", status.EndAction("Loading Map"));
    }

    private static void LastVisit(string date)
    {
      // SetUsedOnDates reads this value to fix the cut-off for new items.
      Registry.CurrentUser.CreateSubKey(GATEWAY_KEY).SetValue("LAST_USED_ON", date);
    }

    [Fact]
    public void NewItemsArePublishedAfterTheLastVisit()
    {
      Host.Run(delegate
      {
        string feed = Path.Combine(Host.Temp, "feed.xml");
        // One item is dated 1 August 2026 and the other has no pubDate.
        File.WriteAllText(feed, "<rss version=\"2.0\"><channel><title>t</title><link>http://x/</link><description>d</description>" +
          "<item><title>Old</title><pubDate>Sat, 01 Aug 2026 08:00:00 GMT</pubDate></item>" +
          "<item><title>Undated</title></item></channel></rss>");
        Rss.RssChannel channel = (Rss.RssChannel)Rss.RssFeed.Read(feed).Channels[0];
        Rss.RssItem old = (Rss.RssItem)channel.Items[0], undated = (Rss.RssItem)channel.Items[1];
        try
        {
          LastVisit("2026-07-01T00:00:00");
          NewItems.SetUsedOnDates();
          // With a last visit on 1 July, the August item is new and the undated one is not.
          Assert.Equal(new[] { old }, NewItems.GetNewItemsFromChannel(channel).Cast<Rss.RssItem>());
          // The next visit's cut-off is this visit.
          NewItems.SetUsedOnDates();
          Assert.Empty(NewItems.GetNewItemsFromChannel(channel));
          // A null channel gives an empty list instead of throwing.
          Assert.Empty(NewItems.GetNewItemsFromChannel(null));
          Assert.False(NewItems.IsNewItem(undated));
          Assert.Equal("", NewItems.GetPubDateStringDateOnly(undated));
        }
        finally
        {
          // The value is written, applied, then written again, so both the applied cut-off and the
          // stored value return to 2026-10-15 as Host set them.
          LastVisit("2026-10-15T00:00:00");
          NewItems.SetUsedOnDates();
          LastVisit("2026-10-15T00:00:00");
        }
      });
    }

    [Fact]
    public void InitialDistrictIsTheUsersBeforeTheMachines()
    {
      RegistryKey user = Registry.CurrentUser.CreateSubKey(GATEWAY_KEY + @"\RSS");
      // Without a user choice, the district comes from the machine's settings, here central.
      user.DeleteValue("DEFAULT_SERVER", false);
      RSSFeedContent feeds = new RSSFeedContent();
      Assert.Equal(new[] { "central", "coastal" }, feeds.DistrictServerNames());
      Assert.Equal("central", feeds.CurrentDistrictServer);
      // A user value overrides the machine's default.
      user.SetValue("DEFAULT_SERVER", "coastal");
      try
      {
        Assert.Equal("coastal", new RSSFeedContent().CurrentDistrictServer);
      }
      finally
      {
        user.SetValue("DEFAULT_SERVER", "central");
      }
    }

    [Fact]
    public void FailedChannelsAreNotReadAgainUntilCleared()
    {
      Host.Run(delegate
      {
        RSSFeedContent feeds = new RSSFeedContent();
        feeds.CurrentDistrictServer = "coastal";
        try
        {
          string failed = "Failed to read the RSS feed: http://127.0.0.1:8765/coastal/layers.xml";
          // The first read of a missing feed reports it and returns null. The second read returns
          // null without another box, since the failure is remembered.
          Assert.Equal(new[] { failed }, Host.MessagesDuring(delegate { Assert.Null(feeds.GetChannelByName(RSSFeedContent.LAYERS)); }, 200));
          Assert.Empty(Host.MessagesDuring(delegate { Assert.Null(feeds.GetChannelByName(RSSFeedContent.LAYERS)); }, 200));
          // A feed that is read but has nothing to show carries EMPTY_CHANNEL_DESCRIPTION.
          Assert.Equal(RSSFeedContent.EMPTY_CHANNEL_DESCRIPTION, feeds.GetChannelByName(RSSFeedContent.MAPS).Description);
          feeds.ClearFeeds();
          // ClearFeeds forgets the failure, so the next read tries and reports again.
          Assert.Equal(new[] { failed }, Host.MessagesDuring(delegate { feeds.GetChannelByName(RSSFeedContent.LAYERS); }, 200));
        }
        finally
        {
          feeds.CurrentDistrictServer = "central";
        }
      });
    }

    [Fact]
    public void ClearingDuringADownloadIsNotUndoneByIt()
    {
      Host.Run(delegate
      {
        // Port 0 picks a free port. Nothing is sent until the test writes, so the worker's
        // download stays blocked in the meantime.
        TcpListener server = new TcpListener(IPAddress.Loopback, 0);
        server.Start();
        RegistryKey rss = Registry.LocalMachine.OpenSubKey(GATEWAY_KEY + @"\RSS", true);
        rss.CreateSubKey("slow").SetValue("LAYERS_URL", "http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port + "/layers.xml");
        RSSFeedContent feeds = new RSSFeedContent();
        try
        {
          feeds.CurrentDistrictServer = "slow";
          Thread worker = new Thread(delegate () { feeds.GetChannelByName(RSSFeedContent.LAYERS); });
          worker.Start();
          using (TcpClient download = server.AcceptTcpClient())
          {
            Thread refresh = new Thread(feeds.ClearFeeds);
            refresh.Start();
            // The join waits up to 500 milliseconds so ClearFeeds can run while the download is
            // still pending.
            refresh.Join(500);
            byte[] reply = Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nContent-Type: text/xml\r\n\r\n" +
              "<rss version=\"2.0\"><channel><title>Layers</title><link>http://x/</link><description>d</description></channel></rss>");
            download.GetStream().Write(reply, 0, reply.Length);
            download.Client.Shutdown(SocketShutdown.Send);
            worker.Join();
            refresh.Join();
          }
          EGISGatewayChannel layers = ((ArrayList)Host.Field(feeds, "m_Channels")).Cast<EGISGatewayChannel>().Single(c => c.ChannelTitle == RSSFeedContent.LAYERS);
          // The reply arrived after the clear, so the finished download must not put the channel
          // back.
          Assert.Null(layers.Channel);
        }
        finally
        {
          server.Stop();
          feeds.CurrentDistrictServer = "central";
          rss.DeleteSubKeyTree("slow");
        }
      });
    }

    [Fact]
    public void ServerWithoutFeedsIsReported()
    {
      Host.Run(delegate
      {
        RegistryKey rss = Registry.LocalMachine.OpenSubKey(GATEWAY_KEY + @"\RSS", true);
        // This district has a key but no feed URLs at all.
        rss.CreateSubKey("empty").Close();
        RSSFeedContent feeds = new RSSFeedContent();
        try
        {
          feeds.CurrentDistrictServer = "empty";
          foreach (string channel in new[] { RSSFeedContent.ANNOUNCEMENTS, RSSFeedContent.LAYERS, RSSFeedContent.MAPS })
            feeds.GetChannelByName(channel);
          // Once all three channels have failed, ShowChannelsWithErrors gives a single "no feeds"
          // warning instead of a list of channels.
          Assert.Equal(new[] { "Warning: No feeds were found on the 'empty' server.  Please contact your system administrator." },
            Host.MessagesDuring(feeds.ShowChannelsWithErrors, 200));
        }
        finally
        {
          feeds.CurrentDistrictServer = "central";
          rss.DeleteSubKeyTree("empty");
        }
      });
    }
  }
}
