namespace TieSetup
{
    partial class WelcomeScreen
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblWelcome = new System.Windows.Forms.Label();
            this.lblAdditional = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblWelcome
            // 
            this.lblWelcome.Location = new System.Drawing.Point(32, 30);
            this.lblWelcome.Name = "lblWelcome";
            this.lblWelcome.Size = new System.Drawing.Size(378, 71);
            this.lblWelcome.TabIndex = 1;
            // 
            // lblAdditional
            // 
            this.lblAdditional.Location = new System.Drawing.Point(32, 132);
            this.lblAdditional.Name = "lblAdditional";
            this.lblAdditional.Size = new System.Drawing.Size(378, 97);
            this.lblAdditional.TabIndex = 2;
            // 
            // WelcomeScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 15F);
            this.ClientSize = new System.Drawing.Size(446, 280);
            this.Controls.Add(this.lblAdditional);
            this.Controls.Add(this.lblWelcome);
            this.Name = "WelcomeScreen";
            this.Controls.SetChildIndex(this.lblWelcome, 0);
            this.Controls.SetChildIndex(this.lblAdditional, 0);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblAdditional;
        private System.Windows.Forms.Label lblWelcome;
    }
}
