namespace ComputerSetup
{
    partial class ComputerSetup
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
            this.ListPnl = new System.Windows.Forms.Panel();
            this.StartBtn = new System.Windows.Forms.Button();
            this.SelectAllPnl = new System.Windows.Forms.Panel();
            this.SelectAllChk = new System.Windows.Forms.CheckBox();
            this.SelectAllPnl.SuspendLayout();
            this.SuspendLayout();
            // 
            // ListPnl
            // 
            this.ListPnl.AutoScroll = true;
            this.ListPnl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ListPnl.Location = new System.Drawing.Point(14, 63);
            this.ListPnl.Name = "ListPnl";
            this.ListPnl.Size = new System.Drawing.Size(254, 246);
            this.ListPnl.TabIndex = 0;
            // 
            // StartBtn
            // 
            this.StartBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 30F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.StartBtn.Location = new System.Drawing.Point(14, 315);
            this.StartBtn.Name = "StartBtn";
            this.StartBtn.Size = new System.Drawing.Size(254, 56);
            this.StartBtn.TabIndex = 1;
            this.StartBtn.Text = "Start";
            this.StartBtn.UseVisualStyleBackColor = true;
            this.StartBtn.Click += new System.EventHandler(this.StartBtn_Click);
            // 
            // SelectAllPnl
            // 
            this.SelectAllPnl.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.SelectAllPnl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.SelectAllPnl.Controls.Add(this.SelectAllChk);
            this.SelectAllPnl.Location = new System.Drawing.Point(14, 12);
            this.SelectAllPnl.Name = "SelectAllPnl";
            this.SelectAllPnl.Size = new System.Drawing.Size(253, 41);
            this.SelectAllPnl.TabIndex = 3;
            // 
            // SelectAllChk
            // 
            this.SelectAllChk.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.SelectAllChk.Checked = true;
            this.SelectAllChk.CheckState = System.Windows.Forms.CheckState.Checked;
            this.SelectAllChk.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SelectAllChk.Location = new System.Drawing.Point(7, 3);
            this.SelectAllChk.Name = "SelectAllChk";
            this.SelectAllChk.Size = new System.Drawing.Size(239, 31);
            this.SelectAllChk.TabIndex = 0;
            this.SelectAllChk.Text = "Actions to Run";
            this.SelectAllChk.UseVisualStyleBackColor = false;
            this.SelectAllChk.CheckedChanged += new System.EventHandler(this.SelectAllChk_CheckedChanged);
            // 
            // ComputerSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(280, 391);
            this.Controls.Add(this.SelectAllPnl);
            this.Controls.Add(this.StartBtn);
            this.Controls.Add(this.ListPnl);
            this.MaximumSize = new System.Drawing.Size(296, 430);
            this.MinimumSize = new System.Drawing.Size(296, 430);
            this.Name = "ComputerSetup";
            this.Text = "Computer Setup";
            this.Load += new System.EventHandler(this.ComputerSetup_Load);
            this.SelectAllPnl.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button StartBtn;
        private System.Windows.Forms.Panel SelectAllPnl;
        public System.Windows.Forms.Panel ListPnl;
        private System.Windows.Forms.CheckBox SelectAllChk;
    }
}
