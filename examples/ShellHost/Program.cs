using System;
using System.Windows.Forms;
using BRIDENIAShell;
using VelriRen;

// Plays the shell's part: starts the .NET side through its entry point, shows the main frame,
// begins the .NET page given by its type name (default: ExamplePage), then ends it and closes.
class ExamplePage : BRIDENIAPageControlBase
{
    public override void BRIDENIABeginPage(BeginPageArgs args)
    {
        Controls.Add(new Label { Dock = DockStyle.Fill, Text = "Example page: " + args.PageParams });
        Console.WriteLine("page begun: " + args.PageParams);
    }

    public override void BRIDENIAEndPage(EndPageArgs args)
    {
        Console.WriteLine("page ended");
    }
}

static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        var entry = new BRIDENIAShelXEntryPoint(new BRIDENIAShellLib.TWTX(), new BRIDENIAShellLib.LegacyUI());
        string pageType = args.Length > 0 ? args[0] : typeof(ExamplePage).AssemblyQualifiedName;
        entry.MainForm.Shown += delegate
        {
            Console.WriteLine("began: " + entry.BeginDotNetPage(pageType, new BeginPageArgs("hello")));
            Console.WriteLine("active page: " + entry.MainForm.ActivePageControl.GetType().FullName);
            entry.EndDotNetPage(new EndPageArgs(true));
            entry.MainForm.Close();
        };
        Application.Run(entry.MainForm);
    }
}
