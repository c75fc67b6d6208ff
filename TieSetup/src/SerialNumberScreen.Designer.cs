using System.Windows.Forms;

namespace TieSetup
{
    partial class SerialNumberScreen
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            lblserialtext1 = new System.Windows.Forms.Label();
            lblserialtext2 = new System.Windows.Forms.Label();
            lblserialtext3 = new System.Windows.Forms.Label();
            txtSerialnumber = new System.Windows.Forms.TextBox();
            SuspendLayout();
            // 
            // lblserialtext1
            // 
            lblserialtext1.Location = new System.Drawing.Point(29, 28);
            lblserialtext1.Name = "lblserialtext1";
            lblserialtext1.Size = new System.Drawing.Size(394, 54);
            lblserialtext1.TabIndex = 1;
            lblserialtext1.Text = "";
            // 
            // lblserialtext2
            // 
            lblserialtext2.Location = new System.Drawing.Point(29, 95);
            lblserialtext2.Name = "lblserialtext2";
            lblserialtext2.Size = new System.Drawing.Size(394, 13);
            lblserialtext2.TabIndex = 2;
            lblserialtext2.Text = "";
            // 
            // lblserialtext3
            // 
            lblserialtext3.Location = new System.Drawing.Point(29, 174);
            lblserialtext3.Name = "lblserialtext3";
            lblserialtext3.Size = new System.Drawing.Size(394, 49);
            lblserialtext3.TabIndex = 3;
            lblserialtext3.Text = "";
            // 
            // txtSerialnumber
            // 
            txtSerialnumber.Location = new System.Drawing.Point(32, 126);
            txtSerialnumber.Name = "txtSerialnumber";
            txtSerialnumber.Size = new System.Drawing.Size(312, 20);
            txtSerialnumber.TabIndex = 4;
            // 
            // SerialNumberScreen
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 15F);
            ClientSize = new System.Drawing.Size(460, 280);
            Controls.Add(txtSerialnumber);
            Controls.Add(lblserialtext3);
            Controls.Add(lblserialtext2);
            Controls.Add(lblserialtext1);
            Name = "SerialNumberScreen";
            Controls.SetChildIndex(lblserialtext1, 0);
            Controls.SetChildIndex(lblserialtext2, 0);
            Controls.SetChildIndex(lblserialtext3, 0);
            Controls.SetChildIndex(txtSerialnumber, 0);
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion

        private Label lblserialtext2;
        private Label lblserialtext3;
        private TextBox txtSerialnumber;
        private Label lblserialtext1;

    }
}
