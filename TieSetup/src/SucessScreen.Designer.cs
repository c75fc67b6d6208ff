namespace TieSetup
{
    partial class SucessScreen
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblSuccessText1 = new System.Windows.Forms.Label();
            this.lblSuccessText2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblSuccessText1
            // 
            this.lblSuccessText1.Location = new System.Drawing.Point(35, 41);
            this.lblSuccessText1.Name = "lblSuccessText1";
            this.lblSuccessText1.Size = new System.Drawing.Size(390, 85);
            this.lblSuccessText1.TabIndex = 4;
            // 
            // lblSuccessText2
            // 
            this.lblSuccessText2.Location = new System.Drawing.Point(38, 144);
            this.lblSuccessText2.Name = "lblSuccessText2";
            this.lblSuccessText2.Size = new System.Drawing.Size(387, 75);
            this.lblSuccessText2.TabIndex = 5;
            // 
            // SucessScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 15F);
            this.ClientSize = new System.Drawing.Size(460, 280);
            this.Controls.Add(this.lblSuccessText2);
            this.Controls.Add(this.lblSuccessText1);
            this.Name = "SucessScreen";
            this.Controls.SetChildIndex(this.lblSuccessText1, 0);
            this.Controls.SetChildIndex(this.lblSuccessText2, 0);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblSuccessText1;
        private System.Windows.Forms.Label lblSuccessText2;
    }
}
