// Stand-in for ArcMap, the host program: it loads the add-in assembly given on the command line
// and shows its toolbar.
using System;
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
      Application.EnableVisualStyles();
      ArcMapWindow window = new ArcMapWindow(Assembly.LoadFrom(args[0]));
      window.LoadToolbar("Evangeline.EvangelineToolbar");
      Application.Run(window);
    }
  }
}
