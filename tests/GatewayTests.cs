/*
 * Drives the Gateway window end to end on Host's UI thread. Each test opens the window with
 * Host.Gateway, which waits until the central district's feeds are loaded. It then clicks tool
 * strip items found by private field name and checks titles, tree nodes, enabled states and the
 * message box texts Host collects. Host.Gateway hands back the same form every time, so the tests
 * share one window. A test that switches district or deletes registry values restores them in a
 * finally block, so the next test again finds central loaded.
 */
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
      // Host.Run runs the body on the STA UI thread and rethrows anything it threw, so xUnit sees
      // the failure.
      Host.Run(delegate
      {
        StartupForm form = Host.Gateway();
        ToolStripMenuItem servers = (ToolStripMenuItem)Host.Field(form, "tsmiServers");
        Assert.Equal(new[] { "central", "coastal" }, servers.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
        // The first district in the list is expected to be checked as the current one.
        Assert.True(((ToolStripMenuItem)servers.DropDownItems[0]).Checked);
        // FirstView is recorded by Host on the first Gateway call, so this check holds whichever
        // test ran first. Host.Date turns a UTC hour into a local short date, so Host.Date(12, 7,
        // 9) is 7 December 2026 at 09:00 UTC, shown in local time.
        Assert.Equal(new[] { "EGIS Gateway - central - Announcements",
          "New Parish Boundaries layer (" + Host.Date(12, 7, 9) + ")", "Server maintenance (" + Host.Date(10, 14, 15) + ")" }, Host.FirstView);
        Assert.True(((ToolStripItem)Host.Field(form, "tsbLayers")).Enabled);
        Assert.Equal("Ready", ((ToolStripItem)Host.Field(form, "tsslStatus")).Text);
      });
    }

    [Fact]
    public void ChannelTreesShowDatesNewItemsIconsAndTheSelectedItem()
    {
      Host.Run(delegate
      {
        StartupForm form = Host.Gateway();
        TreeView tree = Host.Tree(form);
        Host.Click(form, "tsbAnnouncements");
        TreeNode fresh = tree.Nodes[0], seen = tree.Nodes[1];
        // Host sets LAST_USED_ON to 2026-10-15. The 7 December announcement is newer and keeps the
        // tree's font (null NodeFont), while the 14 October one gets an explicit non-bold font.
        Assert.Null(fresh.NodeFont);
        Assert.False(seen.NodeFont.Bold);
        Assert.Equal(new[] { 4, 5 }, new[] { seen.ImageIndex, seen.SelectedImageIndex });

        Host.Click(form, "tsbLayers");
        Assert.Equal("EGIS Gateway - central - Layers", form.Text);
        // Against the 2026-10-15 cut-off, only the November and December layers count as new,
        // which matches the "2 new Layers" count checked at start.
        Assert.Equal(new[] { "Interstate Highways (" + Host.Date(9, 1, 8) + ")", "Local Streets (" + Host.Date(10, 1, 8) + ")",
          "Rivers and Streams (" + Host.Date(11, 1, 8) + ")", "Parish Boundaries (" + Host.Date(12, 7, 8) + ")" }, Host.Titles(tree.Nodes));
        Assert.Equal(2, tree.Nodes[0].ImageIndex);
        // Selecting a layer node is what enables adding layers to the map.
        tree.SelectedNode = tree.Nodes[2];
        Assert.True(((Button)Host.Field(form, "cmdAddLayersToMap")).Enabled);

        Host.Click(form, "tsbMaps");
        Assert.Equal(new[] { 6, 7 }, new[] { tree.Nodes[0].ImageIndex, tree.Nodes[0].SelectedImageIndex });
        Assert.True(((Button)Host.Field(form, "cmdLoadMap")).Enabled);
      });
    }

    [Fact]
    public void LayersFilterByKeywordAndBrowseHierarchyTabs()
    {
      Host.Run(delegate
      {
        StartupForm form = Host.Gateway();
        TreeView tree = Host.Tree(form);
        Host.Click(form, "tsbLayers");
        ComboBox keywords = (ComboBox)Host.Field(form, "FilterByComboBox");
        Assert.Equal(new[] { "highways", "parishes", "reference", "rivers", "streets" }, keywords.Items.Cast<string>());
        keywords.SelectedItem = "reference";
        // Titles are cut at the ordinal " (" so only the names are compared. The "reference"
        // keyword keeps two of the four layers.
        Assert.Equal(new[] { "Interstate Highways", "Parish Boundaries" }, Host.Titles(tree.Nodes).Select(t => t.Substring(0, t.IndexOf(" (", StringComparison.Ordinal))));
        ((Button)Host.Field(form, "ClearKeywordButton")).PerformClick();
        Assert.Equal(4, tree.Nodes.Count);

        TabControl tabs = (TabControl)Host.Field(form, "hierarchyTabControl");
        Assert.Equal(new[] { "Keyword", "Transportation", "Hydrology", "Boundaries" }, tabs.TabPages.Cast<TabPage>().Select(t => t.Text));
        tabs.SelectedIndex = 1;
        // OnClick is protected, so it is raised through reflection after the index is set, letting
        // the tab's Click handlers rebuild the tree.
        Host.Call(tabs, "OnClick", EventArgs.Empty);
        Assert.Equal(new[] { "Roads" }, Host.Titles(tree.Nodes));
        TreeNode roads = tree.Nodes[0];
        Assert.Equal(0, roads.ImageIndex);
        // The Transportation tab shows a hierarchy: a Roads node with group nodes, and layers one
        // level further down.
        Assert.Equal(new[] { "Highways", "Streets" }, Host.Titles(roads.Nodes));
        Assert.StartsWith("Local Streets", roads.Nodes[1].Nodes[0].Text);
        // The keyword filter panel is hidden while a hierarchy tab is shown.
        Assert.False(((Panel)Host.Field(form, "panFilterByKeyword")).Visible);
        tabs.SelectedIndex = 0;
        Host.Call(tabs, "OnClick", EventArgs.Empty);
        // Going back to the Keyword tab restores the flat list of four layers.
        Assert.Equal(4, tree.Nodes.Count);
      });
    }

    [Fact]
    public void NewItemCountsAreShownAtStart()
    {
      Host.Run(delegate
      {
        Host.Gateway();
        // Messages gathers every box shown in the run, so the first matching start-up message is
        // taken.
        string counts = Host.Messages.First(m => m.StartsWith("Several new items", StringComparison.Ordinal));
        Assert.Contains("1 new Announcements" + Environment.NewLine + "2 new Layers" + Environment.NewLine + "1 new Maps", counts);
        // This checks that none of the messages reports a read failure for the central district.
        Assert.DoesNotContain(Host.Messages, m => m.Contains("could not be read") && m.Contains("central"));
      });
    }

    [Fact]
    public void PickingAServerKeepsItAndReadsItsFeeds()
    {
      Host.Run(delegate
      {
        StartupForm form = Host.Gateway();
        ToolStripMenuItem servers = (ToolStripMenuItem)Host.Field(form, "tsmiServers");
        // The feeds are read in the background. WaitFor keeps pumping until the "could not be
        // read" warning appears after the click, and MessagesDuring then pumps 300 more
        // milliseconds.
        string[] messages = Host.MessagesDuring(delegate
        {
          int first = Host.Messages.Count;
          servers.DropDownItems[1].PerformClick();
          Host.WaitFor(delegate { return Host.Messages.Skip(first).Any(m => m.Contains("could not be read")); });
        }, 300);
        try
        {
          // The chosen district is stored in the user's key, so it outlives the window.
          Assert.Equal("coastal", Registry.CurrentUser.OpenSubKey(@"Software\PRIVONOR\EGIS Gateway\RSS").GetValue("DEFAULT_SERVER"));
          // The coastal district's layers feed cannot be read. The first box names the failed URL
          // and the second lists the failed channels.
          Assert.Equal(new[] { "Failed to read the RSS feed: http://127.0.0.1:8765/coastal/layers.xml",
            "Warning: EGIS Gateway was unable to read some content from the EGIS Gateway Server.  The following channels could not be read: " +
            Environment.NewLine + Environment.NewLine + "Layers" + Environment.NewLine + "Please try again later by clicking 'Refresh Content' on the Options menu." },
            messages.Take(2));
          Host.Click(form, "tsbAnnouncements");
          Assert.StartsWith("Coastal office hours", Host.Tree(form).Nodes[0].Text);
          Assert.True(((ToolStripItem)Host.Field(form, "tsbAnnouncements")).Enabled);
          // Buttons for channels that did not load stay disabled on coastal.
          Assert.False(((ToolStripItem)Host.Field(form, "tsbLayers")).Enabled);
          Assert.False(((ToolStripItem)Host.Field(form, "tsbMaps")).Enabled);
        }
        finally
        {
          // Switching back to central and waiting for Loaded leaves the shared window as later
          // tests expect.
          servers.DropDownItems[0].PerformClick();
          Host.WaitFor(delegate { return Host.Loaded(form); });
          Host.Pump(300);
        }
      });
    }

    [Fact]
    public void RefreshContentReadsTheFeedsAgain()
    {
      Host.Run(delegate
      {
        StartupForm form = Host.Gateway();
        RSSFeedContent feeds = (RSSFeedContent)Host.Field(form, "myFeedContent");
        Host.Click(form, "tsbAnnouncements");
        // The Maps channel object is kept so that a reread can be told apart by identity.
        Rss.RssChannel before = feeds.GetChannelByName(RSSFeedContent.MAPS);
        Host.Click(form, "tsmiRefreshContent");
        // Right after the refresh the Maps button is disabled until the reread ends, which is what
        // Loaded waits for.
        Assert.False(((ToolStripItem)Host.Field(form, "tsbMaps")).Enabled);
        Host.WaitFor(delegate { return Host.Loaded(form); });
        Host.Pump(300);
        // A different instance shows the channel was read again rather than reused.
        Assert.NotSame(before, feeds.GetChannelByName(RSSFeedContent.MAPS));
        Assert.Equal(2, Host.Tree(form).Nodes.Count);
      });
    }

    [Fact]
    public void AboutShowsTheVersionAndTheBuildDate()
    {
      Host.Run(delegate
      {
        StartupForm form = Host.Gateway();
        Host.Click(form, "tsmiAbout");
        // Single fails if no About window is open, or more than one.
        aboutForm about = Application.OpenForms.OfType<aboutForm>().Single();
        string dll = typeof(aboutForm).Assembly.Location;
        Assert.Equal("Version: " + typeof(aboutForm).Assembly.GetName().Version, ((Label)Host.Field(about, "lblVersion")).Text);
        // The release date shown comes from the assembly file's last write time.
        Assert.Equal("Release Date: " + System.IO.File.GetLastWriteTime(dll).ToShortDateString(), ((Label)Host.Field(about, "lblReleaseDate")).Text);
        about.Close();
      });
    }

    [Fact]
    public void UserGuideOpensTheRegisteredPathElseTheDefault()
    {
      Host.Run(delegate
      {
        StartupForm form = Host.Gateway();
        const string warning = "Warning, could not open URL in external browser: ";
        // The browser cannot be opened here, so the warning reveals which path was tried: the
        // registered relative path.
        Assert.Equal(new[] { warning + "src/User Guide/EGIS Gateway User Guide.htm" },
          Host.MessagesDuring(delegate { Host.Click(form, "tsmiUserGuide"); }, 300));
        RegistryKey path = Registry.LocalMachine.OpenSubKey(@"Software\PRIVONOR\EGIS Gateway\Path", true);
        string folder = (string)path.GetValue("ApplicationFolder"), guide = (string)path.GetValue("UserGuideRelativePath");
        // With both registry values removed, the window falls back to a fixed folder under Program
        // Files.
        path.DeleteValue("ApplicationFolder");
        path.DeleteValue("UserGuideRelativePath");
        try
        {
          Assert.Equal(new[] { warning + @"C:\Program Files\PRIVONOR\EGIS Gateway\User Guide\EGIS Gateway User Guide.htm" },
            Host.MessagesDuring(delegate { Host.Click(form, "tsmiUserGuide"); }, 300));
        }
        finally
        {
          // Restoring the registry values keeps the shared registry copy intact for later tests.
          path.SetValue("ApplicationFolder", folder);
          path.SetValue("UserGuideRelativePath", guide);
        }
      });
    }

    [Fact]
    public void ArcMapDialogButtonHidesTheGatewayAndShowsTheStartupClone()
    {
      Host.Run(delegate
      {
        StartupForm form = Host.Gateway();
        Host.Click(form, "tsbStartArcMap");
        // Starting ArcMap from the toolbar hides the Gateway and shows a StartupDialog in its
        // place.
        Assert.False(form.Visible);
        StartupDialog clone = Application.OpenForms.OfType<StartupDialog>().Single();
        Assert.True(clone.Visible);
        ((Button)Host.Field(clone, "btnNewMap")).PerformClick();
        // Picking a new map closes the dialog.
        Assert.Empty(Application.OpenForms.OfType<StartupDialog>());
      });
    }

    [Fact]
    public void ClosingHidesTheGatewayAndTheCommandShowsItAgain()
    {
      Host.Run(delegate
      {
        StartupForm form = Host.Gateway();
        ESRI.ArcGIS.esriSystem.UID toolbarId = new ESRI.ArcGIS.esriSystem.UIDClass();
        toolbarId.Value = "Evangeline.EvangelineToolbar";
        ESRI.ArcGIS.Framework.ICommandBar toolbar = (ESRI.ArcGIS.Framework.ICommandBar)Host.ArcMap.Document.CommandBars.Find(toolbarId, false, false);
        // The toolbar is hidden first so the test can see that closing the Gateway shows it again.
        toolbar.Dock(ESRI.ArcGIS.Framework.esriDockFlags.esriDockHide, null);
        RSSFeedContent feeds = (RSSFeedContent)Host.Field(form, "myFeedContent");
        Rss.RssChannel layers = feeds.GetChannelByName(RSSFeedContent.LAYERS);
        form.Close();
        Assert.False(form.Visible);
        Assert.True(toolbar.IsVisible());
        // Close only hides the form, so the command returns the same window and its already-read
        // Layers channel.
        Assert.Same(form, Host.Gateway());
        Assert.Same(layers, feeds.GetChannelByName(RSSFeedContent.LAYERS));
      });
    }

    [Fact]
    public void LinksClickedInTheLowerPaneOpenOutside()
    {
      Host.Run(delegate
      {
        StartupForm form = Host.Gateway();
        Host.Click(form, "tsbAnnouncements");
        Host.Tree(form).SelectedNode = Host.Tree(form).Nodes[1];
        // The navigation that the code started goes through; later ones are cancelled.
        WebBrowserNavigatingEventArgs own = new WebBrowserNavigatingEventArgs(new Uri("about:blank"), "");
        Host.Call(form, "urlWebBrowser_Navigating", null, own);
        Host.Call(form, "urlWebBrowser_Navigated", null, new WebBrowserNavigatedEventArgs(new Uri("about:blank")));
        Assert.False(own.Cancel);
        // Every later navigation is cancelled. An http link is handed to the external browser,
        // which warns here, while the ftp link is dropped with no message.
        foreach (string link in new[] { "http://www.example.com/egis", "ftp://example.com/x" })
        {
          WebBrowserNavigatingEventArgs click = new WebBrowserNavigatingEventArgs(new Uri(link), "");
          string[] messages = Host.MessagesDuring(delegate { Host.Call(form, "urlWebBrowser_Navigating", null, click); }, 200);
          Assert.True(click.Cancel);
          Assert.Equal(link.StartsWith("http") ? new[] { "Warning, could not open URL in external browser: " + link } : new string[0], messages);
        }
        // Opening links leaves the status at Ready.
        Assert.Equal("Ready", ((ToolStripItem)Host.Field(form, "tsslStatus")).Text);
      });
    }
  }
}
