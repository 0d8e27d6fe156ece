// Example of the desktop libraries: a grid with QuareTix's DataGridViewAutoFilter bar over a table made
// here, and one command run over SSH through SELLERIX.NetPF3 against the host, user and password given
// on the command line, its output shown under the grid.
//   mono DesktopExample.exe HOST[:PORT] USER PASSWORD ["COMMAND"]
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using QuareTix;
using SELLERIX.NetPF3;

static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        if (args.Length < 3)
        {
            Console.Error.WriteLine("usage: DesktopExample.exe HOST[:PORT] USER PASSWORD [\"COMMAND\"]");
            Environment.Exit(2);
        }
        string[] host = args[0].Split(':');
        string command = args.Length > 3 ? args[3] : "uname -sr; whoami; date";

        DataTable table = new DataTable();
        table.Columns.Add("Id");
        table.Columns.Add("Host");
        table.Columns.Add("Service");
        table.Columns.Add("City");
        table.Rows.Add("1", "db-pune-01", "MSSQL", "Pune");
        table.Rows.Add("2", "web-mum-02", "HTTPS", "Mumbai");
        table.Rows.Add("3", "lnx-pune-03", "SSH", "Pune");
        table.Rows.Add("4", "rtr-del-04", "Telnet", "Delhi");
        table.Rows.Add("5", "lnx-mum-05", "SSH", "Mumbai");

        DataGridView grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        foreach (DataColumn column in table.Columns)
            grid.Columns.Add(column.ColumnName, column.ColumnName);
        foreach (DataRow row in table.Rows)
            grid.Rows.Add(row.ItemArray);
        DataGridViewAutoFilter filter = new DataGridViewAutoFilter { Dock = DockStyle.Top };
        TextBox output = new TextBox { Dock = DockStyle.Bottom, Height = 220, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Font = new Font(FontFamily.GenericMonospace, 9) };
        Form form = new Form { Text = "Desktop libraries example: " + args[1] + "@" + args[0], Width = 900, Height = 600 };
        form.Controls.Add(grid);
        form.Controls.Add(filter);
        form.Controls.Add(output);
        form.Shown += delegate
        {
            // the bar builds its filter boxes only while it is visible
            filter.SetFilterDataGridView(ref grid);
            output.Text = "$ " + command + Environment.NewLine + "(connecting...)";
            output.Refresh();
            output.Text = RunOverSsh(host[0], host.Length > 1 ? int.Parse(host[1]) : 22, args[1], args[2], command);
            Console.WriteLine(output.Text);
        };
        Application.Run(form);
    }

    static string RunOverSsh(string host, int port, string user, string password, string command)
    {
        SshClient ssh = new SshClient();
        try
        {
            ssh.Connect(host, port);
            ssh.Authenticate(user, password);
            VirtualTerminal terminal = new VirtualTerminal(ssh, 120, 30);
            terminal.SendCommand(command);
            StringBuilder text = new StringBuilder();
            while (terminal.WaitForData(1000) == ShellProcessingResult.DataReceived)
                text.Append(terminal.ReceivedData);
            return text.ToString().Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
        }
        catch (Exception e)
        {
            return "SSH failed: " + e.Message;
        }
        finally
        {
            ssh.Disconnect();
        }
    }
}
