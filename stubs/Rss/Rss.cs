// Replacement of the RSS library (namespace Rss) that EGIS Gateway reads its feeds with: the
// members that it calls, parsing RSS 2.0 with the framework's System.ServiceModel.Syndication.
using System;
using System.Collections;
using System.ServiceModel.Syndication;
using System.Xml;

namespace Rss
{
  public class RssFeed
  {
    private ArrayList m_channels = new ArrayList();

    /// <summary>
    /// Downloads and parses the RSS feed at url; throws when it can't.
    /// </summary>
    public static RssFeed Read(string url)
    {
      RssFeed feed = new RssFeed();
      using (XmlReader reader = XmlReader.Create(url))
      {
        feed.m_channels.Add(new RssChannel(SyndicationFeed.Load(reader)));
      }
      return feed;
    }

    public ArrayList Channels
    {
      get { return m_channels; }
    }
  }

  public class RssChannel
  {
    private string m_description;
    private ArrayList m_items = new ArrayList();

    public RssChannel()
    {
    }

    internal RssChannel(SyndicationFeed feed)
    {
      if (feed.Description != null)
        m_description = feed.Description.Text;
      foreach (SyndicationItem item in feed.Items)
        m_items.Add(new RssItem(item));
    }

    public string Description
    {
      get { return m_description; }
      set { m_description = value; }
    }

    public ArrayList Items
    {
      get { return m_items; }
    }
  }

  public class RssItem
  {
    private string m_title = "";
    private string m_description = "";
    private Uri m_link;
    private RssCategoryCollection m_categories = new RssCategoryCollection();
    private RssEnclosure m_enclosure;
    private DateTime m_pubDate = DateTime.MinValue;

    internal RssItem(SyndicationItem item)
    {
      if (item.Title != null)
        m_title = item.Title.Text;
      if (item.Summary != null)
        m_description = item.Summary.Text;
      foreach (SyndicationLink link in item.Links)
      {
        if (link.RelationshipType == "enclosure")
          m_enclosure = new RssEnclosure(link.Uri);
        else if (m_link == null)
          m_link = link.Uri;
      }
      foreach (SyndicationCategory category in item.Categories)
        m_categories.Add(new RssCategory(category.Name, category.Scheme));
      if (item.PublishDate != DateTimeOffset.MinValue)
        m_pubDate = item.PublishDate.LocalDateTime;
    }

    public string Title
    {
      get { return m_title; }
    }

    public string Description
    {
      get { return m_description; }
    }

    public Uri Link
    {
      get { return m_link; }
    }

    public RssCategoryCollection Categories
    {
      get { return m_categories; }
    }

    /// <summary>
    /// The item's enclosure, or null.
    /// </summary>
    public RssEnclosure Enclosure
    {
      get { return m_enclosure; }
    }

    /// <summary>
    /// The publication date, DateTime.MinValue when the item has none.
    /// </summary>
    public DateTime PubDate
    {
      get { return m_pubDate; }
    }
  }

  public class RssCategoryCollection : CollectionBase
  {
    internal void Add(RssCategory category)
    {
      List.Add(category);
    }
  }

  public class RssCategory
  {
    private string m_name;
    private string m_domain;

    internal RssCategory(string name, string domain)
    {
      m_name = name == null ? "" : name;
      m_domain = domain == null ? "" : domain;
    }

    public string Name
    {
      get { return m_name; }
    }

    /// <summary>
    /// The category's domain attribute, "" when it has none.
    /// </summary>
    public string Domain
    {
      get { return m_domain; }
    }
  }

  public class RssEnclosure
  {
    private Uri m_url;

    internal RssEnclosure(Uri url)
    {
      m_url = url;
    }

    public Uri Url
    {
      get { return m_url; }
    }
  }
}
