using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Catalog;

namespace Evangeline
{
  // This file contains
  // * Class EvangelineToolbar (the EGIS Gateway toolbar),
  // * StartEgisGateway (the Start EGIS Gateway command)
  //

  /// <summary>
  /// Toolbar that holds the Start EGIS Gateway command.
  /// </summary>
  [Guid("91560f78-9af0-426d-a581-3f805225832f")]
  [ProgId("Evangeline.EvangelineToolbar")]
  [ClassInterface(ClassInterfaceType.None)]
  public sealed class EvangelineToolbar : ESRI.ArcGIS.ADF.BaseClasses.BaseToolbar
  {

    #region COM Registration Function(s)
    [ComRegisterFunction()]
    [ComVisible(false)]
    static void RegisterFunction(Type registerType)
    {
      // Required for ArcGIS Component Category Registrar support

      ArcGISCategoryRegistration(registerType);
    }

    [ComUnregisterFunction()]
    [ComVisible(false)]
    static void UnregisterFunction(Type registerType)
    {
      // Required for ArcGIS Component Category Registrar support
      ArcGISCategoryUnregistration(registerType);
    }

    #region ArcGIS Component Category Registrar generated code
    /// <summary>
    /// Required method for ArcGIS Component Category registration -
    /// Do not modify the contents of this method with the code editor.
    /// </summary>
    private static void ArcGISCategoryRegistration(Type registerType)
    {
      // The doubled braces are literal, so the key looks like HKEY_CLASSES_ROOT\CLSID\{guid}.
      string regKey = string.Format("HKEY_CLASSES_ROOT\\CLSID\\{{{0}}}", registerType.GUID);
      ESRI.ArcGIS.ADF.CATIDs.MxCommandBars.Register(regKey);
      // Also writes the per-user PremierToolbar key so the toolbar can be listed in the Customize
      // dialog.
      MxCommandBars_PremierToolbar(true, registerType);
    }
    /// <summary>
    /// Required method for ArcGIS Component Category unregistration -
    /// Do not modify the contents of this method with the code editor.
    /// </summary>
    private static void ArcGISCategoryUnregistration(Type registerType)
    {
      string regKey = string.Format("HKEY_CLASSES_ROOT\\CLSID\\{{{0}}}", registerType.GUID);
      ESRI.ArcGIS.ADF.CATIDs.MxCommandBars.Unregister(regKey);
      MxCommandBars_PremierToolbar(false, registerType);
    }

    #region Premier Toolbar
    /// <summary>
    /// Premier Toolbar - this will allow your toolbar to display in the 
    /// Customize dialog
    /// </summary>
    private static void MxCommandBars_PremierToolbar(bool reg, Type t)
    {
      if (reg)
      {
        // The key is opened writable. If the user has no Software\ESRI key, nothing is written.
        Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\ESRI", true);
        if (key != null)
        {
          Microsoft.Win32.RegistryKey subkey = key.CreateSubKey(@"ArcMap\Settings\PremierToolbar\{" + t.GUID.ToString() + "}");
          subkey.Close();
          key.Close();
        }
      }
      else
      {
        // Unregistration touches only this toolbar's GUID subkey.
        Microsoft.Win32.RegistryKey subkey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\ESRI\ArcMap\Settings\PremierToolbar\{" + t.GUID.ToString() + "}", true);
        if (subkey != null)
        {
          subkey.DeleteSubKeyTree(string.Empty);
          subkey.Close();
        }
      }
    }
    #endregion
    #endregion
    #endregion

    // Constructor.
    public EvangelineToolbar()
    {
      // This string is the ProgId of StartEgisGateway and must match its ProgId attribute, or the
      // button will not load.
      AddItem("Evangeline.StartEgisGateway");
    }

    /// <summary>
    /// Override Caption
    /// </summary>
    public override string Caption
    {
      get
      {
        return "EGIS Gateway Toolbar";
      }
    }

    /// <summary>
    /// Override Name.
    /// </summary>
    public override string Name
    {
      get
      {
        // Name is the toolbar's internal identifier, kept separate from the caption shown to
        // users.
        return "EGISGatewayToolbar";
      }
    }
  }


  ////////////////////////////// Class StartEGISGateway ///////////////////////
  [Guid("981b8e8d-3ac9-4e4c-93bc-02246764d61f")]
  [ProgId("Evangeline.StartEgisGateway")]
  [ClassInterface(ClassInterfaceType.None)]
  public sealed class StartEgisGateway : ESRI.ArcGIS.ADF.BaseClasses.BaseCommand
  {
    #region COM Registration Function(s)
    [ComRegisterFunction()]
    [ComVisible(false)]
    static void RegisterFunction(Type registerType)
    {
      // Required for ArcGIS Component Category Registrar support
      ArcGISCategoryRegistration(registerType);
    }

    [ComUnregisterFunction()]
    [ComVisible(false)]
    static void UnregisterFunction(Type registerType)
    {
      // Required for ArcGIS Component Category Registrar support
      ArcGISCategoryUnregistration(registerType);
    }

    #region ArcGIS Component Category Registrar generated code
    /// <summary>
    /// Required method for ArcGIS Component Category registration -
    /// Do not modify the contents of this method with the code editor.
    /// </summary>
    private static void ArcGISCategoryRegistration(Type registerType)
    {
      string regKey = string.Format("HKEY_CLASSES_ROOT\\CLSID\\{{{0}}}", registerType.GUID);
      // Registered as a command, not a command bar, so it is listed under its category rather than
      // as a toolbar.
      ESRI.ArcGIS.ADF.CATIDs.MxCommands.Register(regKey);
    }
    /// <summary>
    /// Required method for ArcGIS Component Category unregistration -
    /// Do not modify the contents of this method with the code editor.
    /// </summary>
    private static void ArcGISCategoryUnregistration(Type registerType)
    {
      string regKey = string.Format("HKEY_CLASSES_ROOT\\CLSID\\{{{0}}}", registerType.GUID);
      ESRI.ArcGIS.ADF.CATIDs.MxCommands.Unregister(regKey);
    }

    #endregion
    #endregion

    private ESRI.ArcGIS.Framework.IApplication m_application;

    /// <summary>
    /// Constructor
    /// </summary>
    public StartEgisGateway()
    {
      // The category groups the command in the Customize dialog.
      m_category = "SELLANO EGIS Gateway";			//localizable text
      m_caption = "EGIS Gateway";				//localizable text
      m_message = "Start EGIS Gateway";			//localizable text
      m_toolTip = "Start EGIS Gateway";			//localizable text
      m_name = "StartEGISGateway";	  //unique id, non-localizable (e.g. "MyCategory_MyCommand")
      m_bitmap = null;
    }

    /// <summary>
    /// Overridden hook.
    /// </summary>
    public override void OnCreate(object hook)
    {
      // With no hook, m_enabled keeps its default value.
      if (hook == null)
        return;

      m_application = hook as IApplication;

      // Enabled only when hosted by ArcMap; in any other host the command stays disabled.
      if (hook is IMxApplication)
        m_enabled = true;
      else
        m_enabled = false;
    }

    /// <summary>
    /// Overridden OnClick.
    /// </summary>
    public override void OnClick()
    {
      // Start the EGIS Gateway Evangeline dialog.
      StartupDialog.ShowEGISGateway();
    } // End OnClick.

    public override bool Enabled 
    { 
      get 
      {
        // base.Enabled reflects m_enabled as set in OnCreate.
        return base.Enabled;
      }
    }
  }
}
