/*
 * Checks that HostInfoControl shows its HostName and Status in named child labels. It raises
 * editEvent when the host name label is clicked and deleteEvent when the delete picture is
 * clicked, each passing the host name. It hides itself after a delete but not after an edit. It
 * passes its BackColor down to every child. Children are located by name, and clicks are raised
 * through the protected OnClick, so no real mouse input is needed.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using VMConfigTool;
using Xunit;

namespace VMConfigTool.Tests
{
    public class HostInfoControlTests
    {
        // Raises a child control's own Click event, as a mouse click on it does.
        private static void click(Control child)
        {
            // OnClick is protected, so it is reached by reflection on the base Control method; the
            // virtual call still runs any override on the child.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(child, new object[] { EventArgs.Empty });
        }

        private static Control child(Control row, string name)
        {
            // Searches all nested children; if the name is absent, indexing the empty result
            // throws and the test fails.
            return row.Controls.Find(name, true)[0];
        }

        [Fact]
        public void RowRaisesEditAndDeleteAndFollowsBackColor()
        {
            HostInfoControl row = new HostInfoControl();
            row.HostName = "esx1";
            row.Status = "Reachable";
            string edited = null, deleted = null;
            row.editEvent += delegate(String host) { edited = host; };
            row.deleteEvent += delegate(String host) { deleted = host; };
            Form form = new Form();
            form.Controls.Add(row);
            // A control reports Visible only while its parent is shown, so the form must be shown
            // for the later Visible checks to mean anything.
            form.Show();

            Assert.Equal("esx1", child(row, "lbl_hostname").Text);
            Assert.Equal("Reachable", child(row, "lbl_status").Text);
            Assert.NotNull(((PictureBox)child(row, "pic_Delete")).Image);

            click(child(row, "lbl_hostname"));
            Assert.Equal("esx1", edited);
            Assert.True(row.Visible);

            row.BackColor = Color.White;
            // The layout panel is included because the labels and picture sit inside it.
            foreach (string name in new[] { "tableLayoutPanel1", "lbl_hostname", "lbl_status", "pic_Delete" })
                Assert.Equal(Color.White, child(row, name).BackColor);

            click(child(row, "pic_Delete"));
            Assert.Equal("esx1", deleted);
            Assert.False(row.Visible);
            form.Close();
        }
    }
}
