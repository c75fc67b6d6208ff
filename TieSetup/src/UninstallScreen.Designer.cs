using System.Windows.Forms;

namespace TieSetup
{
    partial class UninstallScreen
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            lblUninstall1 = new System.Windows.Forms.Label();
            radioRepair = new System.Windows.Forms.RadioButton();
            radioInstall = new System.Windows.Forms.RadioButton();
            radioUninstall = new System.Windows.Forms.RadioButton();
            SuspendLayout();
            // 
            // lblUninstall1
            // 
            lblUninstall1.Location = new System.Drawing.Point(22, 24);
            lblUninstall1.Name = "lblUninstall1";
            lblUninstall1.Size = new System.Drawing.Size(404, 83);
            lblUninstall1.TabIndex = 4;
            // 
            // radioRepair
            // 
            radioRepair.AutoSize = true;
            radioRepair.Location = new System.Drawing.Point(25, 120);
            radioRepair.Name = "radioRepair";
            radioRepair.Size = new System.Drawing.Size(55, 19);
            radioRepair.TabIndex = 5;
            radioRepair.TabStop = true;
            radioRepair.Text = "Repair";
            radioRepair.UseVisualStyleBackColor = true;
            radioRepair.CheckedChanged += radioRepair_CheckedChanged;
            // 
            // radioInstall
            // 
            radioInstall.AutoSize = true;
            radioInstall.Location = new System.Drawing.Point(25, 157);
            radioInstall.Name = "radioInstall";
            radioInstall.Size = new System.Drawing.Size(98, 19);
            radioInstall.TabIndex = 6;
            radioInstall.TabStop = true;
            radioInstall.Text = "New Installation";
            radioInstall.UseVisualStyleBackColor = true;
            radioInstall.CheckedChanged += radioRepair_CheckedChanged;
            // 
            // radioUninstall
            // 
            radioUninstall.AutoSize = true;
            radioUninstall.Location = new System.Drawing.Point(25, 194);
            radioUninstall.Name = "radioUninstall";
            radioUninstall.Size = new System.Drawing.Size(116, 19);
            radioUninstall.TabIndex = 7;
            radioUninstall.TabStop = true;
            radioUninstall.Text = "Remove Installation";
            radioUninstall.UseVisualStyleBackColor = true;
            radioUninstall.CheckedChanged += radioRepair_CheckedChanged;
            // 
            // UninstallScreen
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 15F);
            ClientSize = new System.Drawing.Size(460, 280);
            Controls.Add(radioUninstall);
            Controls.Add(radioInstall);
            Controls.Add(radioRepair);
            Controls.Add(lblUninstall1);
            Name = "UninstallScreen";
            Controls.SetChildIndex(lblUninstall1, 0);
            Controls.SetChildIndex(radioRepair, 0);
            Controls.SetChildIndex(radioInstall, 0);
            Controls.SetChildIndex(radioUninstall, 0);
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion

        private Label lblUninstall1;
        private RadioButton radioRepair;
        private RadioButton radioInstall;
        private RadioButton radioUninstall;

    }
}
