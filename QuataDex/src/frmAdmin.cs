using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using VelriRen;
using VelriRen.Private;
using VelriRen.Private.XMLS.quatadex;

namespace QuataDex
{
    /// <summary>
    /// The administrator's launch form: the shell's command-line options in a property grid, kept
    /// between runs; Run hands the shell the command line made of the values that are set.
    /// </summary>
    internal class frmAdmin : Form
    {
        internal readonly PropertyGrid grid = new PropertyGrid { Dock = DockStyle.Fill, PropertySort = PropertySort.Categorized };
        internal readonly Button btnRun = new Button { Text = "Запустить", Dock = DockStyle.Right, Width = 110 };

        public frmAdmin()
        {
            Text = "Администратор ПО ЭНЕРГО";
            ClientSize = new System.Drawing.Size(520, 460);
            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            var btnClose = new Button { Text = "Закрыть", Dock = DockStyle.Right, Width = 110, DialogResult = DialogResult.Cancel };
            buttons.Controls.Add(btnRun);
            buttons.Controls.Add(btnClose);
            Controls.Add(grid);
            Controls.Add(buttons);
            CancelButton = btnClose;
            btnRun.Click += (s, e) => DoRun();
            grid.SelectedObject = LoadArguments();
        }

        /// <summary>Kept beside the local INI.</summary>
        internal static string ArgumentsFile
        {
            get { return Path.Combine(Path.GetDirectoryName(Path.GetFullPath(BRIDENIAShell_LocalIni.BRIDENIAShell_LocalIni_Get())), "QuataDexAdmin.xml"); }
        }

        private static CommandLineArgumentsAdapter LoadArguments()
        {
            try
            {
                if (File.Exists(ArgumentsFile))
                    using (var stream = File.OpenRead(ArgumentsFile))
                        return (CommandLineArgumentsAdapter)new XmlSerializer(typeof(CommandLineArgumentsAdapter)).Deserialize(stream);
            }
            catch (InvalidOperationException e)
            {
                LogManager.LogException(e);
            }
            return new CommandLineArgumentsAdapter();
        }

        /// <summary>The module when set, then each option that is set, as /name:"value", /name:number or /name+.</summary>
        internal static string MakeCommandLine(CommandLineArgumentsAdapter args)
        {
            var cmdLine = new StringBuilder(args.module.Length > 0 ? "\"" + args.module + "\"" : string.Empty);
            foreach (var property in typeof(CommandLineArgumentsAdapter).GetProperties())
            {
                object value = property.GetValue(args, null);
                if (property.Name == "module" || value == null || value.Equals(string.Empty) || value.Equals(false) || value.Equals(0))
                    continue;
                cmdLine.Append(" /" + property.Name);
                if (value is bool)
                    cmdLine.Append("+");
                else if (value is int)
                    cmdLine.Append(":" + value);
                else
                    cmdLine.Append(":\"" + value + "\"");
            }
            return cmdLine.ToString().Trim();
        }

        private void DoRun()
        {
            var args = (CommandLineArgumentsAdapter)grid.SelectedObject;
            Directory.CreateDirectory(Path.GetDirectoryName(ArgumentsFile));
            using (var stream = File.Create(ArgumentsFile))
                new XmlSerializer(typeof(CommandLineArgumentsAdapter)).Serialize(stream, args);
            Program.BRIDENIAShellHost.m_LegacyUI.RunModuleFreeCmdLine(MakeCommandLine(args), Handle.ToInt32(), true);
        }
    }
}
