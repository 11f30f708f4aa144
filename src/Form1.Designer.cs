using System;

namespace PressToCall
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this._phoneWorker = new System.ComponentModel.BackgroundWorker();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.activéToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toucheToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.f1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.f2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.f3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.f4ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.f5ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.f6ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.f7ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.f8ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.f9ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.f10ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.f11ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.f12ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.quitterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this._nameWorker = new System.ComponentModel.BackgroundWorker();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _phoneWorker
            //
            this._phoneWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.PhoneWorkerDoWork);
            this._phoneWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.PhoneWorkerRunWorkerCompleted);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "PressToCall";
            this.notifyIcon1.Visible = true;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.activéToolStripMenuItem,
            this.toucheToolStripMenuItem,
            this.quitterToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(153, 92);
            // 
            // activéToolStripMenuItem
            // 
            this.activéToolStripMenuItem.Checked = true;
            this.activéToolStripMenuItem.CheckOnClick = true;
            this.activéToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.activéToolStripMenuItem.Name = "activéToolStripMenuItem";
            this.activéToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.activéToolStripMenuItem.Text = "Active";
            // 
            // toucheToolStripMenuItem
            // 
            this.toucheToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.f1ToolStripMenuItem,
            this.f2ToolStripMenuItem,
            this.f3ToolStripMenuItem,
            this.f4ToolStripMenuItem,
            this.f5ToolStripMenuItem,
            this.f6ToolStripMenuItem,
            this.f7ToolStripMenuItem,
            this.f8ToolStripMenuItem,
            this.f9ToolStripMenuItem,
            this.f10ToolStripMenuItem,
            this.f11ToolStripMenuItem,
            this.f12ToolStripMenuItem});
            this.toucheToolStripMenuItem.Name = "toucheToolStripMenuItem";
            this.toucheToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.toucheToolStripMenuItem.Text = "Key";
            // 
            // f1ToolStripMenuItem
            // 
            this.f1ToolStripMenuItem.CheckOnClick = true;
            this.f1ToolStripMenuItem.Name = "f1ToolStripMenuItem";
            this.f1ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.f1ToolStripMenuItem.Text = "F1";
            this.f1ToolStripMenuItem.Click += new System.EventHandler(this.F1ToolStripMenuItemClick);
            // 
            // f2ToolStripMenuItem
            // 
            this.f2ToolStripMenuItem.CheckOnClick = true;
            this.f2ToolStripMenuItem.Name = "f2ToolStripMenuItem";
            this.f2ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.f2ToolStripMenuItem.Text = "F2";
            this.f2ToolStripMenuItem.Click += new System.EventHandler(this.F2ToolStripMenuItemClick);
            // 
            // f3ToolStripMenuItem
            // 
            this.f3ToolStripMenuItem.CheckOnClick = true;
            this.f3ToolStripMenuItem.Name = "f3ToolStripMenuItem";
            this.f3ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.f3ToolStripMenuItem.Text = "F3";
            this.f3ToolStripMenuItem.Click += new System.EventHandler(this.F3ToolStripMenuItemClick);
            // 
            // f4ToolStripMenuItem
            // 
            this.f4ToolStripMenuItem.CheckOnClick = true;
            this.f4ToolStripMenuItem.Name = "f4ToolStripMenuItem";
            this.f4ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.f4ToolStripMenuItem.Text = "F4";
            this.f4ToolStripMenuItem.Click += new System.EventHandler(this.F4ToolStripMenuItemClick);
            // 
            // f5ToolStripMenuItem
            // 
            this.f5ToolStripMenuItem.CheckOnClick = true;
            this.f5ToolStripMenuItem.Name = "f5ToolStripMenuItem";
            this.f5ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.f5ToolStripMenuItem.Text = "F5";
            this.f5ToolStripMenuItem.Click += new System.EventHandler(this.F5ToolStripMenuItemClick);
            // 
            // f6ToolStripMenuItem
            // 
            this.f6ToolStripMenuItem.CheckOnClick = true;
            this.f6ToolStripMenuItem.Name = "f6ToolStripMenuItem";
            this.f6ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.f6ToolStripMenuItem.Text = "F6";
            this.f6ToolStripMenuItem.Click += new System.EventHandler(this.F6ToolStripMenuItemClick);
            // 
            // f7ToolStripMenuItem
            // 
            this.f7ToolStripMenuItem.CheckOnClick = true;
            this.f7ToolStripMenuItem.Name = "f7ToolStripMenuItem";
            this.f7ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.f7ToolStripMenuItem.Text = "F7";
            this.f7ToolStripMenuItem.Click += new System.EventHandler(this.F7ToolStripMenuItemClick);
            // 
            // f8ToolStripMenuItem
            // 
            this.f8ToolStripMenuItem.Checked = true;
            this.f8ToolStripMenuItem.CheckOnClick = true;
            this.f8ToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.f8ToolStripMenuItem.Name = "f8ToolStripMenuItem";
            this.f8ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.f8ToolStripMenuItem.Text = "F8";
            this.f8ToolStripMenuItem.Click += new System.EventHandler(this.F8ToolStripMenuItemClick);
            // 
            // f9ToolStripMenuItem
            // 
            this.f9ToolStripMenuItem.CheckOnClick = true;
            this.f9ToolStripMenuItem.Name = "f9ToolStripMenuItem";
            this.f9ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.f9ToolStripMenuItem.Text = "F9";
            this.f9ToolStripMenuItem.Click += new System.EventHandler(this.F9ToolStripMenuItemClick);
            // 
            // f10ToolStripMenuItem
            // 
            this.f10ToolStripMenuItem.CheckOnClick = true;
            this.f10ToolStripMenuItem.Name = "f10ToolStripMenuItem";
            this.f10ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.f10ToolStripMenuItem.Text = "F10";
            this.f10ToolStripMenuItem.Click += new System.EventHandler(this.F10ToolStripMenuItemClick);
            // 
            // f11ToolStripMenuItem
            // 
            this.f11ToolStripMenuItem.CheckOnClick = true;
            this.f11ToolStripMenuItem.Name = "f11ToolStripMenuItem";
            this.f11ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.f11ToolStripMenuItem.Text = "F11";
            this.f11ToolStripMenuItem.Click += new System.EventHandler(this.F11ToolStripMenuItemClick);
            // 
            // f12ToolStripMenuItem
            // 
            this.f12ToolStripMenuItem.CheckOnClick = true;
            this.f12ToolStripMenuItem.Name = "f12ToolStripMenuItem";
            this.f12ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.f12ToolStripMenuItem.Text = "F12";
            this.f12ToolStripMenuItem.Click += new System.EventHandler(this.F12ToolStripMenuItemClick);
            // 
            // quitterToolStripMenuItem
            // 
            this.quitterToolStripMenuItem.Name = "quitterToolStripMenuItem";
            this.quitterToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.quitterToolStripMenuItem.Text = "Exit";
            this.quitterToolStripMenuItem.Click += new System.EventHandler(this.QuitterToolStripMenuItemClick);
            // 
            // _nameWorker
            // 
            this._nameWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.NameWorkerDoWork);
            this._nameWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.NameWorkerRunWorkerCompleted);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Fuchsia;
            this.ClientSize = new System.Drawing.Size(511, 272);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Form1";
            this.ShowInTaskbar = false;
            this.Text = "Form1";
            this.TransparencyKey = System.Drawing.Color.Fuchsia;
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.BackgroundWorker _phoneWorker;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem activéToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toucheToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem f2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem f3ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem f4ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem f5ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem f6ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem f7ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem f8ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem f9ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem f10ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem f11ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem f12ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem quitterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem f1ToolStripMenuItem;
        private System.ComponentModel.BackgroundWorker _nameWorker;

    }
}
