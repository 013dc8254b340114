namespace Cep.Ekr.App
{
    partial class frmCakajte
    {
        private System.ComponentModel.IContainer components = null;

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
            this.lblNadpis = new System.Windows.Forms.Label();
            this.lblPopis = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblNadpis
            // 
            this.lblNadpis.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblNadpis.Location = new System.Drawing.Point(12, 12);
            this.lblNadpis.Name = "lblNadpis";
            this.lblNadpis.Size = new System.Drawing.Size(296, 22);
            this.lblNadpis.Text = "Čakajte prosím";
            // 
            // lblPopis
            // 
            this.lblPopis.Location = new System.Drawing.Point(12, 40);
            this.lblPopis.Name = "lblPopis";
            this.lblPopis.Size = new System.Drawing.Size(296, 22);
            this.lblPopis.Text = "Prebieha spracovanie...";
            // 
            // frmCakajte
            // 
            this.ClientSize = new System.Drawing.Size(320, 74);
            this.ControlBox = false;
            this.Controls.Add(this.lblNadpis);
            this.Controls.Add(this.lblPopis);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmCakajte";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Cep.Ekr.App";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblNadpis;
        private System.Windows.Forms.Label lblPopis;
    }
}
