using System;

namespace Evangeline
{
	/// <summary>
	/// EGISGatewayChannel holds one of the Gateway's channels: its name, its display title and
	/// the Rss.RssChannel read from the EGIS Web Server (null until it has been read).
	/// </summary>
	class EGISGatewayChannel
	{
		private string m_channelTitle;
		private string m_channelDisplayTitle;
		private Rss.RssChannel m_channel = null;
		private bool m_failed = false;
		private bool m_empty = false;

		/// <summary>
		/// Constructor.
		/// <param name="ChannelTitle">The channel name (Example: "Layers").</param>
		/// <param name="ChannelDisplayTitle">The title shown to the user.</param>
		/// </summary>
		public EGISGatewayChannel(string ChannelTitle, string ChannelDisplayTitle)
		{
			m_channelTitle = ChannelTitle;
			m_channelDisplayTitle = ChannelDisplayTitle;
		}

		/// <summary>
		/// The channel read from the feed; null until read, and after a failed read.
		/// </summary>
		public Rss.RssChannel Channel
		{
			get { return m_channel; }
			set { m_channel = value; }
		}

		/// <summary>
		/// True when the feed could not be read.
		/// </summary>
		public bool Failed
		{
			get { return m_failed; }
			set { m_failed = value; }
		}

		/// <summary>
		/// True when the EGIS Web Server has no items for this channel.
		/// </summary>
		public bool Empty
		{
			get { return m_empty; }
			set { m_empty = value; }
		}

		/// <summary>
		/// The channel name; it never changes.
		/// </summary>
		public string ChannelTitle
		{
			get { return m_channelTitle; }
		}

		public string ChannelDisplayTitle
		{
			get { return m_channelDisplayTitle; }
		}
	}
}
