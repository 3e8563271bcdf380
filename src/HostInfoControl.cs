/*
 * Shows one host as a single table row: a clickable host name, a status text and a delete icon.
 * Clicking the name raises editEvent, and clicking the icon hides the row and raises deleteEvent,
 * both with the shown host name. HostName and Status read and write the label texts directly, and
 * a back colour change is passed to every child control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VMConfigTool
{
    public class HostInfoControl : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The components container is released only on a disposing call; the base class handles
        /// the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lbl_hostname = new System.Windows.Forms.Label();
            this.lbl_status = new System.Windows.Forms.Label();
            this.pic_Delete = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Delete)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 49.03475F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.96525F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 43F));
            this.tableLayoutPanel1.Controls.Add(this.lbl_hostname, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lbl_status, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.pic_Delete, 3, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(317, 28);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lbl_hostname
            // 

            this.lbl_hostname.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_hostname.AutoSize = true;
            this.lbl_hostname.Font = new System.Drawing.Font(SystemFonts.DefaultFont.FontFamily.Name, 8.25F, FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
            this.lbl_hostname.ForeColor = System.Drawing.Color.SteelBlue;
            this.lbl_hostname.Location = new System.Drawing.Point(5, 7);
            this.lbl_hostname.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.lbl_hostname.Name = "lbl_hostname";
            this.lbl_hostname.Size = new System.Drawing.Size(0, 13);
            this.lbl_hostname.TabIndex = 0;
            this.lbl_hostname.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_hostname.Click += new EventHandler(this.host_Click);
            // 
            // lbl_status
            // 
            
            this.lbl_status.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_status.AutoSize = true;
            this.lbl_status.ForeColor = Color.FromArgb(50, 50, 50);
            this.lbl_status.Location = new System.Drawing.Point(135, 7);
            this.lbl_status.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.lbl_status.Name = "lbl_status";
            this.lbl_status.Size = new System.Drawing.Size(0, 13);
            this.lbl_status.TabIndex = 3;
            this.lbl_status.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            
            // 
            // pic_Delete
            // 
            this.pic_Delete.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pic_Delete.Image = global::VMConfigTool.Properties.Resources.Delete_Icon;
            this.pic_Delete.Location = new System.Drawing.Point(288, 8);
            this.pic_Delete.Name = "pic_Delete";
            this.pic_Delete.Size = new System.Drawing.Size(13, 12);
            this.pic_Delete.TabIndex = 2;
            this.pic_Delete.TabStop = false;
            this.pic_Delete.Click += new EventHandler(this.delete_Click);
            // 
            // HostInfoControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.Name = "HostInfoControl";
            this.Size = new System.Drawing.Size(317, 28);
            this.BackColorChanged += new System.EventHandler(this.HostInfoControl_BackColorChanged);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Delete)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private TableLayoutPanel tableLayoutPanel1;
        private Label lbl_hostname;
        private PictureBox pic_Delete;
        private Label lbl_status;
        String status = "";
        
        public HostInfoControl()
        {
            InitializeComponent();
        }

        private void delete_Click(Object sender, EventArgs e)
        {
            // The row is hidden before the handler runs, so it stays hidden whatever the handler
            // does.
            this.Visible = false;
            this.deleteEvent(lbl_hostname.Text);
        }

        private void host_Click(Object sender, EventArgs e)
        {
            this.editEvent(lbl_hostname.Text);
        }


        public String HostName
        {
            get
            {
                return lbl_hostname.Text;
            }
            set
            {
                lbl_hostname.Text = value;
            }
        }

        public String Status
        {
            get
            {
                return lbl_status.Text;
            }
            set
            {
                lbl_status.Text = value;
            }
        }
        
        public delegate void EditHost(String host);
        public event EditHost editEvent;

        public delegate void DeleteHost(String host);
        public event DeleteHost deleteEvent;

        /// <summary>
        /// The table fills the whole control and has its own colour set at startup, so each child
        /// is given the new colour too.
        /// </summary>
        private void HostInfoControl_BackColorChanged(Object sender, EventArgs e)
        {
            Color backColor = this.BackColor;
            this.tableLayoutPanel1.BackColor = backColor;
            this.lbl_hostname.BackColor = backColor;
            this.lbl_status.BackColor = backColor;
            this.pic_Delete.BackColor = backColor;
        }
        
    }
}
