using System;
using System.Collections;

namespace Evangeline
{
	/// <summary>
	/// RSSFeedContent encapsulates an Rss.RssChannel object.  This object is used by
	/// the Gateway Content Dialog to display feed items on the Gateway Dialog, and is
	/// used by the Evangeline Menu Extension to count the number of new items
	/// and display that count in a message box when the Evangeline Extension is loaded.
	/// </summary>
	/// 
	class RSSFeedContent
	{
    // Channel Names; Channel display names are also channel names.
    public const string ANNOUNCEMENTS = "Announcements";
    public const string LAYERS = "Layers";
    public const string MAPS = "Maps";

    // The Channel Titles.
		public const string ANNOUNCEMENTS_DISPLAY = "Announcements";
    public const string LAYERS_DISPLAY = "Layers";
    public const string MAPS_DISPLAY = "Maps";

    // The RSS feed's Channel Description field indicates whether there are some
    // feed items in the feed.  Some feeds may be empty, but not all of them.
    // Therefore, if the EGIS Web Server does not find feed items for the feed,
    // it will populate the Channel Description field with this string.
    // This code uses this value to indicate that a channel is empty.
    public const string EMPTY_CHANNEL_DESCRIPTION = "Empty Channel";

    // Evangeline Registry key names.
    private const string REG_KEY_RSS = @"Software\PRIVONOR\EGIS Gateway\RSS";
    /// <summary>
    /// The URL value names are looked up in the selected district's subkey. DEFAULT_SERVER is read
    /// from the RSS key itself, in both the user and machine hives.
    /// </summary>
    private const string REG_KEY_VALUE_NAME_ANNOUNCEMENTS_URL = "ANNOUNCEMENTS_URL";
    private const string REG_KEY_VALUE_NAME_LAYERS_URL = "LAYERS_URL";
    private const string REG_KEY_VALUE_NAME_MAPS_URL = "MAPS_URL";
    private const string REG_KEY_VALUE_NAME_DEFAULT_SERVER = "DEFAULT_SERVER";

		// Number of channels is hard-coded (Layers, Maps, Announcements).
		private const int NUM_CHANNELS = 3;

    // Default RSS URLs.
    // These same values are also stored in the EGIS Gateway registry key on the local machine.
    // If a user wants to use a non-default value, all that a user needs to do is change the
    // values under EGIS Gateway key on their local system.
    private const string DEFAULT_ANNOUNCEMENTS_URL =
      @"http://rss-server.example:8080/EGIS/rss.jsp?page=Announcements";
    private const string DEFAULT_LAYERS_URL =
      @"http://rss-server.example:8080/EGIS/evangeline_rss.jsp?page=Layers";
    private const string DEFAULT_MAPS_URL =
      @"http://rss-server.example:8080/EGIS/evangeline_rss.jsp?page=Maps";
    /// <summary>
    /// Used only when reading DEFAULT_SERVER from the machine key throws.
    /// </summary>
    private const string DEFAULT_SERVER = "PRIVONOR";

    // Messages for new feed items.
    // Some of these messages are also used for error message stuff.
    private const string ERR_MSG_PART1 =
      "Warning: EGIS Gateway was unable to read some content from the EGIS Gateway Server.";
    private const string ERR_MSG_PART2 =
      "  The following channels could not be read: ";
    private const string ERR_MSG_PART3 =
      "Please try again later by clicking 'Refresh Content' on the Options menu.";
    private const string MSG_FOUND_NEW_ITEMS1 =
      "Several new items have been added since your last visit to EGIS Gateway:";
    private const string MSG_FOUND_NEW_ITEMS2 =
      "(New Items Appear in Bold.)";
    private const string MSG_FOUND_NEW_CAPTION =
      "New Items Found";
    private const string MSG_DID_NOT_FIND =
      "No new items have been added since your last visit to EGIS Gateway.";

    // The channels.
    private System.Collections.ArrayList m_Channels;

    // Helper member variables.
    private string m_currentChannelName;

    // EGIS Gateway Registry key.
    private Microsoft.Win32.RegistryKey m_regRSSKey;

    // Districts.
    private string[] m_DistrictServerNames;
    private string m_currentDistrictServer;  // The name of the district of choice.

		/// <summary>
		/// Constructor; builds and populates the channel objects.  To clear the
		/// data in the channel objects, use ClearFeeds.  Be sure to call ClearFeeds
		/// before repopulating the channels, because otherwise the channel objects
		/// will not update (repopulate).
		/// </summary>
		public RSSFeedContent()
		{
      // Allocate space for the channels.
      m_Channels = new System.Collections.ArrayList(NUM_CHANNELS);

      // Add the RSS channel objects to array list.
      EGISGatewayChannel Channel1 = new EGISGatewayChannel(
        RSSFeedContent.ANNOUNCEMENTS, RSSFeedContent.ANNOUNCEMENTS_DISPLAY);
      EGISGatewayChannel Channel2 = new EGISGatewayChannel(
        RSSFeedContent.LAYERS, RSSFeedContent.LAYERS_DISPLAY);
      EGISGatewayChannel Channel3 = new EGISGatewayChannel(
        RSSFeedContent.MAPS, RSSFeedContent.MAPS_DISPLAY);
      m_Channels.Add(Channel1);  // The order of channels in the array list determines
      m_Channels.Add(Channel2);  // the order of the channel items on the dialog
      m_Channels.Add(Channel3);  // and on the radio button Link menu.

      // Open the PRIVONOR sub key.
      m_regRSSKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(
        REG_KEY_RSS, false); // false means that the key will be opened read-only.
      // If the machine key is missing, the district list and current district stay null, and
      // GetRSSFeedURL skips the registry so every channel uses its built-in default URL.
      if (m_regRSSKey == null)
      {
        System.Windows.Forms.MessageBox.Show(
          @"The RSS registry key could not be opened: " + @"Software\PRIVONOR\EGIS Gateway\RSS");
      }
      else
      {
        // Get the names of the subordinate keys (The District/RSS server names).
        m_DistrictServerNames = m_regRSSKey.GetSubKeyNames();

        // Get the initial setting for DEFAULT_SERVER from the registry.
        m_currentDistrictServer = GetInitialDistrict();
      }
    } // End constructor.

    /// <summary>
    /// ClearFeeds clears the feed items in the EGISGatewayChannel objects, but does not
    /// destroy the objects.
    /// </summary>
    public void ClearFeeds()
    {
      // Resetting Channel to null and Failed to false is what lets GetChannelByName download
      // again. Empty must be cleared as well, because GetChannelByName only ever sets it.
      // The lock waits for a download that a worker thread has under way.
      lock (m_Channels)
      for (int i = 0; i < m_Channels.Count; i++)
      {
        EGISGatewayChannel Channel = (EGISGatewayChannel)m_Channels[i];
        Channel.Channel = null;
        Channel.Failed = false;
        Channel.Empty = false;
      }
    } // End ClearFeeds.

    /// <summary>
    /// ShowChannelsWithErrors() contact the feed sites for any channels that contain
    /// no data, and tries to find out why.  Then it shows a message box to the user
    /// with the channel name(s).  The user is also notified if there are no RSS feeds
    /// found at all on the selected district or server.
    /// </summary>
    public void ShowChannelsWithErrors()
    {
      // Are any feeds returning something?
      bool NonEmptyChannelsFound = false;

      // Find out which channels failed, if any.
      System.Collections.ArrayList FailedChannels = new System.Collections.ArrayList(NUM_CHANNELS);
      lock (m_Channels)
      for (int i = 0; i < m_Channels.Count; i++)
      {
        // Get the channel object.
        EGISGatewayChannel EGISChannel = (EGISGatewayChannel)m_Channels[i];

        // Did the feed download fail?
        if (EGISChannel.Failed || EGISChannel.Channel == null)
          FailedChannels.Add(EGISChannel.ChannelTitle);

        // Is this channel not marked as empty?
        if (!EGISChannel.Empty)
          NonEmptyChannelsFound = true;
      }

      // If there were failure(s) to read feeds, then show the failures to the user.
      if (FailedChannels.Count > 0)
      {
        // Retrieve all channel names of the failed feeds.
        System.Text.StringBuilder ChannelNames = new System.Text.StringBuilder();
        ChannelNames.Append(ERR_MSG_PART1 + ERR_MSG_PART2 + System.Environment.NewLine + System.Environment.NewLine);
        // Titles are joined with commas, for example "Layers, Maps".
        bool NeedsSeparator = false;
        foreach (String ChannelName in FailedChannels)
        {
          if (NeedsSeparator)
            ChannelNames.Append(", ");
          ChannelNames.Append(ChannelName);
          NeedsSeparator = true;
        }
        ChannelNames.Append(System.Environment.NewLine + ERR_MSG_PART3);

        // Show the channels that failed.
        System.Windows.Forms.MessageBox.Show(ChannelNames.ToString());
      }

      // If no feeds were found at all, notify the user.
      if (!NonEmptyChannelsFound)
        System.Windows.Forms.MessageBox.Show(
          @"Warning: No feeds were found on the '" + CurrentDistrictServer +
          "' server.  Please contact your system administrator.");
    }  // End ShowChannelsWithErrors.

    /// <summary>
    /// ShowNewItemCounts() counts the new feed items in each channel, and shows the
    /// counts to the user in a message box.
    /// </summary>
    public void ShowNewItemCounts()
    {
      System.Text.StringBuilder NewItemCounts = new System.Text.StringBuilder();
      NewItemCounts.Append(MSG_FOUND_NEW_ITEMS1 + System.Environment.NewLine);
      bool FoundNewItems = false;

      // Find out how many new items are in each channel.
      lock (m_Channels)
      for (int i = 0; i < m_Channels.Count; i++)
      {
        // Get the channel object.
        EGISGatewayChannel EGISChannel = (EGISGatewayChannel)m_Channels[i];

        // Find the number of new items in this channel.
        System.Collections.ArrayList NewItemList = NewItems.GetNewItemsFromChannel(EGISChannel.Channel);

        // Save the number of new items.
        int NumNewItems = NewItemList.Count;
        if (NumNewItems > 0)
        {
          FoundNewItems = true;
          // Each line reads like "3 new Layers". The box is shown only if at least one channel has
          // a count above zero.
          NewItemCounts.Append(
            System.Environment.NewLine + NumNewItems + " new " +
            EGISChannel.ChannelDisplayTitle);
        }
      }
      NewItemCounts.Append(System.Environment.NewLine + System.Environment.NewLine + MSG_FOUND_NEW_ITEMS2);

      // Show the counts to the user.
      if (FoundNewItems)
        System.Windows.Forms.MessageBox.Show(NewItemCounts.ToString(), MSG_FOUND_NEW_CAPTION);
    }  // End ShowNewItemCounts.

    /// <summary>
    /// GetChannelByName searches for the named channel in the list of channels (this object
    /// has three channels: Layers, Maps, Announcements).  Returns null if the channel
    /// cannot be found.
    /// <param name="ChannelName">The name of the channel of interest (Example: "Top 10").</param>
    /// </summary>
    public Rss.RssChannel GetChannelByName(string ChannelName)
    {
      Rss.RssChannel TheChannel = null;
      // The Gateway's worker thread and its UI thread both read channels; one at a time.
      lock (m_Channels)
      foreach (EGISGatewayChannel Channel in m_Channels)
      {
        // Callers pass one of the name constants. Each name equals its display title, so either
        // field would match.
        if (Channel.ChannelTitle == ChannelName)
        {
          // Since feeds are not downloaded until the first time a channel is displayed ,
          // make sure this channel's feed has been downloaded.
          if (Channel.Channel == null && !Channel.Failed)
          {
            // Try to download the feed.
            Channel.Channel = ReadChannel(ChannelName);

            // Did the feed download fail?
            if (Channel.Channel == null)
              Channel.Failed = true;  // Failed; do not try again.
            else
            {
              // Was the channel empty?
              if (Channel.Channel.Description == RSSFeedContent.EMPTY_CHANNEL_DESCRIPTION)
                Channel.Empty = true; // Empty; do not display on the Gateway dialog.
            }
          }
          // This is null both for a failed download and when no channel has the given name.
          TheChannel =  Channel.Channel;
          break;
        }
      }
      return TheChannel;
    }  // End GetChannelByName.

    /// <summary>
    /// CurrentChannelName is the name of the selected radio button that is currently
    /// displayed on the gateway dialog.
    /// </summary>
    public string CurrentChannelName
    {
      get
      {
        return m_currentChannelName;
      }
      set
      {
        m_currentChannelName = value;
      }
    }

    /// <summary>
    /// DistrictServerNames returns the list of district or EGIS web server names that's currently
    /// in the registry; this list officially controls the districts or EGIS web servers that are
    /// available on the Options menu.  The values returned
    /// come from the Software\PRIVONOR\EGIS Gateway\RSS key.
    /// </summary>
    public string[] DistrictServerNames()
    {
      return m_DistrictServerNames;
    }

    /// <summary>
    /// CurrentDistrictServer is the district or EGIS Web Server name that's currently selected
    /// on the options menu.  Get/Set.  When the value is stored, it also overwrites the default
    /// district or server name stored in the registry for the next session.
    /// </summary>
    public string CurrentDistrictServer
    {
      get
      {
        return m_currentDistrictServer;
      }
      set
      {
        // Save the current district/server value.
        m_currentDistrictServer = value;

        // Store the current district/server value in the local registry, so it can become the
        // initial value in all subsequent sessions.
        Microsoft.Win32.RegistryKey TheKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(
          RSSFeedContent.REG_KEY_RSS);
        // CreateSubKey opens the per-user key or creates it on first use; the machine key is never
        // written. This does not reload feeds, so ClearFeeds must be called before channels use
        // the new server's URLs.
        TheKey.SetValue(RSSFeedContent.REG_KEY_VALUE_NAME_DEFAULT_SERVER, value);
        TheKey.Close();
      }
    }

    /// <summary>
    /// ReadChannel contacts the web server to retrieve the RSS feed for the requested channel,
    /// and it also converts the RSS feed info to Channel items.  The Channel items can then be
    /// added to the channel object list.  In the current implementation, this function is called
    /// one time for each channel, the first time that a channel is displayed on the Gateway
    /// dialog.
    /// Parameter: ChannelName - the name of the Feed (or Channel). Examples: "Top 10",
    /// "Announcements", or "Layers".
    /// </summary>
    private Rss.RssChannel ReadChannel(string ChannelName)
    {
      Rss.RssChannel TheChannel;

      // Determine the URL.
      string UrlForThisChannel = GetRSSFeedURL(ChannelName);
      // An empty string means the channel name was not recognised. It becomes null here, so the
      // caller marks the channel failed.
      if (UrlForThisChannel == "")
        return null;
      
      // Did we find the URL for this channel? If not, the channel is empty (has no content
      // right now).
      if (UrlForThisChannel == null)
      {
        TheChannel = new Rss.RssChannel();
        TheChannel.Description = RSSFeedContent.EMPTY_CHANNEL_DESCRIPTION;
        return TheChannel;
      }
      
      // Download the feed from the web server.
      Rss.RssFeed EGISGatewayFeed;
      try
      {
        EGISGatewayFeed = Rss.RssFeed.Read(UrlForThisChannel);
      }
      catch
      {
        System.Windows.Forms.MessageBox.Show("Failed to read the RSS feed: "+UrlForThisChannel);
        return null;
      }

      // Extract the first channel item list from the EGISGatewayFeed.
      TheChannel = ExtractChannelFromFeed(EGISGatewayFeed);
      return TheChannel;
    }  // End ReadChannel.

    /// <summary>
    /// GetRSSFeedURL reads the RSS URLs from the registry.
    /// Developers note: this function is called one time for each channel that is to be displayed
    /// on the Gateway dialog.
    /// Parameter: ChannelName - This is the Channel name, not the Channel title.  Channel names
    /// can never be changed.
    /// </summary>
    private string GetRSSFeedURL(string ChannelName)
    {
      // Here "" means nothing found yet. Only "" triggers the default-URL fallback below; a null
      // read from the registry is returned unchanged.
      string theURL = "";  // Return value, the RSS URL.
      string regKeyValueName = "";
      string defaultURL = "";

      switch (ChannelName)
      {
        case RSSFeedContent.ANNOUNCEMENTS:
          regKeyValueName = RSSFeedContent.REG_KEY_VALUE_NAME_ANNOUNCEMENTS_URL;
          defaultURL = RSSFeedContent.DEFAULT_ANNOUNCEMENTS_URL;
          break;
        case RSSFeedContent.LAYERS:
          regKeyValueName = RSSFeedContent.REG_KEY_VALUE_NAME_LAYERS_URL;
          defaultURL = RSSFeedContent.DEFAULT_LAYERS_URL;
          break;
        case RSSFeedContent.MAPS:
          regKeyValueName = RSSFeedContent.REG_KEY_VALUE_NAME_MAPS_URL;
          defaultURL = RSSFeedContent.DEFAULT_MAPS_URL;
          break;
        default:
          System.Windows.Forms.MessageBox.Show(
            "Warning, invalid channel name: " + ChannelName);
          return "";
      }

      // Retrieve District-specific RSS URL from the registry.
      if (m_regRSSKey != null)
      {
        // Look for the District/RSS Web Server-specific registry Data.
        bool FoundNamedDistrict = false;
        // The current district must exactly match one of the machine key's subkey names, with a
        // case-sensitive compare, for its URLs to be used.
        foreach (string DistrictName in m_DistrictServerNames)
        {
          if (DistrictName == m_currentDistrictServer)
          {
            FoundNamedDistrict = true;

            // Open the district- or server-specific sub key.
            Microsoft.Win32.RegistryKey regDistrictKey =
              m_regRSSKey.OpenSubKey(DistrictName, false); // false means that the key will be
                                                           // opened read-only.

            if (regDistrictKey == null)
            {
              System.Windows.Forms.MessageBox.Show(
                  "The district or server-specific registry key could not be opened: " + DistrictName);
            }
            else
            {
              // Retrieve the RSS feed URL.
              try
              {
                // GetValue returns null when this value is absent, and that null passes through to
                // the caller.
                theURL = (string)regDistrictKey.GetValue(regKeyValueName);
              }
              catch
              {
                System.Windows.Forms.MessageBox.Show(
                  "Failed to read district or server-specific registry key value: RSS URL: " +
                  regKeyValueName);
                theURL = "";
              }
              regDistrictKey.Close();
            }
          }
        }
        if (!FoundNamedDistrict)
        {
          System.Windows.Forms.MessageBox.Show(
            "Failed to find a registry sub key for the following district or server: " +
            m_currentDistrictServer);
        }
      }
      // The default URL is used when the machine key is missing, the district is not listed, its
      // subkey cannot be opened, or reading the value threw.
      if (theURL == "")
      {  // We could not open the registry, or the first RSS URL extraction failed.
        theURL = defaultURL;
        System.Windows.Forms.MessageBox.Show(
          "Warning, the '" + ChannelName + "' RSS URL lookup failed.  " +
          "I will use the default RSS feed: " + theURL);
      }
      return theURL;
    }  // End GetRSSFeedURL.

    /// <summary>
    /// GetInitialDistrict reads the initial value (the value stored from the last session)
    /// from the registry if possible.  If there's no current user registry key, or the
    /// DEFAULT_SERVER value key has no value, the user's value, then use the local machine
    /// registry to search for the DEFAULT_SERVER value.
    /// If reading the local machine registry fails, use a hard-coded
    /// District/RSS Web Server name.
    /// </summary>
    private string GetInitialDistrict()
    {
      string ProposedDistrictName = "";

      // Try reading the user registry first.
      Microsoft.Win32.RegistryKey TheKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(
        RSSFeedContent.REG_KEY_RSS, false);  // false means that the key will be opened read-only.
      // The per-user value is tried first, so a district chosen in an earlier session through the
      // CurrentDistrictServer setter overrides the machine-wide setting.
      if (TheKey != null)
      {
        try
        {
          ProposedDistrictName = (string)TheKey.GetValue(
            RSSFeedContent.REG_KEY_VALUE_NAME_DEFAULT_SERVER);
        }
        catch
        {
        }
        TheKey.Close();
      }

      // If no registry key was found in the user part of the registry, or the second setting
      // didn't work, check if there's a value stored in the local machine registry.
      if (ProposedDistrictName == "" || ProposedDistrictName == null)
      {
        try
        {
          // m_regRSSKey is non-null here because the constructor calls this method only after
          // opening it.
          ProposedDistrictName = (string)m_regRSSKey.GetValue(
            RSSFeedContent.REG_KEY_VALUE_NAME_DEFAULT_SERVER);
        }
        catch
        {
          // Reached only when reading throws; an absent machine value gives null instead.
          ProposedDistrictName = DEFAULT_SERVER;  // Probably needs to be configured to customer's machine.
          System.Windows.Forms.MessageBox.Show(
            "Did not find the default district/server name in the registry.  " +
            "Using this district/server as default: " + DEFAULT_SERVER);
        }
      }
      
      // Return whatever value we found.
      return ProposedDistrictName;
    }  // End GetInitialDistrict.

    private Rss.RssChannel ExtractChannelFromFeed(Rss.RssFeed myFeed)
    {
      Rss.RssChannel retVal = null;

      // Extract the first RSS Channel object's Items list from the myFeed Object.
      foreach (Rss.RssChannel aChannel in myFeed.Channels)
      {
        retVal = aChannel;
        break;   // Only the first channel is used.
      }

      return retVal;
    }  // End ExtractChannelFromFeed.
	}
}
