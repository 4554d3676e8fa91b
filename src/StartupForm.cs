/*
 * Browses three RSS channels (Announcements, Layers, Maps) held by an RSSFeedContent, shows their
 * items in a multi-select tree, and lets the user add downloaded layer files to the ArcMap focus
 * map or open downloaded map documents. InitializeEGISGateway builds the servers menu, selects the
 * Announcements channel and starts a worker thread in RefreshCurrentFeedFirst. That thread fetches
 * channels through GetChannel and reaches the UI only through msLeftMenu.Invoke, then hands
 * InitChannel to the UI thread, which lays out the panels and rebuilds tabs and tree. Selecting a
 * leaf shows its HTML or link in the web browser; m_bDirtyNavigation tells the Navigating handler
 * whether the form itself started the navigation. Instances from Current or LooseSingleton hide
 * rather than close, so their loaded feeds survive between showings.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Diagnostics;
using System.Threading;
using ESRI.ArcGIS.Catalog;
using ESRI.ArcGIS.Framework;

using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.ArcMapUI;

using Rss;

namespace Evangeline
{
	public class StartupForm : System.Windows.Forms.Form
	{

		#region General ----------------------------------
		/// <summary>
		/// Backing field for Current; it stays null until the first access and then keeps that one
		/// instance.
		/// </summary>
		static private StartupForm singleton = null;

		/// <summary>
		/// Lazily creates the shared form on first access and hooks KeepAlive, so closing it only
		/// hides it and later calls return the same instance with its feeds already loaded.
		/// </summary>
		static public StartupForm Current
		{
			get
			{
				if (singleton == null)
				{
					singleton = new StartupForm();
					singleton.Closing += new System.ComponentModel.CancelEventHandler(singleton.KeepAlive);
				}
				return singleton;
			}
		}
		/// <summary>
		/// Returns a new instance on every call with the same hide-on-close behaviour, but does not
		/// store it in singleton, so Current still creates its own.
		/// </summary>
		static public StartupForm LooseSingleton()
		{
			StartupForm form = new StartupForm();
			form.Closing += new System.ComponentModel.CancelEventHandler(form.KeepAlive);
			return form;
		}

		/// <summary>
		/// Cancelling the close keeps this instance alive; Hide gives the user the visual effect of
		/// closing.
		/// </summary>
		private void KeepAlive(object sender, System.ComponentModel.CancelEventArgs e)
		{
			//Don't close, hide.
			e.Cancel = true;
			this.Hide();
		}

		/// <summary>
		/// Holds the current channel name, the current district server and the fetched channels;
		/// both the UI thread and the background refresh thread read and write it.
		/// </summary>
		private RSSFeedContent myFeedContent = new RSSFeedContent();

		/// <summary>
		/// Becomes true once any channel button is clicked; after that Navigating hides the browser
		/// during a load and Navigated shows it again.
		/// </summary>
		private bool bShowWebBrowser = false;

		//This is a bit of a hack.   Navigating event is triggered when displaying html from string - but we do not need to handle this case.
		private bool m_bDirtyNavigation = true;

		#region Status

		/// <summary>
		/// Tracks running actions by name; the text it returns goes to the status label, and the
		/// cursor is restored only when EndAction reports ComplexStatus.READY.
		/// </summary>
		private ComplexStatus myStatus = new ComplexStatus();

		/// <summary>
		/// Must equal the Text of keywordsTabPage; hierarchyTabControl_Click compares the selected
		/// tab's text against it to tell the keyword view from a hierarchy view.
		/// </summary>
		private const string KEYWORD = "Keyword";

		/// <summary>
		/// The window title is TITLE_BAR1 + server + TITLE_BAR2 + channel, e.g. "EGIS Gateway -
		/// ServerA - Layers" for a server named ServerA.
		/// </summary>
		private const string TITLE_BAR1 = "EGIS Gateway - ";
		private const string TITLE_BAR2 = " - ";

		/// <summary>
		/// HKLM key read by GetAppPath and GetUserGuideRelativePath, which each read one of the two
		/// value names below.
		/// </summary>
		private const string PATH_REG_KEY = @"Software\PRIVONOR\EGIS Gateway\Path";
		private const string PATH_REG_KEY_VALUE_NAME = "ApplicationFolder";
		private const string USER_GUIDE_REG_KEY_VALUE_NAME = "UserGuideRelativePath";

		/// <summary>
		/// Fallback when the registry value is missing or empty; the trailing backslash matters
		/// because GetUserGuideURL joins it to the relative path with no separator.
		/// </summary>
		private const string DEFAULT_APP_PATH = @"C:\Program Files\PRIVONOR\EGIS Gateway\";
		private const string DEFAULT_USER_GUIDE_RELATIVE_PATH = @"User Guide\EGIS Gateway User Guide.htm";

		/// <summary>
		/// Action names passed to the status start and end calls; each start must be paired with an
		/// end that uses the same string so ComplexStatus can return to ready.
		/// </summary>
		private const string ACTION_LOADING_LAYERS = "Loading Layer(s)";
		private const string ACTION_LOADING_DETAILS = "Loading Metadata";
		/// <summary>
		/// Combined with the channel name, e.g. "Retrieving Layers", to form a separate action for
		/// each channel.
		/// </summary>
		private const string ACTION_LOADING_CHANNEL_BASE = "Retrieving ";
		private const string ACTION_LOADING_MAP = "Loading Map";

		#endregion

		/// <summary>
		/// Keeps downloaded map documents for as long as the form lives, unlike layer downloads,
		/// which use a short-lived collection for each file.
		/// </summary>
		TempFileCollection m_TempMaps = new TempFileCollection();

		/// <summary>
		/// Signatures for marshalling the status methods onto the UI thread through Control.Invoke
		/// when GetChannel runs on the worker thread.
		/// </summary>
		private delegate void myDelShowStatusStartAction(bool ChangeMouseCursor, string ActionName, Cursor MouseCursor);
		private delegate void myDelShowStatusEndAction(bool ChangeMouseCursor, string ActionName);

		#endregion



		#region Startup

		/// <summary>
		/// ArcMap application, fetched in the constructor and fetched again by ShowToolBar if it is
		/// null.
		/// </summary>
		private IApplication myApp;

		/// <summary>
		/// Focus map captured at construction; the layer-adding code reads FocusMap afresh instead
		/// of using this field.
		/// </summary>
		private IMap map;
		#endregion


		/// <summary>
		/// Makes InitializeEGISGateway run at most once per instance, so menu handlers are not
		/// attached twice and a second worker thread is not started.
		/// </summary>
		private bool isEGISGatewayInitialized = false;


		/// <summary>
		/// Controls are built first; the ArcMap application and its focus map are then taken from
		/// StartupDialog.
		/// </summary>
		public StartupForm()
		{
			InitializeComponent();
			myApp = StartupDialog.GetArcMapApp();
			map = ((IMxDocument)myApp.Document).FocusMap;
		}


		//NOTE:  This method is used by command class to kickstart EGISGateway.  Can not be called inside the constructor.
		public void InitializeEGISGateway()
		{
			// The flag is set before any work, so a later call returns even if this first run
			// throws partway.
			if (isEGISGatewayInitialized)
				return;
			isEGISGatewayInitialized = true;

			// Runs before any feed is fetched because it reads the server list and the current
			// server from myFeedContent.
			InitializeServersMenu();

			//NewItems - get last used dates.
			NewItems.SetUsedOnDates();

			//It is critical to init the chanel 1st.   Otherwise, _ItemsCache length can be zero.
			myFeedContent.CurrentChannelName = "Announcements";
			
			// Makes sure the toolbar is docked and visible before the first download starts.
			ShowToolBar();

			//Fixes weird drawing issues from RSS.NET GetXMLResponse()
			System.Windows.Forms.Application.DoEvents();

			// The feed download runs off the UI thread; every UI update it makes goes through
			// Invoke inside GetChannel and RefreshCurrentFeedFirst.
			ThreadStart job = new ThreadStart(RefreshCurrentFeedFirst);
			Thread thread = new Thread(job);
			thread.Start();
		}

		/// <summary>
		/// Looks up the toolbar by its UID and docks it as shown if it is hidden; a toolbar that is
		/// not found returns quietly, and any exception is swallowed.
		/// </summary>
		public void ShowToolBar()
		{
			try
			{
				//Select the appropriate toolbar.
				ESRI.ArcGIS.Framework.ICommandBar cb;
				UID myUID = new UIDClass();

                myUID.Value = "Evangeline.EvangelineToolbar";

				if (myApp == null)
				{
					myApp = StartupDialog.GetArcMapApp();
				}

				// The second and third arguments of Find are false; a null result means no such
				// command bar is registered.
				cb = (ICommandBar)myApp.Document.CommandBars.Find(myUID, false, false);
				if (cb == null)
					return;
				if (cb.IsVisible() == false)
				{
					cb.Dock(ESRI.ArcGIS.Framework.esriDockFlags.esriDockShow, null);

				}

                
			}
			catch
			{
			}
		}





		#region Treeview Initialization







		/// <summary>
		/// Fetches a named channel between a status start and a status end, both invoked on the UI
		/// thread so this can run from the worker thread. It returns null when the channel is
		/// missing or its Description equals RSSFeedContent.EMPTY_CHANNEL_DESCRIPTION. Otherwise it
		/// enables that channel's button and returns the channel.
		/// </summary>
		private Rss.RssChannel GetChannel(string ChannelName, bool ChangeMouseCursor, System.Windows.Forms.Cursor MouseCursor)
		{
			object[] MyParams_Start = new object[3] { ChangeMouseCursor, ACTION_LOADING_CHANNEL_BASE + ChannelName, MouseCursor };
			object[] MyParams_End = new object[2] { ChangeMouseCursor, ACTION_LOADING_CHANNEL_BASE + ChannelName };

			this.msLeftMenu.Invoke(new myDelShowStatusStartAction(ShowStatusStartAction), MyParams_Start);


			Rss.RssChannel UpdatedChannel = myFeedContent.GetChannelByName(ChannelName);

			this.msLeftMenu.Invoke(new myDelShowStatusEndAction(ShowStatusEndAction), MyParams_End);



			// A channel that comes back empty keeps its button disabled and yields null, and
			// callers then leave the tree empty.
			if ((UpdatedChannel != null) && (UpdatedChannel.Description != RSSFeedContent.EMPTY_CHANNEL_DESCRIPTION))
			{

				this.msLeftMenu.Invoke(new myDelEnableChannel(EnableChannel), new object[] { ChannelName });

				return UpdatedChannel;
			}
			else
			{

				return null;
			}
		}







        private delegate void myDelEnableChannel(string ChannelName);
        /// <summary>
        /// Enables the button for one of the three known channels; any other name is ignored.
        /// </summary>
        private void EnableChannel(string ChannelName)
        {
            switch (ChannelName)
            {
                case "Announcements":
                    tsbAnnouncements.Enabled = true;
                    break;
                case "Layers":
                    tsbLayers.Enabled = true;
                    break;
                case "Maps":
                    tsbMaps.Enabled = true;
                    break;
                default:
                    break;
            }
        }






		/// <summary>
		/// An empty path places the item as a top-level leaf, which gives the flat keyword view.
		/// </summary>
		private void AddItem(Rss.RssItem item, string ChannelName)
		{
			AddItemRecursive(this.treeMSItems.Nodes, "", item, ChannelName);
		}



		/// <summary>
		/// Adds a RSS.NET Item to the TreeView via laborious recursion.
		/// </summary>
		/// <param name="myNodes"></param>
		/// <param name="item"></param>
		private void AddItemRecursive(TreeNodeCollection myNodes, string strTreepath, Rss.RssItem item, string ChannelName)
		{
			// Walks a slash path such as "/Roads/Local". Split gives ["", "Roads", "Local"], so
			// strFirst is "Roads" and strRest is "/Local". The next call handles "Local" with rest
			// "", and the item becomes a leaf under Roads > Local. The path must therefore start
			// with "/"; leaves carry the RssItem in Tag and folders carry null.
			TreeNode newNode = null;

            // The tree's default font is bold, so only new items and folders keep the bold look;
            // items already seen get this regular font.
            System.Drawing.Font normalFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular);

			if (strTreepath == "")
			{
				newNode = new TreeNode();

                if (NewItems.IsNewItem(item) == false)
                {
                    newNode.NodeFont = normalFont;
                }


				// The date is appended only when one is available, giving "Title (date)"; the same
				// text is used as the tooltip.
				string strTitle = item.Title.Trim();
				string strDate = NewItems.GetPubDateStringDateOnly(item);
				if (strDate != "")
					strTitle = strTitle + " (" + strDate + ")";

				newNode.Text = strTitle;
				newNode.ToolTipText = strTitle;
				newNode.Tag = item;

				// Picks each channel's normal and selected icon pair from IconImagesList; other
				// channel names keep the tree's default indices.
				switch (ChannelName)
				{
					case "Announcements":
						newNode.ImageIndex = 4;
						newNode.SelectedImageIndex = 5;
						break;
					case "Layers":
						newNode.ImageIndex = 2;
						newNode.SelectedImageIndex = 3;
						break;
					case "Maps":
						newNode.ImageIndex = 6;
						newNode.SelectedImageIndex = 7;
						break;
				} 

				myNodes.Add(newNode);
			}
			else
			{
				string[] strSplit = strTreepath.Split('/');
				string strFirst = strSplit[1];
				// Drops the leading "/" and the first segment, keeping the remainder's own leading
				// "/" for the next level.
				string strRest = strTreepath.Remove(0, strFirst.Length + 1);

				bool foundANode = false;
				// The loop does not stop at the first match, so when several siblings share the
				// same text the last one is reused.
				foreach (TreeNode checkNode in myNodes)
				{
					//lower could be considered more correct, but this causes problems with virtual folders and ArcMap.
					if (checkNode.Text == strFirst)
					{
						newNode = checkNode;
						foundANode = true;
					}
				}
				if (foundANode == false)
				{
					newNode = new TreeNode();
					newNode.Text = strFirst;
					newNode.ToolTipText = strFirst;
					newNode.Tag = null;
					newNode.ImageIndex = 0;
					newNode.SelectedImageIndex = 1;
                    newNode.NodeFont = normalFont;
					// Folders are inserted in case-insensitive order, while leaves are appended in
					// feed order.
					InsertNodeSorted(myNodes, newNode);
				}
				// Recurses into the found or new folder's children with the shortened path until
				// it is empty.
				AddItemRecursive(newNode.Nodes, strRest, item, ChannelName);

			}
		}

		/// <summary>
		/// Finds the highest index among siblings whose upper-cased text compares as -1 against the
		/// new text and inserts right after it. Example: for ["ALPHA","Gamma"] and a new "beta",
		/// ALPHA sorts before it (index 0) and Gamma does not, so it goes in at index 1; an empty
		/// collection gives index 0.
		/// </summary>
		private void InsertNodeSorted(TreeNodeCollection myNodes, TreeNode myNode)
		{
			int index = -1;
			foreach (TreeNode iNode in myNodes)
			{
				int compVal = String.Compare(iNode.Text.ToUpper(), myNode.Text.ToUpper());

				if (compVal == -1)
				{
					if (iNode.Index > index)
					{
						index = iNode.Index;
					}
				}
			}
			index++;
			myNodes.Insert(index, myNode);
		}






		#endregion




		#region Channel Initialization


		/// <summary>
		/// The keyword filter panel shows only in the Layers keyword view.
		/// </summary>
		private void SetFilterByGroupVisible(bool visible)
		{
			this.panFilterByKeyword.Visible = visible;
		}




		/// <summary>
		/// Sets panel visibility, selection mode and title for the channel. Only Layers gets
		/// hierarchy tabs, the filter panel, the add button and multi-select, and only Maps gets
		/// the Load Map panel. The tabs and the flat keyword tree are then rebuilt; each of these
		/// calls goes through GetChannel.
		/// </summary>
		private void InitChannel(string ChannelName)
		{
			string TitlePrefix = StartupForm.TITLE_BAR1 + myFeedContent.CurrentDistrictServer + StartupForm.TITLE_BAR2;

			switch (ChannelName)
			{
				case "Announcements":
					this.SetFilterByGroupVisible(false);
					this.EnableAddLayerToMap(false);
                    this.EnableLoadMap(false);
					this.hierarchyTabControl.Visible = false;
					this.panTopPannel.Visible = false;
					this.panBottomPannel.Visible = false;
                    this.panLoadMap.Visible = false;
					this.treeMSItems.MultiSelect = false;
					this.Text = TitlePrefix + "Announcements";
					break;
				case "Maps":
					this.SetFilterByGroupVisible(false);
					this.EnableAddLayerToMap(false);
                    this.EnableLoadMap(false);
					this.hierarchyTabControl.Visible = false;
					this.panTopPannel.Visible = false;
					this.panBottomPannel.Visible = false;
                    this.panLoadMap.Visible = true;
					this.treeMSItems.MultiSelect = false;
					this.Text = TitlePrefix + "Maps";
					break;
				case "Layers":
					this.SetFilterByGroupVisible(true);
					this.EnableAddLayerToMap(false);
                    this.EnableLoadMap(false);
					this.hierarchyTabControl.Visible = true;
					this.panTopPannel.Visible = true;
					this.panBottomPannel.Visible = true;
                    this.panLoadMap.Visible = false;
					this.treeMSItems.MultiSelect = true;
					this.Text = TitlePrefix + "Layers";
					break;
			}


			InitHierarchyTabs(ChannelName);
			InitTreeviewWithKeyword(ChannelName);


		}




		/// <summary>
		/// Rebuilds hierarchy tabs from Layers categories, one tab per first segment of a category
		/// Domain; "/Transportation/Roads" yields a tab "Transportation". A null channel returns
		/// before existing tabs are touched.
		/// </summary>
		private void InitHierarchyTabs(string ChannelName)
		{
			Rss.RssChannel channel = GetChannel(ChannelName, true, Cursors.WaitCursor);

			if (channel == null)
				return;

			foreach (TabPage RemovePage in this.hierarchyTabControl.TabPages)
			{
				// The Keyword tab is the only page that survives a rebuild.
				if (RemovePage.Equals(this.keywordsTabPage) == false)
				{
					this.hierarchyTabControl.TabPages.Remove(RemovePage);
				}
			}

			foreach (Rss.RssItem item in channel.Items)
			{
				switch (ChannelName)
				{
					case "Layers":
						Rss.RssCategoryCollection categoryCollection = item.Categories;
						if ((categoryCollection != null) && (categoryCollection.Count > 0))
						{
							foreach (Rss.RssCategory category in categoryCollection)
							{
								string categoryName = category.Domain;
								categoryName = categoryName.Trim();

								// A domain longer than one character that starts with "/" always
								// splits into at least two parts, so strSplit[1] exists; a bare
								// "/" or a domain without a leading slash makes no tab.
								if (categoryName.Length > 1)
								{
									if (categoryName.Substring(0, 1) == "/")
									{
										string[] strSplit = categoryName.Split('/');
										string strFirst = strSplit[1];

										bool found = false;

										foreach (TabPage tabPage in this.hierarchyTabControl.TabPages)
										{
											// Matching by name keeps each first segment to a
											// single tab, however many items share it.
											if (tabPage.Name == strFirst)
											{
												found = true;
											}
										}

										if (found == false)
										{
											TabPage newHierarchy = new TabPage();
											newHierarchy.Name = strFirst;
											newHierarchy.Text = strFirst;
											this.hierarchyTabControl.TabPages.Add(newHierarchy);
										}



									}
								}

							}
						}
						break;

					default:
						//Nothing
						break;
				}
			}

		}



		/// <summary>
		/// Resets the tree, the detail view and the filter list even when the channel is null. It
		/// then adds every item at the top level and, for Layers, collects category names (trimmed,
		/// lower-cased, no duplicates) into the sorted filter box. Finally it selects the first
		/// node.
		/// </summary>
		private void InitTreeviewWithKeyword(string ChannelName)
		{
			Rss.RssChannel channel = GetChannel(ChannelName, true, Cursors.WaitCursor);

			this.treeMSItems.ClearSelectionAndNodes();

			this.DisableControls();

			this.FilterByComboBox.Items.Clear();
			this.FilterByComboBox.Text = "";

			if (channel == null)
				return;

			foreach (Rss.RssItem item in channel.Items)
			{

				AddItem(item, ChannelName);


				switch (ChannelName)
				{
					case "Layers":
						Rss.RssCategoryCollection categoryCollection = item.Categories;
						if ((categoryCollection != null) && (categoryCollection.Count > 0))
						{
							foreach (Rss.RssCategory category in categoryCollection)
							{
                                string categoryName = category.Name;
								categoryName = categoryName.Trim();
								categoryName = categoryName.ToLower();

								if (FilterByComboBox.Items.Contains(categoryName) == false)
									FilterByComboBox.Items.Add(categoryName);

							}
						}
						break;

					default:
						//Nothing
						break;
				}
			}
			SelectFirstItemInTree();
		}







		/// <summary>
		/// Builds a folder tree for one hierarchy tab from each category's Domain + "/" + Name.
		/// Domain "/Transportation/Roads" with Name "Local" gives "/Transportation/Roads/Local".
		/// When "Transportation" is the chosen tab, the rest "/Roads/Local" places the item under
		/// Roads &gt; Local. An item with several matching categories appears once for each.
		/// </summary>
		private void InitTreeViewWithHierarchy(string ChannelName, string hierarchyName)
		{
			this.DisableControls();

			this.treeMSItems.ClearSelectionAndNodes();

			Rss.RssChannel channel = GetChannel(ChannelName, true, Cursors.WaitCursor);

			if (channel == null)
				return;

			foreach (Rss.RssItem item in channel.Items)
			{
				Rss.RssCategoryCollection categoryCollection = item.Categories;
				if ((categoryCollection != null) && (categoryCollection.Count > 0))
				{
					foreach (Rss.RssCategory category in categoryCollection)
					{
						//Manufacture separate item for each category         
						string categoryName = category.Domain;
						categoryName = categoryName.Trim();
						categoryName = categoryName + "/" + category.Name.Trim();


						// Categories whose domain lacks a leading slash cannot be split into a tab
						// name and are skipped.
						if (categoryName.StartsWith("/"))
						{
							string[] strSplit = categoryName.Split('/');
							string strFirst = strSplit[1];
							if (strFirst == hierarchyName)
							{
								string strRest = categoryName.Remove(0, strFirst.Length + 1);
								AddItemRecursive(this.treeMSItems.Nodes, strRest, item, ChannelName);
							}
						}


					}
				}
				
			}
			SelectFirstItemInTree();
		}





		/// <summary>
		/// Shows only the Layers items that have at least one category matching the chosen filter;
		/// on other channels nothing is added. The tree and details are cleared first in every
		/// case.
		/// </summary>
		private void RefreshItems(string ChannelName, string CategoryName)
		{
			//Select the appropriate data.
			Rss.RssChannel channel = GetChannel(ChannelName, true, Cursors.WaitCursor);

			this.treeMSItems.ClearSelectionAndNodes();

			this.DisableControls();

			if (channel == null)
				return;

			foreach (Rss.RssItem item in channel.Items)
			{
				bool doItem = false;

				switch (ChannelName)
				{
					case "Layers":
						Rss.RssCategoryCollection categoryCollection = item.Categories;
						if ((categoryCollection != null) && (categoryCollection.Count > 0))
						{
							foreach (Rss.RssCategory category in categoryCollection)
							{

								string name = category.Name;
								// Filter matching ignores case and surrounding spaces, consistent
								// with the trimmed, lower-cased entries in the filter list.
								if (name.Trim().ToLower() == CategoryName.ToLower())
									doItem = true;

							}
						}
						break;

					default:
						//Nothing
						break;

				}
				// An item is added once even if several of its categories match.
				if (doItem == true)
				{
					AddItem(item, ChannelName);
				}

			}
			SelectFirstItemInTree();
		}




		/// <summary>
		/// Only leaves (nodes with no children) show content: Announcements put the item's
		/// Description HTML into the browser, and Layers and Maps navigate to the item's link.
		/// Clearing m_bDirtyNavigation first lets the Navigating handler accept the load and start
		/// the Loading Metadata status. Folders or an empty selection blank the details.
		/// </summary>
		private void treeMSItems_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			TreeNode selTreeNode = this.treeMSItems.SelectedNode;

			if ((selTreeNode != null) && (selTreeNode.Nodes.Count == 0))
			{
				RssItem item = (RssItem)selTreeNode.Tag;


				string currentChannelName = this.myFeedContent.CurrentChannelName;

                switch (currentChannelName)
                {
                    case "Announcements":
                        m_bDirtyNavigation = false;
                        urlWebBrowser.DocumentText = item.Description;
                        break;
                    case "Layers":
                    case "Maps":
                        string URLString = item.Link.AbsoluteUri;

                        try
                        {
                            m_bDirtyNavigation = false;
                            urlWebBrowser.Navigate(URLString);
                        }
                        catch
                        {
                            MessageBox.Show("Warnings: EGIS Gateway was unable to navigate to the following URL: " + URLString);
                        }
                        break;
                    default:
                        //Nothing.
                        break;
                }
			}
			else
			{
				rtbDescription.Text = "";

				this.m_bDirtyNavigation = false;
				this.urlWebBrowser.Navigate("");
			}

			#region Helper Function - Enables/Disables the Load Map and Add to Map buttons.
			treeMSItems_AfterSelect_Helper_AddToMap();
			#endregion
		}


		/// <summary>
		/// On Maps, Load Map is enabled after any selection, and OpenMapFromSelected then ignores
		/// folders. On Layers, Add is enabled when at least one selected node is a leaf.
		/// </summary>
		private void treeMSItems_AfterSelect_Helper_AddToMap()
		{
			if (myFeedContent.CurrentChannelName == "Maps")
			{
				this.EnableLoadMap(true);
			}

			if (myFeedContent.CurrentChannelName == "Layers")
			{
				bool isLeaf = false;
				foreach (TreeNode myNode in this.treeMSItems.SelectedNodes)
				{
					if ((myNode != null) && (myNode.Nodes.Count == 0))
					{
						isLeaf = true;
					}
				}

				EnableAddLayerToMap(isLeaf);
			}
		}





		/// <summary>
		/// Blanks the detail area through a navigation the form starts itself, and disables both
		/// map action buttons until a new selection enables them.
		/// </summary>
		private void DisableControls()
		{

			rtbDescription.Text = "";

			this.m_bDirtyNavigation = false;
			this.urlWebBrowser.Navigate("");

			this.EnableAddLayerToMap(false);
			this.EnableLoadMap(false);

		}





		/// <summary>
		/// Process.Start with a URL opens it through the shell's default handler; if that throws,
		/// it retries through explorer, and only when both fail does it warn the user.
		/// </summary>
		private void ViewInBrowser(string LinkURL)
		{
			//http://support.microsoft.com/kb/305703/en-us
			//http://msdn2.microsoft.com/en-us/library/7f6d1fx5(VS.80).aspx
			try
			{
				try
				{
					Process.Start(LinkURL);
				}
				catch
				{
					Process.Start("explorer", LinkURL);
				}
			}
			catch
			{
				MessageBox.Show("Warning, could not open URL in external browser: " + LinkURL);
			}
		}


        
		private delegate void myDelInitChannel(string ChannelName);


        /// <summary>
        /// Ends a named action and shows the resulting status; the cursor goes back to the arrow
        /// only once no action is left running.
        /// </summary>
        private void ShowStatusEndAction(bool ChangeMouseCursor, string ActionName)
        {
            //If the 1st 'task' is completed, set  everything to 'ready'.
            string statusText = myStatus.EndAction(ActionName);
            ShowStatusGeneric(statusText);
            if (ChangeMouseCursor && (statusText == ComplexStatus.READY))
                this.Cursor = Cursors.Arrow;
        }


		/// <summary>
		/// The cursor changes before the status text so it is visible while the following work
		/// runs.
		/// </summary>
		private void ShowStatusStartAction(bool ChangeMouseCursor, string ActionName, Cursor MouseCursor)
		{
			if (ChangeMouseCursor)
				this.Cursor = MouseCursor;
			string statusText = myStatus.StartAction(ActionName);
			ShowStatusGeneric(statusText);
		}


		/// <summary>
		/// DoEvents pumps pending messages so the label repaints in the middle of long work, which
		/// also lets other queued UI events run at that point.
		/// </summary>
		private void ShowStatusGeneric(string sText)
		{
			tsslStatus.Text = sText;
			tsslStatus.Invalidate(); //exposes status
			Application.DoEvents(); //forces status to redraw	    
		}





		/// <summary>
		/// GxLayer loads the .lyr file from its path; if no valid layer results, nothing is added
		/// and no message appears, and a failure while adding shows a warning.
		/// </summary>
		private void AddLayerFromFile(IMap map, string layerPathFile)
		{
			IGxLayer gxLayer = new GxLayerClass();

			// QI to IGxFile & set path.
			IGxFile gxFile = gxLayer as IGxFile;
			gxFile.Path = layerPathFile;


			// make sure that GxLayer contains a valid Layer.
			if (gxLayer.Layer != null)
			{
				try
				{
					// AddLayers takes an enumeration, so the single layer is wrapped in one.
					MyEnumLayer myEnum = new MyEnumLayer();
					myEnum.Add(gxLayer.Layer);
					map.AddLayers(myEnum, true);
				}
				catch
				{
					MessageBox.Show("Warning, could not add layer to map: " + layerPathFile);
				}

			}

		}
		#endregion





		#region Events



		/// <summary>
		/// The chosen filter text goes straight to RefreshItems, which matches it
		/// case-insensitively.
		/// </summary>
		private void FilterByComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string currentChannelName = this.myFeedContent.CurrentChannelName;
			string categoryName = this.FilterByComboBox.SelectedItem.ToString();

			RefreshItems(currentChannelName, categoryName);

		}



		/// <summary>
		/// Rebuilds the full unfiltered keyword view for the current channel.
		/// </summary>
		private void ClearKeywordButton_Click(object sender, System.EventArgs e)
		{
			string channelName = this.myFeedContent.CurrentChannelName;

			InitTreeviewWithKeyword(channelName);
		}


		/// <summary>
		/// The Keyword tab restores the flat, filterable list; any other tab builds the folder tree
		/// for that hierarchy and hides the filter.
		/// </summary>
		private void hierarchyTabControl_Click(object sender, System.EventArgs e)
		{
			if (this.hierarchyTabControl.SelectedTab.Text == KEYWORD)
			{
				this.SetFilterByGroupVisible(true);
				string channelName = this.myFeedContent.CurrentChannelName;
				InitTreeviewWithKeyword(channelName);
			}
			else
			{
				this.SetFilterByGroupVisible(false);
				string channelName = this.myFeedContent.CurrentChannelName;
				string hierarchyName = this.hierarchyTabControl.SelectedTab.Text;
				InitTreeViewWithHierarchy(channelName, hierarchyName);
			}

		}




		/// <summary>
		/// The channel name is set before InitChannel because everything afterwards reads
		/// CurrentChannelName; the other two buttons are unchecked, since CheckOnClick only toggles
		/// the clicked one.
		/// </summary>
		private void tsbLayers_Click(object sender, System.EventArgs e)
		{
			myFeedContent.CurrentChannelName = "Layers";
			InitChannel(myFeedContent.CurrentChannelName);

			tsbMaps.Checked = false;
			tsbAnnouncements.Checked = false;
			this.rtbDescription.Hide();
			this.urlWebBrowser.Show();
			this.bShowWebBrowser = true;
		}

		private void tsbMaps_Click(object sender, System.EventArgs e)
		{
			myFeedContent.CurrentChannelName = "Maps";
			InitChannel(myFeedContent.CurrentChannelName);

			tsbLayers.Checked = false;
			tsbAnnouncements.Checked = false;
			this.rtbDescription.Hide();
			this.urlWebBrowser.Show();
			this.bShowWebBrowser = true;
		}

		private void tsbAnnouncements_Click(object sender, System.EventArgs e)
		{
			myFeedContent.CurrentChannelName = "Announcements";
			InitChannel(myFeedContent.CurrentChannelName);

			tsbLayers.Checked = false;
			tsbMaps.Checked = false;
			this.rtbDescription.Hide();
			this.urlWebBrowser.Show();
			this.bShowWebBrowser = true;
		}



		#endregion


		/// <summary>
		/// Collects SelectedNodes in multi-select mode, otherwise the single SelectedNode, which
		/// may be null and is skipped by the helper. The contents view is refreshed afterwards so
		/// the new layers show.
		/// </summary>
		private void AddLayersToMapFromSelected()
		{

			ArrayList treeNodesArray = new ArrayList();

            if (this.treeMSItems.MultiSelect == true)
            {
                foreach (TreeNode treeNode in this.treeMSItems.SelectedNodes)
                {
                    treeNodesArray.Add(treeNode);
                }
            }
            else
            {
                TreeNode treeNode = this.treeMSItems.SelectedNode;
                treeNodesArray.Add(treeNode);
            }

			if (treeNodesArray.Count > 0)
				AddLayersToMapHelper(treeNodesArray);

            IMxDocument doc = (IMxDocument)myApp.Document;
			doc.CurrentContentsView.Refresh(null);

		}


		/// <summary>
		/// For each selected leaf with an enclosure, downloads the file to a new temporary .lyr
		/// path and adds it to the focus map, all between a Loading Layer(s) status start and end.
		/// A failed download warns and stops the remaining nodes through break.
		/// </summary>
		private void AddLayersToMapHelper(ArrayList treeNodesArray)
		{

			ShowStatusStartAction(true, ACTION_LOADING_LAYERS, Cursors.WaitCursor);

			foreach (TreeNode treeNode in treeNodesArray)
			{
				if (treeNode == null)
					continue;

				// Folder nodes carry no RssItem, so they are skipped before Tag is cast.
				if (treeNode.Nodes.Count != 0)
					continue;

				RssItem item = (RssItem)treeNode.Tag;

				RssEnclosure enclosure = item.Enclosure;
				if (enclosure != null)
				{
					string strUrl = enclosure.Url.AbsoluteUri;
					System.Net.WebClient webClient = new WebClient();
					TempFileCollection tempFileCollection = new TempFileCollection();
					string strPrefix = "Temp";
					string strExten = "lyr";
					string MyTempLocation = tempFileCollection.CreateTempFile(strPrefix, strExten);

					try
					{
						webClient.DownloadFile(strUrl, MyTempLocation);
					}
					catch
					{
						MessageBox.Show("Warning:  Could not download layer file: " + strUrl);
						break;
					}

					if (myApp == null)
						MessageBox.Show("myApp is null");

					// FocusMap is read at each add so layers go to the map that is active now, not
					// the one captured in the constructor.
					IMap map = ((IMxDocument)myApp.Document).FocusMap;
					AddLayerFromFile(map, MyTempLocation);
				}


			}
			Application.DoEvents();
			ShowStatusEndAction(true, ACTION_LOADING_LAYERS);

		}

        private void EnableLoadMap(bool enabled)
        {
            this.cmdLoadMap.Enabled = enabled;
        }
        private void EnableAddLayerToMap(bool enabled)
        {
            this.cmdAddLayersToMap.Enabled = enabled;
        }




        /// <summary>
        /// Each call opens a new non-modal About window.
        /// </summary>
        private void ShowAboutDialog()
        {
            aboutForm about = new aboutForm();
            about.Show();
        }

        /// <summary>
        /// Puts the toolbar back on screen so the form can be reopened from it.
        /// </summary>
        private void StartupForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            ShowToolBar();
        }

        /// <summary>
        /// Starts with an empty tree; content arrives when InitChannel runs after the worker
        /// thread's fetch.
        /// </summary>
        private void StartupForm_Load(object sender, System.EventArgs e)
        {
            treeMSItems.ClearSelectionAndNodes();
        }







		/// <summary>
		/// Runs on the worker thread from InitializeEGISGateway or RefreshRSSFeeds. It first
		/// fetches the current channel with the AppStarting cursor, then has the UI thread run
		/// InitChannel, and finally fetches all three channels for the new-item report.
		/// </summary>
		public void RefreshCurrentFeedFirst()
		{


			GetChannel(myFeedContent.CurrentChannelName, true, Cursors.AppStarting);
            
			//Cross thread issues.

			myDelInitChannel method = new myDelInitChannel(InitChannel);
			// InitChannel touches controls, so it must run on the thread that owns them; Invoke
			// blocks until it finishes.
			this.msLeftMenu.Invoke(method, new object[] { myFeedContent.CurrentChannelName });

            //Fixes weird drawing issues from RSS.NET GetXMLResponse()
            System.Windows.Forms.Application.DoEvents();

			ShowNewItemsDialog();
		}






        /// <summary>
        /// Fetching each channel also enables its button when it has content; then RSSFeedContent
        /// reports channels that failed and how many new items each has.
        /// </summary>
        private void ShowNewItemsDialog()
        {

            GetChannel("Announcements", true, Cursors.AppStarting);
            GetChannel("Layers", true, Cursors.AppStarting);
            GetChannel("Maps", true, Cursors.AppStarting);

            myFeedContent.ShowChannelsWithErrors();
            myFeedContent.ShowNewItemCounts();
        }







        /// <summary>
        /// On Layers a double-click adds only the clicked node, even when several are selected; on
        /// Maps it opens the selected map.
        /// </summary>
        private void treeMSItems_DoubleClick(object sender, System.EventArgs e)
        {
            if (myFeedContent.CurrentChannelName == "Layers")
            {
                ArrayList treeNodesArray = new ArrayList();

                TreeNode treeNode = this.treeMSItems.SelectedNode;
                treeNodesArray.Add(treeNode);

                AddLayersToMapHelper(treeNodesArray);

            }

            if (myFeedContent.CurrentChannelName == "Maps")
            {
                OpenMapFromSelected();
            }

		}


		private void StartupForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Closing only hides the form, so this instance and its feeds stay available. The
			// toolbar is re-shown so the window can be reopened. Windows shutting down closes it.
			if (e.CloseReason == System.Windows.Forms.CloseReason.WindowsShutDown)
				return;
			e.Cancel = true;
			this.Hide();
			ShowToolBar();
		}

		private void tsmiAbout_Click(object sender, EventArgs e)
		{
			ShowAboutDialog();
		}




		/// <summary>
		/// Shows the browser again and ends the Loading Metadata action that Navigating started, so
		/// each start and end stay paired.
		/// </summary>
		private void urlWebBrowser_Navigated(object sender, System.Windows.Forms.WebBrowserNavigatedEventArgs e)
		{
			if (this.bShowWebBrowser)
				this.urlWebBrowser.Visible = true;

			ShowStatusEndAction(true, ACTION_LOADING_DETAILS);
		}





		/// <summary>
		/// A true flag means the navigation was not started by this form, such as a link clicked
		/// inside the page: it is cancelled, and http, https or mailto links go to the external
		/// browser while other schemes are simply dropped. A false flag means the form started it:
		/// the browser is hidden while loading, the status starts, and the flag is reset so the
		/// next navigation counts as a click again.
		/// </summary>
		private void urlWebBrowser_Navigating(object sender, System.Windows.Forms.WebBrowserNavigatingEventArgs e)
		{
			if (m_bDirtyNavigation == true)
			{
				e.Cancel = true;
				if (IsExternalBrowserLink(e.Url))
				{
					string url = e.Url.ToString();
					ViewInBrowser(url);
				}

			}
			else
			{
				if (bShowWebBrowser == true)
					this.urlWebBrowser.Visible = false;

				ShowStatusStartAction(true, ACTION_LOADING_DETAILS, System.Windows.Forms.Cursors.AppStarting);
				m_bDirtyNavigation = true;
			}
		}




		/// <summary>
		/// Null or relative URIs are never sent to the external browser; only the http, https and
		/// mailto schemes are.
		/// </summary>
		private static bool IsExternalBrowserLink(Uri url)
		{
			if (url == null || !url.IsAbsoluteUri)
				return false;

			string scheme = url.Scheme;
			return scheme == Uri.UriSchemeHttp
				|| scheme == Uri.UriSchemeHttps
				|| scheme == Uri.UriSchemeMailto;
		}



		/// <summary>
		/// Hides this form and brings up the ArcMap startup dialog in its place.
		/// </summary>
		private void tsbStartArcMap_Click(object sender, EventArgs e)
		{
			this.Hide();
			StartupDialog.ShowStartupClone();
		}



		/// <summary>
		/// Selecting the first top-level node raises AfterSelect, which fills the detail pane and
		/// sets the button states.
		/// </summary>
		private void SelectFirstItemInTree()
		{
			if (treeMSItems.Nodes.Count > 0)
			{
	

				IEnumerator iEnum = treeMSItems.Nodes.GetEnumerator();
				iEnum.MoveNext();
				TreeNode topLevel = (TreeNode)iEnum.Current;

				treeMSItems.SelectedNode = topLevel;

			}

		}


		/// <summary>
		/// Clears the tree and the cached feeds, then disables all channel buttons; each is enabled
		/// again by GetChannel when its channel loads. The current channel name is kept, so the
		/// reload shows the same channel.
		/// </summary>
		private void RefreshRSSFeeds()
		{
			this.treeMSItems.ClearSelectionAndNodes();

			myFeedContent.ClearFeeds();

			tsbAnnouncements.Enabled = false;
			tsbLayers.Enabled = false;
			tsbMaps.Enabled = false;

			ThreadStart job = new ThreadStart(RefreshCurrentFeedFirst);
			Thread thread = new Thread(job);
			thread.Start();
		}




		#region Misc Menu Events

		private void tsmiRefreshContent_Click(object sender, System.EventArgs e)
		{
			RefreshRSSFeeds();

		}

		private void tsmiUserGuide_Click(object sender, System.EventArgs e)
		{
			// The path is handed to the shell like a URL, which opens the local HTML guide.
			string path = GetUserGuideURL();
			ViewInBrowser(path);
		}


		#endregion



		#region Load/Save Data

		/// <summary>
		/// App folder plus relative path with no separator added, so the folder value must end in a
		/// backslash.
		/// </summary>
		private string GetUserGuideURL()
		{
			return GetAppPath() + GetUserGuideRelativePath();
		}
		private string GetUserGuideRelativePath()
		{
			string path = "";
			// OpenSubKey returns null for a missing key; the GetValue call that follows then
			// throws, and the catch falls back to an empty path and so to the default.
			Microsoft.Win32.RegistryKey subKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(PATH_REG_KEY, false);
			try
			{
				path = (string)subKey.GetValue(USER_GUIDE_REG_KEY_VALUE_NAME);
				subKey.Close();
			}
			catch
			{
				path = "";
			}
			if ((path == null) || (path == ""))
			{
				path = DEFAULT_USER_GUIDE_RELATIVE_PATH;
			}
			return path;
		}

		private string GetAppPath()
		{
			string path = "";

			// Same fallback as the user guide path: a missing key or value, or an empty value,
			// yields DEFAULT_APP_PATH.
			Microsoft.Win32.RegistryKey subKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(PATH_REG_KEY, false);
			try
			{
				path = (string)subKey.GetValue(PATH_REG_KEY_VALUE_NAME);
				subKey.Close();
			}
			catch
			{
				path = "";
			}
			if ((path == null) || (path == ""))
			{
				path = DEFAULT_APP_PATH;
			}
			return path;
		}

		private void cmdAddLayersToMap_Click(object sender, System.EventArgs e)
		{
			AddLayersToMapFromSelected();
		}

		private void cmdLoadMap_Click(object sender, System.EventArgs e)
		{
			OpenMapFromSelected();
		}


		//Custom method to load map from file.
		private void OpenMapFromSelected()
		{
			// Downloads the selected leaf's enclosure into a temporary .mxd path whose prefix is
			// the item title, and opens it only if the download succeeded. An item without an
			// enclosure shows a message, and selecting a folder does nothing.
			TreeNode selTreeNode = this.treeMSItems.SelectedNode;

			if (selTreeNode != null)
			{
				if (selTreeNode.Nodes.Count == 0)
				{
					RssItem item = (RssItem)selTreeNode.Tag;

					RssEnclosure enclosure = item.Enclosure;
					if (enclosure != null)
					{
						string strUrl = enclosure.Url.AbsoluteUri;
						System.Net.WebClient webClient = new WebClient();

						string strPrefix = item.Title.Trim();
						string strExten = "mxd";
						// The file is registered in m_TempMaps, which lives as long as the form,
						// because ArcMap goes on using the opened document.
						string MyTempLocation = m_TempMaps.CreateTempFile(strPrefix, strExten);

						bool downloaded = true;
						try
						{
							webClient.DownloadFile(strUrl, MyTempLocation);
						}
						catch
						{
							MessageBox.Show("Warning:  Could not download map: " + strUrl);
							downloaded = false;
						}

						if (downloaded)
						{
							if (myApp == null)
								MessageBox.Show("myApp is null");

							OpenMapFromFile(MyTempLocation);
						}

					}
					else
					{
						MessageBox.Show("Missing Map Document");
					}

				}
			}
			Application.DoEvents();
			// Runs on every path out of this method, including when nothing was opened.
			ShowStatusEndAction(true, ACTION_LOADING_MAP);
		}










		/// <summary>
		/// Wraps opening the map document in ArcMap in its own status start and end; a path that
		/// does not exist is skipped without a message.
		/// </summary>
		private void OpenMapFromFile(string strMapName)
		{
			ShowStatusStartAction(true, ACTION_LOADING_MAP, Cursors.WaitCursor);

			if (System.IO.File.Exists(strMapName))
			{
				myApp.OpenDocument(strMapName);
				Application.DoEvents();
			}
			ShowStatusEndAction(true, ACTION_LOADING_MAP);
		}



		#endregion







		#region RSS.NET UI

		/// <summary>
		/// The first server name reuses the designer's disabled "None" item and later names get new
		/// items under Servers. Each item is checked when it matches the current server and is
		/// wired to ServerMenu_Click. A null list leaves the placeholder as it is.
		/// </summary>
		private void InitializeServersMenu()
		{
			string[] districtNameList = myFeedContent.DistrictServerNames();

			int i = 0;

			if (districtNameList == null)
				return;

			foreach (string districtServer in districtNameList)
			{
				i++;
				ToolStripMenuItem newToolStripMenuItem;

				if (i == 1)
					newToolStripMenuItem = this.tsmiServer1;
				else
				{
					newToolStripMenuItem = new ToolStripMenuItem();
					this.tsmiServers.DropDownItems.Add(newToolStripMenuItem);
				}

				newToolStripMenuItem.Text = districtServer;
				newToolStripMenuItem.Enabled = true;
				newToolStripMenuItem.Checked = (districtServer == myFeedContent.CurrentDistrictServer);
				newToolStripMenuItem.Click += new EventHandler(ServerMenu_Click);
			}

		}

		/// <summary>
		/// Unchecks every server item, checks the clicked one, switches the feed source to its text
		/// and reloads all channels; the title shows the new server the next time InitChannel runs.
		/// </summary>
		private void ServerMenu_Click(object sender, System.EventArgs e)
		{
			ToolStripMenuItem MenuItem;

			// Every entry in the Servers drop-down is cast to ToolStripMenuItem, so only menu
			// items may be added there.
			foreach (object myItem in this.tsmiServers.DropDownItems)
			{
				MenuItem = (ToolStripMenuItem)myItem;
				MenuItem.Checked = false;
			}

			MenuItem = (ToolStripMenuItem)sender;
			MenuItem.Checked = true;

			myFeedContent.CurrentDistrictServer = MenuItem.Text;

			RefreshRSSFeeds();
		}



		#endregion



        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer's component container, which owns the image list.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartupForm));
            this.IconImagesList = new System.Windows.Forms.ImageList(this.components);
            this.ClearKeywordButton = new System.Windows.Forms.Button();
            this.FilterByComboBox = new System.Windows.Forms.ComboBox();
            this.hierarchyTabControl = new System.Windows.Forms.TabControl();
            this.keywordsTabPage = new System.Windows.Forms.TabPage();
            this.FilterByKeywordLabel = new System.Windows.Forms.Label();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.panTopPannel = new System.Windows.Forms.Panel();
            this.lblUseCtrlOrShift = new System.Windows.Forms.Label();
            this.panFilterByKeyword = new System.Windows.Forms.Panel();
            this.tsTop = new System.Windows.Forms.ToolStrip();
            this.tsbStartArcMap = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsddbOptions = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiServers = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiServer1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRefreshContent = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsddbHelp = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmiAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiUserGuide = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tsslStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.urlWebBrowser = new System.Windows.Forms.WebBrowser();
            this.splitContainTreeAndBrowser = new System.Windows.Forms.SplitContainer();
            this.tlpTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.panLoadMap = new System.Windows.Forms.Panel();
            this.cmdLoadMap = new System.Windows.Forms.Button();
            this.panCenterPannel = new System.Windows.Forms.Panel();
            this.treeMSItems = new TreeViewMS.TreeViewMS();
            this.msLeftMenu = new System.Windows.Forms.MenuStrip();
            this.tsbAnnouncements = new System.Windows.Forms.ToolStripButton();
            this.tsbLayers = new System.Windows.Forms.ToolStripButton();
            this.tsbMaps = new System.Windows.Forms.ToolStripButton();
            this.panBottomPannel = new System.Windows.Forms.Panel();
            this.cmdAddLayersToMap = new System.Windows.Forms.Button();
            this.rtbDescription = new System.Windows.Forms.RichTextBox();
            this.hierarchyTabControl.SuspendLayout();
            this.panTopPannel.SuspendLayout();
            this.panFilterByKeyword.SuspendLayout();
            this.tsTop.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.splitContainTreeAndBrowser.Panel1.SuspendLayout();
            this.splitContainTreeAndBrowser.Panel2.SuspendLayout();
            this.splitContainTreeAndBrowser.SuspendLayout();
            this.tlpTableLayoutPanel.SuspendLayout();
            this.panLoadMap.SuspendLayout();
            this.panCenterPannel.SuspendLayout();
            this.msLeftMenu.SuspendLayout();
            this.panBottomPannel.SuspendLayout();
            this.SuspendLayout();
            // 
            // IconImagesList
            // 
            this.IconImagesList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("IconImagesList.ImageStream")));
            this.IconImagesList.TransparentColor = System.Drawing.Color.Transparent;
            this.IconImagesList.Images.SetKeyName(0, "Reddot20.gif");
            this.IconImagesList.Images.SetKeyName(1, "Reddot20_grey.png");
            this.IconImagesList.Images.SetKeyName(2, "modified_layer.bmp");
            this.IconImagesList.Images.SetKeyName(3, "modified_layer3.bmp");
            this.IconImagesList.Images.SetKeyName(4, "exclamation_mark_16x16_transparent_2.png");
            this.IconImagesList.Images.SetKeyName(5, "exclamation_mark_16x16_2_grey.png");
            this.IconImagesList.Images.SetKeyName(6, "map_rolled_up_transparent.png");
            this.IconImagesList.Images.SetKeyName(7, "map_rolled_up_transparent_grey.png");
            // 
            // ClearKeywordButton
            // 
            this.ClearKeywordButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ClearKeywordButton.Location = new System.Drawing.Point(325, 0);
            this.ClearKeywordButton.Name = "ClearKeywordButton";
            this.ClearKeywordButton.Size = new System.Drawing.Size(39, 24);
            this.ClearKeywordButton.TabIndex = 1;
            this.ClearKeywordButton.Text = "Clear";
            this.ClearKeywordButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ClearKeywordButton.UseVisualStyleBackColor = true;
            this.ClearKeywordButton.Click += new System.EventHandler(this.ClearKeywordButton_Click);
            // 
            // FilterByComboBox
            // 
            this.FilterByComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.FilterByComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.FilterByComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.FilterByComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FilterByComboBox.FormattingEnabled = true;
            this.FilterByComboBox.Location = new System.Drawing.Point(95, 0);
            this.FilterByComboBox.Name = "FilterByComboBox";
            this.FilterByComboBox.Size = new System.Drawing.Size(231, 24);
            this.FilterByComboBox.Sorted = true;
            this.FilterByComboBox.TabIndex = 0;
            this.FilterByComboBox.SelectedIndexChanged += new System.EventHandler(this.FilterByComboBox_SelectedIndexChanged);
            // 
            // hierarchyTabControl
            // 
            this.hierarchyTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.hierarchyTabControl.Controls.Add(this.keywordsTabPage);
            this.hierarchyTabControl.Location = new System.Drawing.Point(0, 3);
            this.hierarchyTabControl.Margin = new System.Windows.Forms.Padding(0);
            this.hierarchyTabControl.MaximumSize = new System.Drawing.Size(600, 20);
            this.hierarchyTabControl.MinimumSize = new System.Drawing.Size(200, 20);
            this.hierarchyTabControl.Name = "hierarchyTabControl";
            this.hierarchyTabControl.SelectedIndex = 0;
            this.hierarchyTabControl.Size = new System.Drawing.Size(600, 20);
            this.hierarchyTabControl.TabIndex = 15;
            this.hierarchyTabControl.Click += new System.EventHandler(this.hierarchyTabControl_Click);
            // 
            // keywordsTabPage
            // 
            this.keywordsTabPage.Location = new System.Drawing.Point(4, 22);
            this.keywordsTabPage.Name = "keywordsTabPage";
            this.keywordsTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.keywordsTabPage.Size = new System.Drawing.Size(592, 0);
            this.keywordsTabPage.TabIndex = 0;
            this.keywordsTabPage.Text = "Keyword";
            this.keywordsTabPage.UseVisualStyleBackColor = true;
            // 
            // FilterByKeywordLabel
            // 
            this.FilterByKeywordLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.FilterByKeywordLabel.AutoSize = true;
            this.FilterByKeywordLabel.ForeColor = System.Drawing.SystemColors.Desktop;
            this.FilterByKeywordLabel.Location = new System.Drawing.Point(1, 5);
            this.FilterByKeywordLabel.Name = "FilterByKeywordLabel";
            this.FilterByKeywordLabel.Size = new System.Drawing.Size(88, 13);
            this.FilterByKeywordLabel.TabIndex = 19;
            this.FilterByKeywordLabel.Text = "Filter By Keyword";
            // 
            // menuStrip
            // 
            this.menuStrip.BackColor = System.Drawing.SystemColors.Control;
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(984, 24);
            this.menuStrip.TabIndex = 20;
            this.menuStrip.Visible = false;
            // 
            // panTopPannel
            // 
            this.panTopPannel.Controls.Add(this.hierarchyTabControl);
            this.panTopPannel.Location = new System.Drawing.Point(3, 3);
            this.panTopPannel.Name = "panTopPannel";
            this.panTopPannel.Size = new System.Drawing.Size(970, 21);
            this.panTopPannel.TabIndex = 23;
            this.panTopPannel.Visible = false;
            // 
            // lblUseCtrlOrShift
            // 
            this.lblUseCtrlOrShift.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblUseCtrlOrShift.AutoSize = true;
            this.lblUseCtrlOrShift.Location = new System.Drawing.Point(136, 6);
            this.lblUseCtrlOrShift.Name = "lblUseCtrlOrShift";
            this.lblUseCtrlOrShift.Size = new System.Drawing.Size(171, 13);
            this.lblUseCtrlOrShift.TabIndex = 21;
            this.lblUseCtrlOrShift.Text = "Use Ctrl/Shift to add multiple layers";
            // 
            // panFilterByKeyword
            // 
            this.panFilterByKeyword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.panFilterByKeyword.Controls.Add(this.FilterByComboBox);
            this.panFilterByKeyword.Controls.Add(this.FilterByKeywordLabel);
            this.panFilterByKeyword.Controls.Add(this.ClearKeywordButton);
            this.panFilterByKeyword.Location = new System.Drawing.Point(606, 0);
            this.panFilterByKeyword.Margin = new System.Windows.Forms.Padding(0);
            this.panFilterByKeyword.Name = "panFilterByKeyword";
            this.panFilterByKeyword.Size = new System.Drawing.Size(364, 24);
            this.panFilterByKeyword.TabIndex = 20;
            this.panFilterByKeyword.Visible = false;
            // 
            // tsTop
            // 
            this.tsTop.BackColor = System.Drawing.SystemColors.Control;
            this.tsTop.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbStartArcMap,
            this.toolStripSeparator2,
            this.tsddbOptions,
            this.toolStripSeparator1,
            this.tsddbHelp});
            this.tsTop.Location = new System.Drawing.Point(0, 0);
            this.tsTop.Name = "tsTop";
            this.tsTop.Padding = new System.Windows.Forms.Padding(0);
            this.tsTop.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.tsTop.Size = new System.Drawing.Size(984, 25);
            this.tsTop.TabIndex = 22;
            // 
            // tsbStartArcMap
            // 
            this.tsbStartArcMap.Image = ((System.Drawing.Image)(resources.GetObject("tsbStartArcMap.Image")));
            this.tsbStartArcMap.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbStartArcMap.Name = "tsbStartArcMap";
            this.tsbStartArcMap.Size = new System.Drawing.Size(95, 22);
            this.tsbStartArcMap.Text = "ArcMap Dialog";
            this.tsbStartArcMap.Click += new System.EventHandler(this.tsbStartArcMap_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tsddbOptions
            // 
            this.tsddbOptions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator3,
            this.tsmiServers,
            this.tsmiRefreshContent});
            this.tsddbOptions.Image = ((System.Drawing.Image)(resources.GetObject("tsddbOptions.Image")));
            this.tsddbOptions.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsddbOptions.Name = "tsddbOptions";
            this.tsddbOptions.Size = new System.Drawing.Size(73, 22);
            this.tsddbOptions.Text = "Options";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(162, 6);
            // 
            // tsmiServers
            // 
            this.tsmiServers.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiServer1});
            this.tsmiServers.Name = "tsmiServers";
            this.tsmiServers.Size = new System.Drawing.Size(165, 22);
            this.tsmiServers.Text = "Servers";
            // 
            // tsmiServer1
            // 
            this.tsmiServer1.CheckOnClick = true;
            this.tsmiServer1.Enabled = false;
            this.tsmiServer1.Name = "tsmiServer1";
            this.tsmiServer1.Size = new System.Drawing.Size(152, 22);
            this.tsmiServer1.Text = "None";
            // 
            // tsmiRefreshContent
            // 
            this.tsmiRefreshContent.Name = "tsmiRefreshContent";
            this.tsmiRefreshContent.Size = new System.Drawing.Size(165, 22);
            this.tsmiRefreshContent.Text = "Refresh Content";
            this.tsmiRefreshContent.Click += new System.EventHandler(this.tsmiRefreshContent_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsddbHelp
            // 
            this.tsddbHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiAbout,
            this.tsmiUserGuide});
            this.tsddbHelp.Image = ((System.Drawing.Image)(resources.GetObject("tsddbHelp.Image")));
            this.tsddbHelp.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.tsddbHelp.Name = "tsddbHelp";
            this.tsddbHelp.Size = new System.Drawing.Size(57, 22);
            this.tsddbHelp.Text = "Help";
            // 
            // tsmiAbout
            // 
            this.tsmiAbout.Name = "tsmiAbout";
            this.tsmiAbout.Size = new System.Drawing.Size(137, 22);
            this.tsmiAbout.Text = "About";
            this.tsmiAbout.Click += new System.EventHandler(this.tsmiAbout_Click);
            // 
            // tsmiUserGuide
            // 
            this.tsmiUserGuide.Name = "tsmiUserGuide";
            this.tsmiUserGuide.Size = new System.Drawing.Size(137, 22);
            this.tsmiUserGuide.Text = "User Guide";
            this.tsmiUserGuide.Click += new System.EventHandler(this.tsmiUserGuide_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslStatus});
            this.statusStrip1.Location = new System.Drawing.Point(0, 707);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(984, 22);
            this.statusStrip1.TabIndex = 23;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tsslStatus
            // 
            this.tsslStatus.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.tsslStatus.Name = "tsslStatus";
            this.tsslStatus.Size = new System.Drawing.Size(66, 17);
            this.tsslStatus.Text = "Initializing...";
            // 
            // urlWebBrowser
            // 
            this.urlWebBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.urlWebBrowser.Location = new System.Drawing.Point(1, 1);
            this.urlWebBrowser.Name = "urlWebBrowser";
            this.urlWebBrowser.Size = new System.Drawing.Size(972, 369);
            this.urlWebBrowser.TabIndex = 16;
            this.urlWebBrowser.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.urlWebBrowser_Navigating);
            this.urlWebBrowser.Navigated += new System.Windows.Forms.WebBrowserNavigatedEventHandler(this.urlWebBrowser_Navigated);
            // 
            // splitContainTreeAndBrowser
            // 
            this.splitContainTreeAndBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainTreeAndBrowser.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainTreeAndBrowser.Location = new System.Drawing.Point(3, 28);
            this.splitContainTreeAndBrowser.Name = "splitContainTreeAndBrowser";
            this.splitContainTreeAndBrowser.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainTreeAndBrowser.Panel1
            // 
            this.splitContainTreeAndBrowser.Panel1.Controls.Add(this.tlpTableLayoutPanel);
            // 
            // splitContainTreeAndBrowser.Panel2
            // 
            this.splitContainTreeAndBrowser.Panel2.Controls.Add(this.rtbDescription);
            this.splitContainTreeAndBrowser.Panel2.Controls.Add(this.urlWebBrowser);
            this.splitContainTreeAndBrowser.Size = new System.Drawing.Size(978, 676);
            this.splitContainTreeAndBrowser.SplitterDistance = 299;
            this.splitContainTreeAndBrowser.TabIndex = 25;
            // 
            // tlpTableLayoutPanel
            // 
            this.tlpTableLayoutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpTableLayoutPanel.ColumnCount = 1;
            this.tlpTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTableLayoutPanel.Controls.Add(this.panLoadMap, 0, 3);
            this.tlpTableLayoutPanel.Controls.Add(this.panTopPannel, 0, 0);
            this.tlpTableLayoutPanel.Controls.Add(this.panCenterPannel, 0, 1);
            this.tlpTableLayoutPanel.Controls.Add(this.panBottomPannel, 0, 2);
            this.tlpTableLayoutPanel.Location = new System.Drawing.Point(0, -2);
            this.tlpTableLayoutPanel.Name = "tlpTableLayoutPanel";
            this.tlpTableLayoutPanel.RowCount = 4;
            this.tlpTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTableLayoutPanel.Size = new System.Drawing.Size(976, 297);
            this.tlpTableLayoutPanel.TabIndex = 27;
            // 
            // panLoadMap
            // 
            this.panLoadMap.Controls.Add(this.cmdLoadMap);
            this.panLoadMap.Location = new System.Drawing.Point(3, 270);
            this.panLoadMap.Name = "panLoadMap";
            this.panLoadMap.Size = new System.Drawing.Size(970, 24);
            this.panLoadMap.TabIndex = 26;
            this.panLoadMap.Visible = false;
            // 
            // cmdLoadMap
            // 
            this.cmdLoadMap.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdLoadMap.AutoSize = true;
            this.cmdLoadMap.Enabled = false;
            this.cmdLoadMap.Image = ((System.Drawing.Image)(resources.GetObject("cmdLoadMap.Image")));
            this.cmdLoadMap.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdLoadMap.Location = new System.Drawing.Point(0, 0);
            this.cmdLoadMap.Name = "cmdLoadMap";
            this.cmdLoadMap.Size = new System.Drawing.Size(130, 24);
            this.cmdLoadMap.TabIndex = 25;
            this.cmdLoadMap.Text = "Load Map";
            this.cmdLoadMap.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdLoadMap.UseVisualStyleBackColor = true;
            this.cmdLoadMap.Click += new System.EventHandler(this.cmdLoadMap_Click);
            // 
            // panCenterPannel
            // 
            this.panCenterPannel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panCenterPannel.Controls.Add(this.treeMSItems);
            this.panCenterPannel.Controls.Add(this.msLeftMenu);
            this.panCenterPannel.Location = new System.Drawing.Point(3, 30);
            this.panCenterPannel.Name = "panCenterPannel";
            this.panCenterPannel.Size = new System.Drawing.Size(970, 204);
            this.panCenterPannel.TabIndex = 24;
            // 
            // treeMSItems
            // 
            this.treeMSItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeMSItems.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.treeMSItems.HideSelection = false;
            this.treeMSItems.ImageIndex = 0;
            this.treeMSItems.ImageList = this.IconImagesList;
            this.treeMSItems.Location = new System.Drawing.Point(113, 0);
            this.treeMSItems.MultiSelect = true;
            this.treeMSItems.Name = "treeMSItems";
            this.treeMSItems.SelectedImageIndex = 1;
            this.treeMSItems.SelectedNodes = ((System.Collections.ArrayList)(resources.GetObject("treeMSItems.SelectedNodes")));
            this.treeMSItems.Size = new System.Drawing.Size(857, 204);
            this.treeMSItems.TabIndex = 24;
            this.treeMSItems.DoubleClick += new System.EventHandler(this.treeMSItems_DoubleClick);
            this.treeMSItems.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeMSItems_AfterSelect);
            // 
            // msLeftMenu
            // 
            this.msLeftMenu.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.msLeftMenu.AutoSize = false;
            this.msLeftMenu.Dock = System.Windows.Forms.DockStyle.None;
            this.msLeftMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAnnouncements,
            this.tsbLayers,
            this.tsbMaps});
            this.msLeftMenu.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Table;
            this.msLeftMenu.Location = new System.Drawing.Point(0, 1);
            this.msLeftMenu.Name = "msLeftMenu";
            this.msLeftMenu.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.msLeftMenu.Size = new System.Drawing.Size(110, 203);
            this.msLeftMenu.TabIndex = 26;
            this.msLeftMenu.Text = "menuStrip1";
            // 
            // tsbAnnouncements
            // 
            this.tsbAnnouncements.Checked = true;
            this.tsbAnnouncements.CheckOnClick = true;
            this.tsbAnnouncements.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsbAnnouncements.Enabled = false;
            this.tsbAnnouncements.Image = ((System.Drawing.Image)(resources.GetObject("tsbAnnouncements.Image")));
            this.tsbAnnouncements.ImageTransparentColor = System.Drawing.Color.White;
            this.tsbAnnouncements.Name = "tsbAnnouncements";
            this.tsbAnnouncements.Size = new System.Drawing.Size(104, 20);
            this.tsbAnnouncements.Text = "Announcements";
            this.tsbAnnouncements.ToolTipText = "Click to Review EGIS Gateway Announcements about New or Updated Data.";
            this.tsbAnnouncements.Click += new System.EventHandler(this.tsbAnnouncements_Click);
            // 
            // tsbLayers
            // 
            this.tsbLayers.CheckOnClick = true;
            this.tsbLayers.Enabled = false;
            this.tsbLayers.Image = ((System.Drawing.Image)(resources.GetObject("tsbLayers.Image")));
            this.tsbLayers.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbLayers.Name = "tsbLayers";
            this.tsbLayers.Size = new System.Drawing.Size(59, 20);
            this.tsbLayers.Text = "Layers";
            this.tsbLayers.ToolTipText = "Click to add new EGIS managed data layers to your project.";
            this.tsbLayers.Click += new System.EventHandler(this.tsbLayers_Click);
            // 
            // tsbMaps
            // 
            this.tsbMaps.CheckOnClick = true;
            this.tsbMaps.Enabled = false;
            this.tsbMaps.Image = ((System.Drawing.Image)(resources.GetObject("tsbMaps.Image")));
            this.tsbMaps.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbMaps.Name = "tsbMaps";
            this.tsbMaps.Size = new System.Drawing.Size(52, 20);
            this.tsbMaps.Text = "Maps";
            this.tsbMaps.ToolTipText = "Click to access EGIS managed Cartographic Map Products.";
            this.tsbMaps.Click += new System.EventHandler(this.tsbMaps_Click);
            // 
            // panBottomPannel
            // 
            this.panBottomPannel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panBottomPannel.Controls.Add(this.panFilterByKeyword);
            this.panBottomPannel.Controls.Add(this.cmdAddLayersToMap);
            this.panBottomPannel.Controls.Add(this.lblUseCtrlOrShift);
            this.panBottomPannel.Location = new System.Drawing.Point(3, 240);
            this.panBottomPannel.Name = "panBottomPannel";
            this.panBottomPannel.Size = new System.Drawing.Size(970, 24);
            this.panBottomPannel.TabIndex = 25;
            this.panBottomPannel.Visible = false;
            // 
            // cmdAddLayersToMap
            // 
            this.cmdAddLayersToMap.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdAddLayersToMap.AutoSize = true;
            this.cmdAddLayersToMap.Enabled = false;
            this.cmdAddLayersToMap.Image = ((System.Drawing.Image)(resources.GetObject("cmdAddLayersToMap.Image")));
            this.cmdAddLayersToMap.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdAddLayersToMap.Location = new System.Drawing.Point(0, 0);
            this.cmdAddLayersToMap.Name = "cmdAddLayersToMap";
            this.cmdAddLayersToMap.Size = new System.Drawing.Size(130, 24);
            this.cmdAddLayersToMap.TabIndex = 25;
            this.cmdAddLayersToMap.Text = "Add layer(s) to map";
            this.cmdAddLayersToMap.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdAddLayersToMap.UseVisualStyleBackColor = true;
            this.cmdAddLayersToMap.Click += new System.EventHandler(this.cmdAddLayersToMap_Click);
            // 
            // rtbDescription
            // 
            this.rtbDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtbDescription.BackColor = System.Drawing.SystemColors.Window;
            this.rtbDescription.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbDescription.Cursor = System.Windows.Forms.Cursors.Default;
            this.rtbDescription.Location = new System.Drawing.Point(1, 1);
            this.rtbDescription.Name = "rtbDescription";
            this.rtbDescription.ReadOnly = true;
            this.rtbDescription.Size = new System.Drawing.Size(974, 369);
            this.rtbDescription.TabIndex = 20;
            this.rtbDescription.Text = "";
            this.rtbDescription.Visible = false;
            // 
            // StartupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(984, 729);
            this.Controls.Add(this.splitContainTreeAndBrowser);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.tsTop);
            this.Controls.Add(this.menuStrip);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip;
            this.MinimumSize = new System.Drawing.Size(300, 300);
            this.Name = "StartupForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "EGIS Gateway";
            this.Load += new System.EventHandler(this.StartupForm_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.StartupForm_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.StartupForm_FormClosing);
            this.hierarchyTabControl.ResumeLayout(false);
            this.panTopPannel.ResumeLayout(false);
            this.panFilterByKeyword.ResumeLayout(false);
            this.panFilterByKeyword.PerformLayout();
            this.tsTop.ResumeLayout(false);
            this.tsTop.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.splitContainTreeAndBrowser.Panel1.ResumeLayout(false);
            this.splitContainTreeAndBrowser.Panel2.ResumeLayout(false);
            this.splitContainTreeAndBrowser.ResumeLayout(false);
            this.tlpTableLayoutPanel.ResumeLayout(false);
            this.panLoadMap.ResumeLayout(false);
            this.panLoadMap.PerformLayout();
            this.panCenterPannel.ResumeLayout(false);
            this.msLeftMenu.ResumeLayout(false);
            this.msLeftMenu.PerformLayout();
            this.panBottomPannel.ResumeLayout(false);
            this.panBottomPannel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.ImageList IconImagesList;
        private System.Windows.Forms.ComboBox FilterByComboBox;
        private System.Windows.Forms.Button ClearKeywordButton;
        private System.Windows.Forms.TabControl hierarchyTabControl;
        /// <summary>
        /// The only tab that InitHierarchyTabs keeps; its text must match KEYWORD.
        /// </summary>
        private System.Windows.Forms.TabPage keywordsTabPage;
        private System.Windows.Forms.Label FilterByKeywordLabel;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.Panel panFilterByKeyword;
        private System.Windows.Forms.Panel panTopPannel;
        private System.Windows.Forms.ToolStrip tsTop;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tsslStatus;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripDropDownButton tsddbHelp;
        private System.Windows.Forms.ToolStripMenuItem tsmiAbout;
        /// <summary>
        /// Multi-select tree control that supplies MultiSelect, SelectedNodes and
        /// ClearSelectionAndNodes, which the form relies on throughout.
        /// </summary>
        private TreeViewMS.TreeViewMS treeMSItems;
        private System.Windows.Forms.Label lblUseCtrlOrShift;
        private System.Windows.Forms.ToolStripButton tsbStartArcMap;
        private System.Windows.Forms.ToolStripMenuItem tsmiUserGuide;
        private System.Windows.Forms.WebBrowser urlWebBrowser;
        private System.Windows.Forms.SplitContainer splitContainTreeAndBrowser;
        private System.Windows.Forms.RichTextBox rtbDescription;
        private System.Windows.Forms.Button cmdAddLayersToMap;
        /// <summary>
        /// Besides holding the channel buttons, it is the control whose Invoke marshals work from
        /// the worker thread onto the UI thread.
        /// </summary>
        private System.Windows.Forms.MenuStrip msLeftMenu;
        private System.Windows.Forms.ToolStripButton tsbAnnouncements;
        private System.Windows.Forms.ToolStripButton tsbLayers;
        private System.Windows.Forms.ToolStripButton tsbMaps;
        private System.Windows.Forms.TableLayoutPanel tlpTableLayoutPanel;
        private System.Windows.Forms.Panel panCenterPannel;
        private System.Windows.Forms.Panel panBottomPannel;
        private System.Windows.Forms.Panel panLoadMap;
        private System.Windows.Forms.Button cmdLoadMap;
        private System.Windows.Forms.ToolStripDropDownButton tsddbOptions;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem tsmiRefreshContent;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem tsmiServers;
        private System.Windows.Forms.ToolStripMenuItem tsmiServer1;
	}
}
