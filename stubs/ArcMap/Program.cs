// Stand-in for ArcMap, the host program: it loads the add-in assembly given on the command line
// and shows its toolbar.
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace ArcMap
{
  static class Program
  {
    [STAThread]
    static void Main(string[] args)
    {
      if (args.Length != 1)
      {
        Console.Error.WriteLine("Usage: ArcMap.exe <add-in assembly>");
        return;
      }
      // As a host does for its add-ins, the assemblies an add-in needs are loaded from the add-in's
      // own folder, whatever version the add-in names.
      string addInFolder = Path.GetDirectoryName(Path.GetFullPath(args[0]));
      AppDomain.CurrentDomain.AssemblyResolve += delegate(object sender, ResolveEventArgs e)
      {
        string path = Path.Combine(addInFolder, new AssemblyName(e.Name).Name + ".dll");
        return File.Exists(path) ? Assembly.LoadFrom(path) : null;
      };
      Application.EnableVisualStyles();
      ArcMapWindow window = new ArcMapWindow(Assembly.LoadFrom(args[0]));
      window.LoadToolbar("Evangeline.EvangelineToolbar");
      Application.Run(window);
    }
  }
}
