/*
 * Builds one WinForms window with a row for each host named on the command line. Each argument is
 * first added to GeneralUtil's host list, then shown as a HostInfoControl row whose status comes
 * from a single reachability check made before the window opens. The rows are stacked in one
 * auto-sized column with the tip label below them. Edit only logs the host name. Delete also
 * removes the host from the list and prints how many hosts remain.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VMConfigTool;

namespace HostListExample
{
    // HostListExample.exe HOST...: one window with a row for each host and the tip of the day under them.
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            FlowLayoutPanel panel = new FlowLayoutPanel();
            panel.FlowDirection = FlowDirection.TopDown;
            // With wrapping off, the panel stays a single column, so every row sits below the one
            // before it.
            panel.WrapContents = false;
            panel.AutoSize = true;
            for (int i = 0; i < args.Length; i++)
            {
                VMHostDetails host = new VMHostDetails();
                host.HostName = args[i];
                GeneralUtil.addHost(host);

                HostInfoControl row = new HostInfoControl();
                row.HostName = args[i];
                row.Status = GeneralUtil.isHostReachable(args[i]) ? "Reachable" : "Unreachable";
                // Even indexes get White and odd ones WhiteSmoke, so hosts 0, 2, 4 are white and
                // 1, 3 are shaded.
                row.BackColor = i % 2 == 0 ? Color.White : Color.WhiteSmoke;
                row.editEvent += delegate(String name) { Console.WriteLine("edit " + name); };
                row.deleteEvent += delegate(String name)
                {
                    GeneralUtil.deleteHost(name);
                    // The count is read after deleteHost, so it already excludes the removed host.
                    Console.WriteLine("deleted " + name + ", " + GeneralUtil.getVMHostList().Count + " hosts left");
                };
                panel.Controls.Add(row);
            }

            Label tip = new Label();
            tip.AutoSize = true;
            // A height of 0 sets no height limit, so a long tip wraps onto more lines rather than
            // widening the window.
            tip.MaximumSize = new Size(317, 0);
            tip.Text = GeneralUtil.gettip();
            panel.Controls.Add(tip);

            Form form = new Form();
            form.Text = "Hosts";
            form.AutoSize = true;
            form.Controls.Add(panel);
            Application.Run(form);
        }
    }
}
