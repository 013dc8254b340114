namespace Cep.Ekr.App
{
    partial class frmDetailPodaniaZasielky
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
            this.bbiZatvorit = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.pgUdaje = new System.Windows.Forms.PropertyGrid();
            this.lbDokumenty = new System.Windows.Forms.ListBox();
            this.teDokument = new System.Windows.Forms.TextBox();
            this.pdfViewer = new DevExpress.XtraPdfViewer.PdfViewer();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciUdaje = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciDokumenty = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciDokument = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciPdfViewer = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciUdaje)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDokumenty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDokument)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPdfViewer)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbon.ExpandCollapseItem,
            this.bbiZatvorit});
            this.ribbon.Location = new System.Drawing.Point(0, 0);
            this.ribbon.MaxItemId = 2;
            this.ribbon.Name = "ribbon";
            this.ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.ribbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowToolbarCustomizeItem = false;
            this.ribbon.Size = new System.Drawing.Size(900, 122);
            this.ribbon.Toolbar.ShowCustomizeItem = false;
            // 
            // bbiZatvorit
            // 
            this.bbiZatvorit.AccessibleName = "bbiZatvorit";
            this.bbiZatvorit.Caption = "Zatvoriť";
            this.bbiZatvorit.Id = 1;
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
            this.ribbonPageGroup1.ItemLinks.Add(this.bbiZatvorit);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.ShowCaptionButton = false;
            this.ribbonPageGroup1.Text = "Akcie pre záložku";
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.pgUdaje);
            this.layoutControl1.Controls.Add(this.lbDokumenty);
            this.layoutControl1.Controls.Add(this.teDokument);
            this.layoutControl1.Controls.Add(this.pdfViewer);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 122);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(900, 520);
            this.layoutControl1.TabIndex = 1;
            // 
            // pgUdaje
            // 
            this.pgUdaje.HelpVisible = false;
            this.pgUdaje.Name = "pgUdaje";
            this.pgUdaje.ToolbarVisible = false;
            // 
            // lbDokumenty
            // 
            this.lbDokumenty.Name = "lbDokumenty";
            this.lbDokumenty.SelectedIndexChanged += new System.EventHandler(this.lbDokumenty_SelectedIndexChanged);
            // 
            // teDokument
            // 
            this.teDokument.Multiline = true;
            this.teDokument.Name = "teDokument";
            this.teDokument.ReadOnly = true;
            this.teDokument.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.teDokument.WordWrap = false;
            // 
            // pdfViewer
            // 
            this.pdfViewer.Name = "pdfViewer";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciUdaje,
            this.lciDokumenty,
            this.lciDokument,
            this.lciPdfViewer});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(900, 520);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lciUdaje
            // 
            this.lciUdaje.Control = this.pgUdaje;
            this.lciUdaje.Location = new System.Drawing.Point(0, 0);
            this.lciUdaje.Name = "lciUdaje";
            this.lciUdaje.Size = new System.Drawing.Size(880, 150);
            this.lciUdaje.Text = "Údaje";
            this.lciUdaje.TextSize = new System.Drawing.Size(60, 13);
            // 
            // lciDokumenty
            // 
            this.lciDokumenty.Control = this.lbDokumenty;
            this.lciDokumenty.Location = new System.Drawing.Point(0, 150);
            this.lciDokumenty.Name = "lciDokumenty";
            this.lciDokumenty.Size = new System.Drawing.Size(880, 60);
            this.lciDokumenty.Text = "Dokumenty";
            this.lciDokumenty.TextSize = new System.Drawing.Size(60, 13);
            // 
            // lciDokument
            // 
            this.lciDokument.Control = this.teDokument;
            this.lciDokument.Location = new System.Drawing.Point(0, 210);
            this.lciDokument.Name = "lciDokument";
            this.lciDokument.Size = new System.Drawing.Size(880, 290);
            this.lciDokument.TextSize = new System.Drawing.Size(0, 0);
            this.lciDokument.TextVisible = false;
            // 
            // lciPdfViewer
            // 
            this.lciPdfViewer.Control = this.pdfViewer;
            this.lciPdfViewer.Location = new System.Drawing.Point(0, 210);
            this.lciPdfViewer.Name = "lciPdfViewer";
            this.lciPdfViewer.Size = new System.Drawing.Size(880, 290);
            this.lciPdfViewer.TextSize = new System.Drawing.Size(0, 0);
            this.lciPdfViewer.TextVisible = false;
            // 
            // frmDetailPodaniaZasielky
            // 
            this.AccessibleName = "frmDetailPodaniaZasielky";
            this.ClientSize = new System.Drawing.Size(900, 642);
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.ribbon);
            this.Name = "frmDetailPodaniaZasielky";
            this.Ribbon = this.ribbon;
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciUdaje)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDokumenty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDokument)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPdfViewer)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private DevExpress.XtraBars.BarButtonItem bbiZatvorit;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private System.Windows.Forms.PropertyGrid pgUdaje;
        private System.Windows.Forms.ListBox lbDokumenty;
        private System.Windows.Forms.TextBox teDokument;
        private DevExpress.XtraPdfViewer.PdfViewer pdfViewer;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem lciUdaje;
        private DevExpress.XtraLayout.LayoutControlItem lciDokumenty;
        private DevExpress.XtraLayout.LayoutControlItem lciDokument;
        private DevExpress.XtraLayout.LayoutControlItem lciPdfViewer;
    }
}
