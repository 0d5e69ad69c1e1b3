/*
 * Shows a single link label crediting a web service provider; clicking the link marks it visited
 * and opens the provider's page with Process.Start. The layout is built in InitializeComponent,
 * which the constructor calls.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

namespace SlothLib.Control.Credit
{
    public class YahooJpWebServiceCredit : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.LinkLabel llbYahoo;

        public YahooJpWebServiceCredit()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.llbYahoo = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // llbYahoo
            // 
            this.llbYahoo.Location = new System.Drawing.Point(13, 10);
            this.llbYahoo.Name = "llbYahoo";
            this.llbYahoo.Size = new System.Drawing.Size(159, 12);
            this.llbYahoo.TabIndex = 1;
            this.llbYahoo.TabStop = true;
            this.llbYahoo.Text = "Webサービス by Yahoo! JAPAN";
            this.llbYahoo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llbYahoo_LinkClicked);
            // 
            // YahooJpWebServiceCredit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.llbYahoo);
            this.Name = "YahooCredit";
            this.Size = new System.Drawing.Size(188, 33);
            this.ResumeLayout(false);
        }

        private void llbYahoo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // LinkLabel does not mark a link visited on its own when clicked, so the handler sets
            // LinkVisited to change its colour.
            this.llbYahoo.LinkVisited = true;
            System.Diagnostics.Process.Start("http://developer.yahoo.co.jp/about");
        }
    }
}
