namespace TieSetup
{
    partial class RollbackScreen
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            progressBar1 = new System.Windows.Forms.ProgressBar();
            lblRollback = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            SuspendLayout();
            // 
            // progressBar1
            // 
            progressBar1.Location = new System.Drawing.Point(70, 167);
            progressBar1.Name = "progressBar1";
            progressBar1.Size = new System.Drawing.Size(320, 23);
            progressBar1.TabIndex = 4;
            // 
            // lblRollback
            // 
            lblRollback.Location = new System.Drawing.Point(70, 43);
            lblRollback.Name = "lblRollback";
            lblRollback.Size = new System.Drawing.Size(320, 65);
            lblRollback.TabIndex = 5;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(70, 148);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(54, 15);
            label1.TabIndex = 6;
            label1.Text = "Progress :";
            // 
            // RollbackScreen
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 15F);
            ClientSize = new System.Drawing.Size(460, 280);
            Controls.Add(label1);
            Controls.Add(lblRollback);
            Controls.Add(progressBar1);
            Name = "RollbackScreen";
            Controls.SetChildIndex(progressBar1, 0);
            Controls.SetChildIndex(lblRollback, 0);
            Controls.SetChildIndex(label1, 0);
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label lblRollback;
        private System.Windows.Forms.Label label1;
    }
}
