// Stand-in for ArcObjects: the types of esriSystem, Framework, ArcMapUI and Carto that EGIS
// Gateway calls. The host program (stubs/ArcMap) implements the interfaces.
using System;

namespace ESRI.ArcGIS.esriSystem
{
  /// <summary>
  /// Identifies a component by its ProgId.
  /// </summary>
  public interface UID
  {
    object Value { get; set; }
  }

  public class UIDClass : UID
  {
    private object m_value;

    public object Value
    {
      get { return m_value; }
      set { m_value = value; }
    }
  }
}

namespace ESRI.ArcGIS.Framework
{
  public interface IApplication
  {
    IDocument Document { get; }
    void OpenDocument(string path);
  }

  public interface IDocument
  {
    ICommandBars CommandBars { get; }
  }

  public interface ICommandBars
  {
    /// <summary>
    /// The command bar whose ProgId is the UID's value, or null.
    /// </summary>
    object Find(ESRI.ArcGIS.esriSystem.UID identifier, bool noRecurse, bool noCreate);
  }

  public interface ICommandBar
  {
    bool IsVisible();
    void Dock(esriDockFlags dockFlags, object referenceBar);
  }

  public enum esriDockFlags
  {
    esriDockShow = 1,
    esriDockHide = 2
  }

  /// <summary>
  /// A reference to the running application, for code that is not handed the hook. The host
  /// sets Running when it starts.
  /// </summary>
  public class AppRef : IApplication
  {
    public static IApplication Running;

    public IDocument Document
    {
      get { return Running.Document; }
    }

    public void OpenDocument(string path)
    {
      Running.OpenDocument(path);
    }
  }
}

namespace ESRI.ArcGIS.Carto
{
  public interface ILayer
  {
    string Name { get; }
  }

  public interface IEnumLayer
  {
    ILayer Next();
    void Reset();
  }

  public interface IMap
  {
    void AddLayers(IEnumLayer layers, bool autoArrange);
  }
}

namespace ESRI.ArcGIS.ArcMapUI
{
  /// <summary>
  /// Implemented by ArcMap's application only.
  /// </summary>
  public interface IMxApplication
  {
  }

  public interface IContentsView
  {
    void Refresh(object item);
  }

  public interface IMxDocument
  {
    ESRI.ArcGIS.Carto.IMap FocusMap { get; }
    IContentsView CurrentContentsView { get; }
  }
}
