using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ArcMap;
using Microsoft.Win32;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Evangeline.Tests
{
  /// <summary>
  /// What the tests run in: a copy of the registry settings (HKLM),
  /// the EGIS web server stand-in, the ArcMap stand-in with the add-in loaded, and one UI thread
  /// that runs the window code and closes each message box, keeping its text.
  /// </summary>
  static class Host
  {
    public static readonly string Root = FindRoot();
    public static readonly List<string> Messages = new List<string>();
    public static string Temp;
    public static ArcMapWindow ArcMap;
    /// <summary>The window's title and tree when the Gateway first loaded.</summary>
    public static string[] FirstView;

    private static BlockingCollection<Action> s_queue = new BlockingCollection<Action>();
    private static HashSet<Form> s_closed = new HashSet<Form>();

    static Host()
    {
      Temp = Path.Combine(Path.GetTempPath(), "egis-tests-" + Guid.NewGuid().ToString("N"));
      foreach (string file in Directory.GetFiles(Path.Combine(Root, "stubs", "registry"), "values.xml", SearchOption.AllDirectories))
      {
        string copy = Temp + "/registry" + file.Substring(Path.Combine(Root, "stubs", "registry").Length);
        Directory.CreateDirectory(Path.GetDirectoryName(copy));
        File.Copy(file, copy);
      }
      Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Temp + "/registry");
      // HKCU is the user's own (Mono reads HOME once): the Gateway's key starts afresh, and the
      // last visit fell between the feeds' dates.
      Registry.CurrentUser.DeleteSubKeyTree(@"Software\PRIVONOR", false);
      Registry.CurrentUser.CreateSubKey(@"Software\PRIVONOR\EGIS Gateway").SetValue("LAST_USED_ON", "2026-10-15T00:00:00");

      // The EGIS web server stand-in, unless one is serving already.
      if (!Serving())
      {
        Process server = Process.Start("sh", "-c 'exec python3 -m http.server --bind 127.0.0.1 8765 --directory \"" +
          Path.Combine(Root, "stubs", "egis-server") + "\" >/dev/null 2>&1'");
        AppDomain.CurrentDomain.ProcessExit += delegate { server.Kill(); };
        for (int i = 0; !Serving(); i++)
        {
          if (i > 100) throw new TimeoutException("The EGIS web server stand-in did not start");
          Thread.Sleep(100);
        }
      }

      Thread ui = new Thread(Loop);
      ui.IsBackground = true;
      ui.SetApartmentState(ApartmentState.STA);
      ui.Start();
    }

    private static bool Serving()
    {
      try { new TcpClient("127.0.0.1", 8765).Close(); return true; }
      catch (SocketException) { return false; }
    }

    private static string FindRoot()
    {
      string dir = AppDomain.CurrentDomain.BaseDirectory;
      while (!File.Exists(Path.Combine(dir, "Evangeline.slnx")))
        dir = Path.GetDirectoryName(dir);
      return dir;
    }

    /// <summary>
    /// Runs the action on the UI thread, and throws what it threw.
    /// </summary>
    public static void Run(Action action)
    {
      Exception error = null;
      ManualResetEvent done = new ManualResetEvent(false);
      s_queue.Add(delegate
      {
        try { action(); }
        catch (Exception e) { error = e; }
        done.Set();
      });
      done.WaitOne();
      if (error != null)
        throw new Exception(error.Message, error);
    }

    private static void Loop()
    {
      System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
      timer.Interval = 50;
      timer.Tick += delegate { CloseMessageBoxes(); };
      timer.Start();
      for (;;)
      {
        Action action;
        if (s_queue.TryTake(out action, 10))
          action();
        else
          Application.DoEvents();
      }
    }

    private static void CloseMessageBoxes()
    {
      foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
      {
        if (form.GetType().Name == "MessageBoxForm" && s_closed.Add(form))
        {
          lock (Messages) Messages.Add((string)Field(form, "msgbox_text"));
          form.BeginInvoke(new MethodInvoker(form.Close));
        }
      }
    }

    /// <summary>
    /// Pumps messages until the condition holds; fails after 20 seconds.
    /// </summary>
    public static void WaitFor(Func<bool> condition)
    {
      DateTime end = DateTime.Now.AddSeconds(20);
      while (!condition())
      {
        if (DateTime.Now > end)
          throw new TimeoutException("Waited in vain; messages: " + string.Join(" | ", Messages));
        Application.DoEvents();
        Thread.Sleep(10);
      }
    }

    public static void Pump(int milliseconds)
    {
      DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
      WaitFor(delegate { return DateTime.Now > end; });
    }

    /// <summary>
    /// The messages shown from now on while the action runs and the messages are pumped.
    /// </summary>
    public static string[] MessagesDuring(Action action, int milliseconds)
    {
      int first;
      lock (Messages) first = Messages.Count;
      action();
      Pump(milliseconds);
      lock (Messages) return Messages.Skip(first).ToArray();
    }

    public static object Field(object owner, string name)
    {
      for (Type type = owner.GetType(); type != null; type = type.BaseType)
      {
        FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
        if (field != null)
          return field.GetValue(owner);
      }
      throw new MissingFieldException(owner.GetType().Name, name);
    }

    public static object Call(object owner, string name, params object[] args)
    {
      MethodInfo method = owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
      return method.Invoke(owner, args);
    }

    /// <summary>
    /// Starts ArcMap with the add-in once, clicks the EGIS Gateway command and waits until the
    /// central district's feeds are loaded.
    /// </summary>
    public static StartupForm Gateway()
    {
      bool first = ArcMap == null;
      if (first)
      {
        ArcMap = new ArcMapWindow(typeof(StartupForm).Assembly);
        ArcMap.LoadToolbar("Evangeline.EvangelineToolbar");
        ArcMap.Show();
      }
      CommandButton().PerformClick();
      StartupForm form = StartupForm.Current;
      WaitFor(delegate { return form.Visible && Loaded(form); });
      Pump(300);
      if (first)
        FirstView = new[] { form.Text }.Concat(Titles(Tree(form).Nodes)).ToArray();
      return form;
    }

    public static ToolStripItem CommandButton()
    {
      return ArcMap.Controls.OfType<ToolStrip>().First().Items[0];
    }

    /// <summary>
    /// True once the worker has read the central district's feeds.
    /// </summary>
    public static bool Loaded(StartupForm form)
    {
      return ((ToolStripItem)Field(form, "tsbMaps")).Enabled && ((ToolStripItem)Field(form, "tsslStatus")).Text == "Ready";
    }

    public static TreeView Tree(StartupForm form)
    {
      return (TreeView)Field(form, "treeMSItems");
    }

    public static string[] Titles(TreeNodeCollection nodes)
    {
      return nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
    }

    public static void Click(StartupForm form, string item)
    {
      ((ToolStripItem)Field(form, item)).PerformClick();
    }

    public static string Date(int month, int day, int hour)
    {
      return new DateTime(2026, month, day, hour, 0, 0, DateTimeKind.Utc).ToLocalTime().ToShortDateString();
    }
  }
}
