// Stand-in for ArcMap's document and map: the focus map holds the layers added to it, and the
// contents view lists them in the ArcMap window.
using System;
using System.Collections;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Framework;

namespace ArcMap
{
  public class MxDocument : IDocument, IMxDocument, IContentsView
  {
    private ArcMapWindow m_window;
    private string m_name;
    private Map m_focusMap = new Map();

    public MxDocument(ArcMapWindow window, string name)
    {
      m_window = window;
      m_name = name;
    }

    public string Name
    {
      get { return m_name; }
    }

    public ICommandBars CommandBars
    {
      get { return m_window; }
    }

    public IMap FocusMap
    {
      get { return m_focusMap; }
    }

    public IContentsView CurrentContentsView
    {
      get { return this; }
    }

    public void Refresh(object item)
    {
      m_window.ShowDocument();
    }
  }

  public class Map : IMap
  {
    private ArrayList m_layers = new ArrayList();

    /// <summary>
    /// The layers' names, in the order that they were added.
    /// </summary>
    public string[] LayerNames
    {
      get
      {
        string[] names = new string[m_layers.Count];
        for (int i = 0; i < names.Length; i++)
          names[i] = ((ILayer)m_layers[i]).Name;
        return names;
      }
    }

    public void AddLayers(IEnumLayer layers, bool autoArrange)
    {
      layers.Reset();
      for (ILayer layer = layers.Next(); layer != null; layer = layers.Next())
        m_layers.Add(layer);
    }
  }
}
