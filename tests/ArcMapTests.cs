/*
 * Drives the Evangeline add-in inside the ArcMap host with xUnit tests. Each test's body runs
 * through Host.Run. The first test calls the COM register and unregister functions directly and
 * checks the registry keys that they write and remove. The other tests check when the command is
 * enabled, add layers picked in the Gateway's tree to the focus map, and open a downloaded map.
 * The last two tests then check the status label. The expected names depend on the order of the
 * feed's items; node 0 gives "Interstate Highways", for example.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace Evangeline.Tests
{
  public class ArcMapTests
  {
    /// <summary>
    /// Finds the single static non-public method of the type that carries the attribute and invokes
    /// it with the type as its argument, as regasm does for a COM register or unregister function.
    /// Single throws when the type has none or more than one such method.
    /// </summary>
    private static void Regasm(Type type, Type attribute)
    {
      type.GetMethods(BindingFlags.Static | BindingFlags.NonPublic)
        .Single(m => m.IsDefined(attribute, false)).Invoke(null, new object[] { type });
    }

    [Fact]
    public void RegisterFunctionsWriteAndRemoveTheCategoriesAndThePremierToolbarKey()
    {
      Host.Run(delegate
      {
        // The two category keys are relative to HKEY_CLASSES_ROOT, the form that ComponentCategory
        // builds from a HKEY_CLASSES_ROOT\CLSID\{guid} key. The toolbar's GUID reappears in the
        // PremierToolbar key under HKEY_CURRENT_USER.
        string toolbar = @"CLSID\{91560f78-9af0-426d-a581-3f805225832f}\Implemented Categories\" + ESRI.ArcGIS.ADF.CATIDs.MxCommandBars.CATID;
        string command = @"CLSID\{981b8e8d-3ac9-4e4c-93bc-02246764d61f}\Implemented Categories\" + ESRI.ArcGIS.ADF.CATIDs.MxCommands.CATID;
        string premier = @"Software\ESRI\ArcMap\Settings\PremierToolbar\{91560f78-9af0-426d-a581-3f805225832f}";
        // With false, a missing key throws nothing, so every run starts without Software\ESRI.
        Registry.CurrentUser.DeleteSubKeyTree(@"Software\ESRI", false);

        // Without HKCU\Software\ESRI, no PremierToolbar key is written.
        Regasm(typeof(EvangelineToolbar), typeof(ComRegisterFunctionAttribute));
        Assert.NotNull(Registry.ClassesRoot.OpenSubKey(toolbar));
        Assert.Null(Registry.CurrentUser.OpenSubKey(premier));

        // Once Software\ESRI exists, registering the toolbar again must also write the
        // PremierToolbar key.
        Registry.CurrentUser.CreateSubKey(@"Software\ESRI").Close();
        Regasm(typeof(EvangelineToolbar), typeof(ComRegisterFunctionAttribute));
        Regasm(typeof(StartEgisGateway), typeof(ComRegisterFunctionAttribute));
        Assert.NotNull(Registry.CurrentUser.OpenSubKey(premier));
        Assert.NotNull(Registry.ClassesRoot.OpenSubKey(command));

        // Unregistering must remove all three keys, the PremierToolbar key included.
        Regasm(typeof(EvangelineToolbar), typeof(ComUnregisterFunctionAttribute));
        Regasm(typeof(StartEgisGateway), typeof(ComUnregisterFunctionAttribute));
        Assert.Null(Registry.ClassesRoot.OpenSubKey(toolbar));
        Assert.Null(Registry.ClassesRoot.OpenSubKey(command));
        Assert.Null(Registry.CurrentUser.OpenSubKey(premier));
        // Leaves the current user's registry as the test found it.
        Registry.CurrentUser.DeleteSubKeyTree(@"Software\ESRI", false);
      });
    }

    [Fact]
    public void CommandIsEnabledOnlyInArcMap()
    {
      Host.Run(delegate
      {
        // The host hooks the button's command to the ArcMapWindow, which implements
        // IMxApplication. OnCreate with any other object as its hook must leave the command
        // disabled.
        Host.Gateway();
        Assert.True(Host.CommandButton().Enabled);
        StartEgisGateway command = new StartEgisGateway();
        command.OnCreate(new object());
        Assert.False(command.Enabled);
      });
    }

    [Fact]
    public void LayersSelectedTogetherAreAddedToTheFocusMap()
    {
      Host.Run(delegate
      {
        StartupForm form = Host.Gateway();
        TreeViewMS.TreeViewMS tree = (TreeViewMS.TreeViewMS)Host.Tree(form);
        Host.Click(form, "tsbLayers");
        ListBox layers = (ListBox)Host.Field(Host.ArcMap, "lstLayers");
        // Only the names added by this test are compared; the names listed before are skipped.
        int before = layers.Items.Count;
        // Setting SelectedNode makes node 0 the tree's current node. SelectedNodes then replaces
        // the selection with nodes 0 and 2, a selection with a gap, as Ctrl+click gives.
        tree.SelectedNode = tree.Nodes[0];
        tree.SelectedNodes = new System.Collections.ArrayList { tree.Nodes[0], tree.Nodes[2] };
        ((Button)Host.Field(form, "cmdAddLayersToMap")).PerformClick();
        // The layers must arrive in selection order.
        Assert.Equal(new[] { "Interstate Highways", "Rivers and Streams" }, layers.Items.Cast<string>().Skip(before));

        // A double-click on the current node adds that single layer. The result is read from the
        // focus map's LayerNames, the last name added.
        tree.SelectedNode = tree.Nodes[3];
        Host.Call(tree, "OnDoubleClick", EventArgs.Empty);
        Assert.Equal("Parish Boundaries", ((ArcMap.Map)((ESRI.ArcGIS.ArcMapUI.IMxDocument)Host.ArcMap.Document).FocusMap).LayerNames.Last());
        // Once no action is running, the status text is back to "Ready".
        Assert.Equal("Ready", ((ToolStripItem)Host.Field(form, "tsslStatus")).Text);
      });
    }

    [Fact]
    public void LoadMapOpensTheDownloadedMapInArcMap()
    {
      Host.Run(delegate
      {
        StartupForm form = Host.Gateway();
        TreeView tree = Host.Tree(form);
        Host.Click(form, "tsbMaps");
        tree.SelectedNode = tree.Nodes[1];
        ((Button)Host.Field(form, "cmdLoadMap")).PerformClick();
        ArcMap.MxDocument map = (ArcMap.MxDocument)Host.ArcMap.Document;
        // The document's name is the temporary file's name, Prefix_guid.Extension, for example
        // "Flood Zones_1b2c….mxd". OpenDocument keeps only the file name, and ShowDocument adds "
        // - ArcMap" to it for the title.
        Assert.StartsWith("Flood Zones_", map.Name);
        Assert.EndsWith(".mxd - ArcMap", Host.ArcMap.Text);
        // The downloaded file is read back from the temp folder, and its trimmed text must be the
        // map's name.
        Assert.Equal("Flood Zones", File.ReadAllText(Path.Combine(Path.GetTempPath(), map.Name)).Trim());
        Assert.Equal("Ready", ((ToolStripItem)Host.Field(form, "tsslStatus")).Text);
      });
    }
  }
}
