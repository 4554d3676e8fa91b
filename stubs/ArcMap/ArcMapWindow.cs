// Stand-in for ArcMap's application window: it creates an add-in's toolbar and commands by their
// ProgIds, hooks the commands to itself, lists the focus map's layers and opens documents.
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;

namespace ArcMap
{
  public class ArcMapWindow : System.Windows.Forms.Form, IApplication, IMxApplication, ICommandBars
  {
    private System.Windows.Forms.ListBox lstLayers;
    private System.ComponentModel.IContainer components = null;

    private Assembly m_addIn;
    private MxDocument m_document;
    private string m_toolbarProgId;
    private CommandBar m_toolbar;

    public ArcMapWindow(Assembly addIn)
    {
      InitializeComponent();
      m_addIn = addIn;
      m_document = new MxDocument(this, "Untitled");
      AppRef.Running = this;
      ShowDocument();
    }

    /// <summary>
    /// Creates the toolbar with this ProgId and a button for each of its commands.
    /// </summary>
    public void LoadToolbar(string progId)
    {
      BaseToolbar toolbar = (BaseToolbar)CreateObject(progId);
      ToolStrip strip = new ToolStrip();
      strip.Name = toolbar.Name;
      strip.Text = toolbar.Caption;
      foreach (string itemProgId in toolbar.ItemProgIds)
      {
        BaseCommand command = (BaseCommand)CreateObject(itemProgId);
        command.OnCreate(this);
        ToolStripButton button = new ToolStripButton(command.Caption);
        button.ToolTipText = command.Tooltip;
        button.Enabled = command.Enabled;
        button.Click += delegate { command.OnClick(); };
        strip.Items.Add(button);
      }
      Controls.Add(strip);
      m_toolbarProgId = progId;
      m_toolbar = new CommandBar(strip);
    }

    private object CreateObject(string progId)
    {
      foreach (Type type in m_addIn.GetTypes())
      {
        ProgIdAttribute attribute = (ProgIdAttribute)Attribute.GetCustomAttribute(type, typeof(ProgIdAttribute));
        if (attribute != null && attribute.Value == progId)
          return Activator.CreateInstance(type);
      }
      throw new ArgumentException("No class has the ProgId " + progId);
    }

    public IDocument Document
    {
      get { return m_document; }
    }

    public void OpenDocument(string path)
    {
      m_document = new MxDocument(this, Path.GetFileName(path));
      ShowDocument();
    }

    public object Find(UID identifier, bool noRecurse, bool noCreate)
    {
      if (m_toolbar != null && m_toolbarProgId.Equals(identifier.Value))
        return m_toolbar;
      return null;
    }

    /// <summary>
    /// Shows the document's name in the title and its focus map's layers in the list.
    /// </summary>
    public void ShowDocument()
    {
      Text = m_document.Name + " - ArcMap";
      lstLayers.Items.Clear();
      lstLayers.Items.AddRange(((Map)m_document.FocusMap).LayerNames);
    }

    private class CommandBar : ICommandBar
    {
      private ToolStrip m_strip;

      public CommandBar(ToolStrip strip)
      {
        m_strip = strip;
      }

      public bool IsVisible()
      {
        return m_strip.Visible;
      }

      public void Dock(esriDockFlags dockFlags, object referenceBar)
      {
        m_strip.Visible = (dockFlags == esriDockFlags.esriDockShow);
      }
    }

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
      this.lstLayers = new System.Windows.Forms.ListBox();
      this.SuspendLayout();
      // 
      // lstLayers
      // 
      this.lstLayers.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lstLayers.Name = "lstLayers";
      this.lstLayers.TabIndex = 0;
      // 
      // ArcMapWindow
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(640, 480);
      this.Controls.Add(this.lstLayers);
      this.Name = "ArcMapWindow";
      this.Text = "ArcMap";
      this.ResumeLayout(false);

    }
    #endregion
  }
}
