namespace Cep.Ekr.App
{
    partial class frmMenoHeslo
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
            this.components = new System.ComponentModel.Container();
            this.lblMeno = new System.Windows.Forms.Label();
            this.teMeno = new DevExpress.XtraEditors.TextEdit();
            this.lblHeslo = new System.Windows.Forms.Label();
            this.teHeslo = new DevExpress.XtraEditors.TextEdit();
            this.btnPrihlasit = new System.Windows.Forms.Button();
            this.btnZrusit = new System.Windows.Forms.Button();
            this.dxValidationProvider = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
            this.SuspendLayout();
            // 
            // lblMeno
            // 
            this.lblMeno.Location = new System.Drawing.Point(12, 15);
            this.lblMeno.Name = "lblMeno";
            this.lblMeno.Size = new System.Drawing.Size(80, 20);
            this.lblMeno.Text = "*Meno:";
            // 
            // teMeno
            // 
            this.teMeno.Location = new System.Drawing.Point(98, 12);
            this.teMeno.Name = "teMeno";
            this.teMeno.Size = new System.Drawing.Size(200, 20);
            this.teMeno.TabIndex = 0;
            // 
            // lblHeslo
            // 
            this.lblHeslo.Location = new System.Drawing.Point(12, 45);
            this.lblHeslo.Name = "lblHeslo";
            this.lblHeslo.Size = new System.Drawing.Size(80, 20);
            this.lblHeslo.Text = "Heslo:";
            // 
            // teHeslo
            // 
            this.teHeslo.Location = new System.Drawing.Point(98, 42);
            this.teHeslo.Name = "teHeslo";
            this.teHeslo.Properties.PasswordChar = '*';
            this.teHeslo.Size = new System.Drawing.Size(200, 20);
            this.teHeslo.TabIndex = 1;
            // 
            // btnPrihlasit
            // 
            this.btnPrihlasit.Location = new System.Drawing.Point(98, 78);
            this.btnPrihlasit.Name = "btnPrihlasit";
            this.btnPrihlasit.Size = new System.Drawing.Size(97, 26);
            this.btnPrihlasit.TabIndex = 2;
            this.btnPrihlasit.Text = "Prihlásiť";
            this.btnPrihlasit.Click += new System.EventHandler(this.btnPrihlasit_Click);
            // 
            // btnZrusit
            // 
            this.btnZrusit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnZrusit.Location = new System.Drawing.Point(201, 78);
            this.btnZrusit.Name = "btnZrusit";
            this.btnZrusit.Size = new System.Drawing.Size(97, 26);
            this.btnZrusit.TabIndex = 3;
            this.btnZrusit.Text = "Zrušiť";
            // 
            // frmMenoHeslo
            // 
            this.AcceptButton = this.btnPrihlasit;
            this.CancelButton = this.btnZrusit;
            this.ClientSize = new System.Drawing.Size(314, 116);
            this.Controls.Add(this.lblMeno);
            this.Controls.Add(this.teMeno);
            this.Controls.Add(this.lblHeslo);
            this.Controls.Add(this.teHeslo);
            this.Controls.Add(this.btnPrihlasit);
            this.Controls.Add(this.btnZrusit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMenoHeslo";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Prihlásenie menom a heslom";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblMeno;
        private DevExpress.XtraEditors.TextEdit teMeno;
        private System.Windows.Forms.Label lblHeslo;
        private DevExpress.XtraEditors.TextEdit teHeslo;
        private System.Windows.Forms.Button btnPrihlasit;
        private System.Windows.Forms.Button btnZrusit;
        private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider dxValidationProvider;
    }
}
