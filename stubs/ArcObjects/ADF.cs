// Stand-in for ArcObjects' ADF: the base classes of toolbars and commands, and the component
// categories that ArcMap reads its toolbars and commands from.
using System;
using System.Collections;
using Microsoft.Win32;

namespace ESRI.ArcGIS.ADF.BaseClasses
{
  /// <summary>
  /// A toolbar: its caption, its name and the ProgIds of the items that it holds.
  /// </summary>
  public abstract class BaseToolbar
  {
    private ArrayList m_items = new ArrayList();

    public abstract string Caption { get; }
    public abstract string Name { get; }

    public void AddItem(string progId)
    {
      m_items.Add(progId);
    }

    /// <summary>
    /// The ProgIds added, in order; the host creates an item from each.
    /// </summary>
    public string[] ItemProgIds
    {
      get { return (string[])m_items.ToArray(typeof(string)); }
    }
  }

  /// <summary>
  /// A command: the host calls OnCreate with itself as the hook, then OnClick on each click.
  /// </summary>
  public abstract class BaseCommand
  {
    protected string m_category;
    protected string m_caption;
    protected string m_message;
    protected string m_toolTip;
    protected string m_name;
    protected System.Drawing.Bitmap m_bitmap;
    protected bool m_enabled = true;

    public abstract void OnCreate(object hook);
    public abstract void OnClick();

    public virtual bool Enabled
    {
      get { return m_enabled; }
    }

    public virtual string Caption
    {
      get { return m_caption; }
    }

    public virtual string Tooltip
    {
      get { return m_toolTip; }
    }
  }
}

namespace ESRI.ArcGIS.ADF.CATIDs
{
  /// <summary>
  /// Registers a class key, given as HKEY_CLASSES_ROOT\CLSID\{guid}, in a component category:
  /// its Implemented Categories subkey.
  /// </summary>
  internal static class ComponentCategory
  {
    private const string ROOT = "HKEY_CLASSES_ROOT\\";

    public static void Register(string regKey, string catId)
    {
      Registry.ClassesRoot.CreateSubKey(CategoryKey(regKey, catId)).Close();
    }

    public static void Unregister(string regKey, string catId)
    {
      Registry.ClassesRoot.DeleteSubKey(CategoryKey(regKey, catId), false);
    }

    private static string CategoryKey(string regKey, string catId)
    {
      if (!regKey.StartsWith(ROOT))
        throw new ArgumentException("Not a HKEY_CLASSES_ROOT key: " + regKey);
      return regKey.Substring(ROOT.Length) + "\\Implemented Categories\\" + catId;
    }
  }

  /// <summary>
  /// The component category of ArcMap's command bars (toolbars and menus).
  /// </summary>
  public static class MxCommandBars
  {
    public const string CATID = "{fa413cad-9473-44ff-b903-0ba08947bb24}";

    public static void Register(string regKey)
    {
      ComponentCategory.Register(regKey, CATID);
    }

    public static void Unregister(string regKey)
    {
      ComponentCategory.Unregister(regKey, CATID);
    }
  }

  /// <summary>
  /// The component category of ArcMap's commands.
  /// </summary>
  public static class MxCommands
  {
    public const string CATID = "{0dba60aa-0d2d-4cff-a3e6-bbc5ef4f1f97}";

    public static void Register(string regKey)
    {
      ComponentCategory.Register(regKey, CATID);
    }

    public static void Unregister(string regKey)
    {
      ComponentCategory.Unregister(regKey, CATID);
    }
  }
}
