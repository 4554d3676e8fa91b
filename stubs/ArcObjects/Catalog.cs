// Stand-in for ArcObjects' Catalog: a layer file (.lyr) read from disk. Here a layer file holds
// the layer's name as text.
using System;
using System.IO;
using ESRI.ArcGIS.Carto;

namespace ESRI.ArcGIS.Catalog
{
  public interface IGxFile
  {
    string Path { get; set; }
  }

  public interface IGxLayer
  {
    ILayer Layer { get; }
  }

  public class GxLayerClass : IGxLayer, IGxFile
  {
    private string m_path;

    public string Path
    {
      get { return m_path; }
      set { m_path = value; }
    }

    /// <summary>
    /// The layer that the file holds, or null when the file is missing or empty.
    /// </summary>
    public ILayer Layer
    {
      get
      {
        if (m_path == null || !File.Exists(m_path))
          return null;
        string name = File.ReadAllText(m_path).Trim();
        if (name == "")
          return null;
        return new FileLayer(name);
      }
    }

    private class FileLayer : ILayer
    {
      private string m_name;

      public FileLayer(string name)
      {
        m_name = name;
      }

      public string Name
      {
        get { return m_name; }
      }
    }
  }
}
