namespace Cep.Ekr.App
{
    partial class frmNastavenia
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
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.bbiUlozit = new DevExpress.XtraBars.BarButtonItem();
            this.bbiZatvorit = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.pgNastavenia = new System.Windows.Forms.PropertyGrid();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbon.ExpandCollapseItem,
            this.bbiUlozit,
            this.bbiZatvorit});
            this.ribbon.Location = new System.Drawing.Point(0, 0);
            this.ribbon.MaxItemId = 3;
            this.ribbon.Name = "ribbon";
            this.ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.ribbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowToolbarCustomizeItem = false;
            this.ribbon.Size = new System.Drawing.Size(700, 122);
            this.ribbon.Toolbar.ShowCustomizeItem = false;
            // 
            // bbiUlozit
            // 
            this.bbiUlozit.AccessibleName = "bbiUlozit";
            this.bbiUlozit.Caption = "Uložiť";
            this.bbiUlozit.Id = 1;
            this.bbiUlozit.ImageOptions.Image = global::Cep.Ekr.App.Properties.Resources.save_32x32;
            this.bbiUlozit.Name = "bbiUlozit";
            this.bbiUlozit.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bbiUlozit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiUlozit_ItemClick);
            // 
            // bbiZatvorit
            // 
            this.bbiZatvorit.AccessibleName = "bbiZatvorit";
            this.bbiZatvorit.Caption = "Zatvoriť";
            this.bbiZatvorit.Id = 2;
            this.bbiZatvorit.ImageOptions.Image = global::Cep.Ekr.App.Properties.Resources.close_32x321;
            this.bbiZatvorit.Name = "bbiZatvorit";
            this.bbiZatvorit.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bbiZatvorit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiZatvorit_ItemClick);
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup1});
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Text = "Main";
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.ItemLinks.Add(this.bbiUlozit);
            this.ribbonPageGroup1.ItemLinks.Add(this.bbiZatvorit);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.ShowCaptionButton = false;
            this.ribbonPageGroup1.Text = "Akcie pre záložku";
            // 
            // pgNastavenia
            // 
            this.pgNastavenia.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pgNastavenia.HelpVisible = false;
            this.pgNastavenia.Name = "pgNastavenia";
            this.pgNastavenia.ToolbarVisible = false;
            // 
            // frmNastavenia
            // 
            this.AccessibleName = "frmNastavenia";
            this.ClientSize = new System.Drawing.Size(700, 400);
            this.Controls.Add(this.pgNastavenia);
            this.Controls.Add(this.ribbon);
            this.Name = "frmNastavenia";
            this.Ribbon = this.ribbon;
            this.Text = "Nastavenia";
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private DevExpress.XtraBars.BarButtonItem bbiUlozit;
        private DevExpress.XtraBars.BarButtonItem bbiZatvorit;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private System.Windows.Forms.PropertyGrid pgNastavenia;
    }
}
