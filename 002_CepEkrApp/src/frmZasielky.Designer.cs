namespace Cep.Ekr.App
{
    partial class frmZasielky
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmZasielky));
            this.ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup3 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.bbiVyhladat = new DevExpress.XtraBars.BarButtonItem();
            this.bbiOtvorit = new DevExpress.XtraBars.BarButtonItem();
            this.bbiZasielky = new DevExpress.XtraBars.BarButtonItem();
            this.bbiZatvorit = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.mruStrukturaDorucovania = new DevExpress.XtraEditors.MRUEdit();
            this.teIdentifikatorPodania = new DevExpress.XtraEditors.TextEdit();
            this.ucPager1 = new Cep.Ekr.App.ucPager();
            this.mruIdentifikator = new DevExpress.XtraEditors.MRUEdit();
            this.teEvidencneCislo = new DevExpress.XtraEditors.TextEdit();
            this.teIdentifikatorBiznisPripadu = new DevExpress.XtraEditors.TextEdit();
            this.lueTypZasielky = new DevExpress.XtraEditors.LookUpEdit();
            this.deDatumPodaniaOd = new DevExpress.XtraEditors.DateEdit();
            this.deDatumPodaniaDo = new DevExpress.XtraEditors.DateEdit();
            this.luePrecitana = new DevExpress.XtraEditors.LookUpEdit();
            this.bsPrecitana = new System.Windows.Forms.BindingSource(this.components);
            this.gcMain = new DevExpress.XtraGrid.GridControl();
            this.bsZasielky = new System.Windows.Forms.BindingSource(this.components);
            this.gvMain = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colConsignmentIdentifier = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colConsignmentExternalCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colConsignmentTypeName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBusinessIdentifier = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colConsignmentDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedDateTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsRead = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem6 = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPage2 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup4 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonStatusBar1 = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciStrukturaDorucovania = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciEvidencneCislo = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup4 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.dxValidationProvider = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mruStrukturaDorucovania.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teIdentifikatorPodania.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mruIdentifikator.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teEvidencneCislo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teIdentifikatorBiznisPripadu.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueTypZasielky.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDatumPodaniaOd.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDatumPodaniaOd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDatumPodaniaDo.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDatumPodaniaDo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luePrecitana.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsPrecitana)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsZasielky)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciStrukturaDorucovania)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciEvidencneCislo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbonPageGroup2
            // 
            this.ribbonPageGroup2.Name = "ribbonPageGroup2";
            this.ribbonPageGroup2.ShowCaptionButton = false;
            this.ribbonPageGroup2.Text = "Akcie";
            // 
            // ribbonPageGroup3
            // 
            this.ribbonPageGroup3.Name = "ribbonPageGroup3";
            this.ribbonPageGroup3.ShowCaptionButton = false;
            this.ribbonPageGroup3.Text = "Akcie";
            // 
            // ribbon
            // 
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbon.ExpandCollapseItem,
            this.bbiVyhladat,
            this.bbiOtvorit,
            this.bbiZasielky,
            this.bbiZatvorit,
            this.barButtonItem1});
            this.ribbon.Location = new System.Drawing.Point(0, 0);
            this.ribbon.MaxItemId = 6;
            this.ribbon.Name = "ribbon";
            this.ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.ribbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Hide;
            this.ribbon.ShowToolbarCustomizeItem = false;
            this.ribbon.Size = new System.Drawing.Size(900, 122);
            this.ribbon.StatusBar = this.ribbonStatusBar;
            this.ribbon.Toolbar.ShowCustomizeItem = false;
            // 
            // bbiVyhladat
            // 
            this.bbiVyhladat.AccessibleName = "bbiVyhladat";
            this.bbiVyhladat.Caption = "Vyhľadať";
            this.bbiVyhladat.Id = 1;
            this.bbiVyhladat.ImageOptions.Image = global::Cep.Ekr.App.Properties.Resources.find_32x32;
            this.bbiVyhladat.Name = "bbiVyhladat";
            this.bbiVyhladat.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bbiVyhladat.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiVyhladat_ItemClick);
            // 
            // bbiOtvorit
            // 
            this.bbiOtvorit.AccessibleName = "bbiOtvorit";
            this.bbiOtvorit.Caption = "Otvoriť";
            this.bbiOtvorit.Enabled = false;
            this.bbiOtvorit.Id = 2;
            this.bbiOtvorit.ImageOptions.Image = global::Cep.Ekr.App.Properties.Resources.opendoc_32x32;
            this.bbiOtvorit.Name = "bbiOtvorit";
            this.bbiOtvorit.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bbiOtvorit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiOtvorit_ItemClick);
            // 
            // bbiZasielky
            // 
            this.bbiZasielky.Caption = "Zásielky";
            this.bbiZasielky.Enabled = false;
            this.bbiZasielky.Id = 3;
            this.bbiZasielky.ImageOptions.Image = global::Cep.Ekr.App.Properties.Resources.listbox_32x32;
            this.bbiZasielky.Name = "bbiZasielky";
            this.bbiZasielky.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // bbiZatvorit
            // 
            this.bbiZatvorit.AccessibleName = "bbiZatvorit";
            this.bbiZatvorit.Caption = "Zatvoriť";
            this.bbiZatvorit.Id = 4;
            this.bbiZatvorit.ImageOptions.Image = global::Cep.Ekr.App.Properties.Resources.close_32x321;
            this.bbiZatvorit.Name = "bbiZatvorit";
            this.bbiZatvorit.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bbiZatvorit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiZatvorit_ItemClick);
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "barButtonItem1";
            this.barButtonItem1.Id = 5;
            this.barButtonItem1.ImageOptions.Image = global::Cep.Ekr.App.Properties.Resources.adateoccurring_16x16;
            this.barButtonItem1.Name = "barButtonItem1";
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
            this.ribbonPageGroup1.ItemLinks.Add(this.bbiVyhladat);
            this.ribbonPageGroup1.ItemLinks.Add(this.bbiOtvorit);
            this.ribbonPageGroup1.ItemLinks.Add(this.bbiZatvorit);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.ShowCaptionButton = false;
            this.ribbonPageGroup1.Text = "Akcie pre záložku";
            // 
            // ribbonStatusBar
            // 
            this.ribbonStatusBar.AccessibleName = "ribbonStatusBar";
            this.ribbonStatusBar.Location = new System.Drawing.Point(0, 636);
            this.ribbonStatusBar.Name = "ribbonStatusBar";
            this.ribbonStatusBar.Ribbon = this.ribbon;
            this.ribbonStatusBar.Size = new System.Drawing.Size(900, 31);
            this.ribbonStatusBar.Visible = false;
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.mruStrukturaDorucovania);
            this.layoutControl1.Controls.Add(this.teIdentifikatorPodania);
            this.layoutControl1.Controls.Add(this.ucPager1);
            this.layoutControl1.Controls.Add(this.mruIdentifikator);
            this.layoutControl1.Controls.Add(this.teEvidencneCislo);
            this.layoutControl1.Controls.Add(this.teIdentifikatorBiznisPripadu);
            this.layoutControl1.Controls.Add(this.lueTypZasielky);
            this.layoutControl1.Controls.Add(this.deDatumPodaniaOd);
            this.layoutControl1.Controls.Add(this.deDatumPodaniaDo);
            this.layoutControl1.Controls.Add(this.luePrecitana);
            this.layoutControl1.Controls.Add(this.gcMain);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 122);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(900, 514);
            this.layoutControl1.TabIndex = 4;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // mruStrukturaDorucovania
            // 
            this.mruStrukturaDorucovania.Location = new System.Drawing.Point(655, 114);
            this.mruStrukturaDorucovania.Name = "mruStrukturaDorucovania";
            this.mruStrukturaDorucovania.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Clear)});
            this.mruStrukturaDorucovania.Size = new System.Drawing.Size(221, 20);
            this.mruStrukturaDorucovania.StyleController = this.layoutControl1;
            this.mruStrukturaDorucovania.TabIndex = 14;
            // 
            // teIdentifikatorPodania
            // 
            this.teIdentifikatorPodania.Location = new System.Drawing.Point(655, 90);
            this.teIdentifikatorPodania.Name = "teIdentifikatorPodania";
            this.teIdentifikatorPodania.Size = new System.Drawing.Size(221, 20);
            this.teIdentifikatorPodania.StyleController = this.layoutControl1;
            this.teIdentifikatorPodania.TabIndex = 13;
            // 
            // ucPager1
            // 
            this.ucPager1.Location = new System.Drawing.Point(24, 463);
            this.ucPager1.Margin = new System.Windows.Forms.Padding(4);
            this.ucPager1.MaximumSize = new System.Drawing.Size(0, 27);
            this.ucPager1.MinimumSize = new System.Drawing.Size(0, 27);
            this.ucPager1.Name = "ucPager1";
            this.ucPager1.PagingOptions = "20;50";
            this.ucPager1.Size = new System.Drawing.Size(852, 27);
            this.ucPager1.TabIndex = 12;
            this.ucPager1.PageChanged += new Cep.Ekr.App.ucPager.DPageChanged(this.ucPager1_PageChanged);
            this.ucPager1.PageSizeChanged += new Cep.Ekr.App.ucPager.DPageSizeChanged(this.ucPager1_PageSizeChanged);
            // 
            // mruIdentifikator
            // 
            this.mruIdentifikator.Location = new System.Drawing.Point(227, 42);
            this.mruIdentifikator.Name = "mruIdentifikator";
            this.mruIdentifikator.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Clear)});
            this.mruIdentifikator.Size = new System.Drawing.Size(221, 20);
            this.mruIdentifikator.StyleController = this.layoutControl1;
            this.mruIdentifikator.TabIndex = 4;
            // 
            // teEvidencneCislo
            // 
            this.teEvidencneCislo.Location = new System.Drawing.Point(655, 138);
            this.teEvidencneCislo.Name = "teEvidencneCislo";
            this.teEvidencneCislo.Size = new System.Drawing.Size(221, 20);
            this.teEvidencneCislo.StyleController = this.layoutControl1;
            this.teEvidencneCislo.TabIndex = 5;
            // 
            // teIdentifikatorBiznisPripadu
            // 
            this.teIdentifikatorBiznisPripadu.Location = new System.Drawing.Point(227, 66);
            this.teIdentifikatorBiznisPripadu.Name = "teIdentifikatorBiznisPripadu";
            this.teIdentifikatorBiznisPripadu.Size = new System.Drawing.Size(221, 20);
            this.teIdentifikatorBiznisPripadu.StyleController = this.layoutControl1;
            this.teIdentifikatorBiznisPripadu.TabIndex = 6;
            // 
            // lueTypZasielky
            // 
            this.lueTypZasielky.Location = new System.Drawing.Point(227, 90);
            this.lueTypZasielky.Name = "lueTypZasielky";
            this.lueTypZasielky.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Clear)});
            this.lueTypZasielky.Properties.NullText = "--Všetky--";
            this.lueTypZasielky.Size = new System.Drawing.Size(221, 20);
            this.lueTypZasielky.StyleController = this.layoutControl1;
            this.lueTypZasielky.TabIndex = 8;
            this.lueTypZasielky.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.lue_ButtonClick);
            // 
            // deDatumPodaniaOd
            // 
            this.deDatumPodaniaOd.EditValue = null;
            this.deDatumPodaniaOd.Location = new System.Drawing.Point(655, 42);
            this.deDatumPodaniaOd.Name = "deDatumPodaniaOd";
            this.deDatumPodaniaOd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Clear)});
            this.deDatumPodaniaOd.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Clear)});
            this.deDatumPodaniaOd.Size = new System.Drawing.Size(221, 20);
            this.deDatumPodaniaOd.StyleController = this.layoutControl1;
            this.deDatumPodaniaOd.TabIndex = 9;
            // 
            // deDatumPodaniaDo
            // 
            this.deDatumPodaniaDo.EditValue = null;
            this.deDatumPodaniaDo.Location = new System.Drawing.Point(655, 66);
            this.deDatumPodaniaDo.Name = "deDatumPodaniaDo";
            this.deDatumPodaniaDo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Clear)});
            this.deDatumPodaniaDo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Clear)});
            this.deDatumPodaniaDo.Size = new System.Drawing.Size(221, 20);
            this.deDatumPodaniaDo.StyleController = this.layoutControl1;
            this.deDatumPodaniaDo.TabIndex = 10;
            // 
            // luePrecitana
            // 
            this.luePrecitana.Location = new System.Drawing.Point(227, 114);
            this.luePrecitana.Name = "luePrecitana";
            this.luePrecitana.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Clear)});
            this.luePrecitana.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Description", "Name7")});
            this.luePrecitana.Properties.DataSource = this.bsPrecitana;
            this.luePrecitana.Properties.DisplayMember = "Description";
            this.luePrecitana.Properties.NullText = "--Všetky--";
            this.luePrecitana.Properties.ShowFooter = false;
            this.luePrecitana.Properties.ShowHeader = false;
            this.luePrecitana.Properties.ValueMember = "Code";
            this.luePrecitana.Size = new System.Drawing.Size(221, 20);
            this.luePrecitana.StyleController = this.layoutControl1;
            this.luePrecitana.TabIndex = 7;
            this.luePrecitana.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.lue_ButtonClick);
            // 
            // bsPrecitana
            // 
            this.bsPrecitana.DataSource = typeof(Cep.Ekr.App.Precitane);
            // 
            // gcMain
            // 
            this.gcMain.AccessibleName = "gcMain";
            this.gcMain.DataSource = this.bsZasielky;
            this.gcMain.Location = new System.Drawing.Point(24, 204);
            this.gcMain.MainView = this.gvMain;
            this.gcMain.MenuManager = this.ribbonControl1;
            this.gcMain.Name = "gcMain";
            this.gcMain.Size = new System.Drawing.Size(852, 255);
            this.gcMain.TabIndex = 11;
            this.gcMain.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMain});
            this.gcMain.DoubleClick += new System.EventHandler(this.gcMain_DoubleClick);
            // 
            // bsZasielky
            // 
            this.bsZasielky.ListChanged += new System.ComponentModel.ListChangedEventHandler(this.bsZasielky_ListChanged);
            // 
            // gvMain
            // 
            this.gvMain.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colConsignmentIdentifier,
            this.colConsignmentExternalCode,
            this.colConsignmentTypeName,
            this.colBusinessIdentifier,
            this.colConsignmentDescription,
            this.colCreatedDateTime,
            this.colIsRead});
            this.gvMain.GridControl = this.gcMain;
            this.gvMain.Name = "gvMain";
            this.gvMain.OptionsView.ShowGroupPanel = false;
            this.gvMain.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.gvMain_RowStyle);
            // 
            // colConsignmentIdentifier
            // 
            this.colConsignmentIdentifier.Caption = "Identifikátor";
            this.colConsignmentIdentifier.FieldName = "ConsignmentIdentifier";
            this.colConsignmentIdentifier.MaxWidth = 180;
            this.colConsignmentIdentifier.MinWidth = 150;
            this.colConsignmentIdentifier.Name = "colConsignmentIdentifier";
            this.colConsignmentIdentifier.OptionsColumn.ReadOnly = true;
            this.colConsignmentIdentifier.Visible = true;
            this.colConsignmentIdentifier.VisibleIndex = 0;
            this.colConsignmentIdentifier.Width = 150;
            // 
            // colConsignmentExternalCode
            // 
            this.colConsignmentExternalCode.Caption = "Externý kód typu zásielky";
            this.colConsignmentExternalCode.FieldName = "ConsignmentExternalCode";
            this.colConsignmentExternalCode.MaxWidth = 180;
            this.colConsignmentExternalCode.MinWidth = 150;
            this.colConsignmentExternalCode.Name = "colConsignmentExternalCode";
            this.colConsignmentExternalCode.OptionsColumn.AllowEdit = false;
            this.colConsignmentExternalCode.Visible = true;
            this.colConsignmentExternalCode.VisibleIndex = 1;
            this.colConsignmentExternalCode.Width = 150;
            // 
            // colConsignmentTypeName
            // 
            this.colConsignmentTypeName.Caption = "Názov typu zásielky";
            this.colConsignmentTypeName.FieldName = "ConsignmentTypeName";
            this.colConsignmentTypeName.MinWidth = 150;
            this.colConsignmentTypeName.Name = "colConsignmentTypeName";
            this.colConsignmentTypeName.OptionsColumn.AllowEdit = false;
            this.colConsignmentTypeName.Visible = true;
            this.colConsignmentTypeName.VisibleIndex = 2;
            this.colConsignmentTypeName.Width = 150;
            // 
            // colBusinessIdentifier
            // 
            this.colBusinessIdentifier.Caption = "Evidenčné číslo ZOT";
            this.colBusinessIdentifier.FieldName = "BusinessIdentifier";
            this.colBusinessIdentifier.MaxWidth = 180;
            this.colBusinessIdentifier.MinWidth = 150;
            this.colBusinessIdentifier.Name = "colBusinessIdentifier";
            this.colBusinessIdentifier.OptionsColumn.AllowEdit = false;
            this.colBusinessIdentifier.Visible = true;
            this.colBusinessIdentifier.VisibleIndex = 3;
            this.colBusinessIdentifier.Width = 150;
            // 
            // colConsignmentDescription
            // 
            this.colConsignmentDescription.Caption = "Identifikátor biznis prípadu";
            this.colConsignmentDescription.FieldName = "ConsignmentDescription";
            this.colConsignmentDescription.MaxWidth = 180;
            this.colConsignmentDescription.MinWidth = 150;
            this.colConsignmentDescription.Name = "colConsignmentDescription";
            this.colConsignmentDescription.OptionsColumn.AllowEdit = false;
            this.colConsignmentDescription.Visible = true;
            this.colConsignmentDescription.VisibleIndex = 4;
            this.colConsignmentDescription.Width = 150;
            // 
            // colCreatedDateTime
            // 
            this.colCreatedDateTime.AppearanceCell.Options.UseTextOptions = true;
            this.colCreatedDateTime.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colCreatedDateTime.AppearanceHeader.Options.UseTextOptions = true;
            this.colCreatedDateTime.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colCreatedDateTime.Caption = "Dátum a čas sprístupnenia";
            this.colCreatedDateTime.DisplayFormat.FormatString = "dd.MM.yyyy HH:mm";
            this.colCreatedDateTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colCreatedDateTime.FieldName = "CreatedDateTime";
            this.colCreatedDateTime.MaxWidth = 160;
            this.colCreatedDateTime.MinWidth = 120;
            this.colCreatedDateTime.Name = "colCreatedDateTime";
            this.colCreatedDateTime.OptionsColumn.AllowEdit = false;
            this.colCreatedDateTime.Visible = true;
            this.colCreatedDateTime.VisibleIndex = 5;
            this.colCreatedDateTime.Width = 120;
            // 
            // colIsRead
            // 
            this.colIsRead.FieldName = "IsRead";
            this.colIsRead.Name = "colIsRead";
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.ExpandCollapseItem.Id = 0;
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl1.ExpandCollapseItem,
            this.barButtonItem2,
            this.barButtonItem3,
            this.barButtonItem4,
            this.barButtonItem5,
            this.barButtonItem6});
            this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl1.MaxItemId = 6;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage2});
            this.ribbonControl1.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Hide;
            this.ribbonControl1.ShowToolbarCustomizeItem = false;
            this.ribbonControl1.Size = new System.Drawing.Size(987, 120);
            this.ribbonControl1.StatusBar = this.ribbonStatusBar1;
            this.ribbonControl1.Toolbar.ShowCustomizeItem = false;
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "Vyhľadať";
            this.barButtonItem2.Id = 1;
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // barButtonItem3
            // 
            this.barButtonItem3.Caption = "Otvoriť";
            this.barButtonItem3.Enabled = false;
            this.barButtonItem3.Id = 2;
            this.barButtonItem3.Name = "barButtonItem3";
            this.barButtonItem3.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // barButtonItem4
            // 
            this.barButtonItem4.Caption = "Zásielky";
            this.barButtonItem4.Enabled = false;
            this.barButtonItem4.Id = 3;
            this.barButtonItem4.Name = "barButtonItem4";
            this.barButtonItem4.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // barButtonItem5
            // 
            this.barButtonItem5.Caption = "Zatvoriť";
            this.barButtonItem5.Id = 4;
            this.barButtonItem5.Name = "barButtonItem5";
            this.barButtonItem5.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // barButtonItem6
            // 
            this.barButtonItem6.Caption = "barButtonItem1";
            this.barButtonItem6.Id = 5;
            this.barButtonItem6.Name = "barButtonItem6";
            // 
            // ribbonPage2
            // 
            this.ribbonPage2.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup4});
            this.ribbonPage2.Name = "ribbonPage2";
            this.ribbonPage2.Text = "ribbonPage1";
            // 
            // ribbonPageGroup4
            // 
            this.ribbonPageGroup4.ItemLinks.Add(this.barButtonItem2);
            this.ribbonPageGroup4.ItemLinks.Add(this.barButtonItem3);
            this.ribbonPageGroup4.ItemLinks.Add(this.barButtonItem4);
            this.ribbonPageGroup4.ItemLinks.Add(this.barButtonItem5);
            this.ribbonPageGroup4.Name = "ribbonPageGroup4";
            this.ribbonPageGroup4.ShowCaptionButton = false;
            this.ribbonPageGroup4.Text = "Akcie";
            // 
            // ribbonStatusBar1
            // 
            this.ribbonStatusBar1.Location = new System.Drawing.Point(0, 601);
            this.ribbonStatusBar1.Name = "ribbonStatusBar1";
            this.ribbonStatusBar1.Ribbon = this.ribbonControl1;
            this.ribbonStatusBar1.Size = new System.Drawing.Size(987, 27);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup3,
            this.layoutControlGroup4});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(900, 514);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlGroup3
            // 
            this.layoutControlGroup3.CustomizationFormText = "Vyhľadávacie kritériá";
            this.layoutControlGroup3.ExpandButtonVisible = true;
            this.layoutControlGroup3.ExpandOnDoubleClick = true;
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem6,
            this.layoutControlItem3,
            this.layoutControlItem7,
            this.layoutControlItem5,
            this.layoutControlItem10,
            this.layoutControlItem4,
            this.lciStrukturaDorucovania,
            this.lciEvidencneCislo});
            this.layoutControlGroup3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup3.Name = "layoutControlGroup3";
            this.layoutControlGroup3.Size = new System.Drawing.Size(880, 162);
            this.layoutControlGroup3.Text = "Vyhľadávacie kritériá";
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.AllowHtmlStringInCaption = true;
            this.layoutControlItem1.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem1.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem1.Control = this.mruIdentifikator;
            this.layoutControlItem1.CustomizationFormText = "Identifikátor EKR";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(428, 24);
            this.layoutControlItem1.Text = "<b><color=red>*</color></b> Identifikátor EKR";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(200, 13);
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem6.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem6.Control = this.deDatumPodaniaOd;
            this.layoutControlItem6.CustomizationFormText = "Dátum podania od";
            this.layoutControlItem6.Location = new System.Drawing.Point(428, 0);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(428, 24);
            this.layoutControlItem6.Text = "Dátum podania od";
            this.layoutControlItem6.TextSize = new System.Drawing.Size(200, 13);
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem3.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem3.Control = this.teIdentifikatorBiznisPripadu;
            this.layoutControlItem3.CustomizationFormText = "Identifikátor biznis prípadu";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(428, 24);
            this.layoutControlItem3.Text = "Identifikátor biznis prípadu";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(200, 13);
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem7.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem7.Control = this.deDatumPodaniaDo;
            this.layoutControlItem7.CustomizationFormText = "Dátum podania do";
            this.layoutControlItem7.Location = new System.Drawing.Point(428, 24);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(428, 24);
            this.layoutControlItem7.Text = "Dátum podania do";
            this.layoutControlItem7.TextSize = new System.Drawing.Size(200, 13);
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem5.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem5.Control = this.lueTypZasielky;
            this.layoutControlItem5.CustomizationFormText = "Typ podania";
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(428, 24);
            this.layoutControlItem5.Text = "Typ zásielky";
            this.layoutControlItem5.TextSize = new System.Drawing.Size(200, 13);
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem10.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem10.Control = this.teIdentifikatorPodania;
            this.layoutControlItem10.Location = new System.Drawing.Point(428, 48);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size(428, 24);
            this.layoutControlItem10.Text = "Identifikátor podania";
            this.layoutControlItem10.TextSize = new System.Drawing.Size(200, 13);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem4.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem4.Control = this.luePrecitana;
            this.layoutControlItem4.CustomizationFormText = "Stav podania";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 72);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(428, 48);
            this.layoutControlItem4.Text = "Prečítaná";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(200, 13);
            // 
            // lciStrukturaDorucovania
            // 
            this.lciStrukturaDorucovania.AllowHtmlStringInCaption = true;
            this.lciStrukturaDorucovania.Control = this.mruStrukturaDorucovania;
            this.lciStrukturaDorucovania.Location = new System.Drawing.Point(428, 72);
            this.lciStrukturaDorucovania.Name = "lciStrukturaDorucovania";
            this.lciStrukturaDorucovania.Size = new System.Drawing.Size(428, 24);
            this.lciStrukturaDorucovania.Text = "<b><color=red>*</color></b> URI štruktúra subjektu pre doručovanie";
            this.lciStrukturaDorucovania.TextSize = new System.Drawing.Size(200, 13);
            // 
            // lciEvidencneCislo
            // 
            this.lciEvidencneCislo.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lciEvidencneCislo.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lciEvidencneCislo.Control = this.teEvidencneCislo;
            this.lciEvidencneCislo.CustomizationFormText = "Evidenčné číslo ZOT";
            this.lciEvidencneCislo.Location = new System.Drawing.Point(428, 96);
            this.lciEvidencneCislo.Name = "lciEvidencneCislo";
            this.lciEvidencneCislo.Size = new System.Drawing.Size(428, 24);
            this.lciEvidencneCislo.Text = "Evidenčné číslo ZOT";
            this.lciEvidencneCislo.TextSize = new System.Drawing.Size(200, 13);
            // 
            // layoutControlGroup4
            // 
            this.layoutControlGroup4.CustomizationFormText = "Zoznam odoslaných podaní";
            this.layoutControlGroup4.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem8,
            this.layoutControlItem9});
            this.layoutControlGroup4.Location = new System.Drawing.Point(0, 162);
            this.layoutControlGroup4.Name = "layoutControlGroup4";
            this.layoutControlGroup4.Size = new System.Drawing.Size(880, 332);
            this.layoutControlGroup4.Text = "Zoznam prijatých zásielok";
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.gcMain;
            this.layoutControlItem8.CustomizationFormText = "layoutControlItem8";
            this.layoutControlItem8.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(856, 259);
            this.layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem8.TextVisible = false;
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.ucPager1;
            this.layoutControlItem9.Location = new System.Drawing.Point(0, 259);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(856, 31);
            this.layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem9.TextVisible = false;
            // 
            // frmZasielky
            // 
            this.AccessibleName = "frmZasielky";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 667);
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.ribbonStatusBar);
            this.Controls.Add(this.ribbon);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmZasielky";
            this.Ribbon = this.ribbon;
            this.StatusBar = this.ribbonStatusBar;
            this.Activated += new System.EventHandler(this.frmZasielky_Activated);
            this.Leave += new System.EventHandler(this.frmZasielky_Leave);
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mruStrukturaDorucovania.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teIdentifikatorPodania.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mruIdentifikator.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teEvidencneCislo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teIdentifikatorBiznisPripadu.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueTypZasielky.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDatumPodaniaOd.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDatumPodaniaOd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDatumPodaniaDo.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDatumPodaniaDo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luePrecitana.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsPrecitana)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsZasielky)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciStrukturaDorucovania)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciEvidencneCislo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup2;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup3;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private DevExpress.XtraBars.BarButtonItem bbiVyhladat;
        private DevExpress.XtraBars.BarButtonItem bbiOtvorit;
        private DevExpress.XtraBars.BarButtonItem bbiZasielky;
        private DevExpress.XtraBars.BarButtonItem bbiZatvorit;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.MRUEdit mruIdentifikator;
        private DevExpress.XtraEditors.TextEdit teEvidencneCislo;
        private DevExpress.XtraEditors.TextEdit teIdentifikatorBiznisPripadu;
        private DevExpress.XtraEditors.LookUpEdit lueTypZasielky;
        private DevExpress.XtraEditors.DateEdit deDatumPodaniaOd;
        private DevExpress.XtraEditors.DateEdit deDatumPodaniaDo;
        private DevExpress.XtraEditors.LookUpEdit luePrecitana;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem lciEvidencneCislo;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraGrid.GridControl gcMain;
        private DevExpress.XtraGrid.Views.Grid.GridView gvMain;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.BarButtonItem barButtonItem4;
        private DevExpress.XtraBars.BarButtonItem barButtonItem5;
        private DevExpress.XtraBars.BarButtonItem barButtonItem6;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage2;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup4;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private ucPager ucPager1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private System.Windows.Forms.BindingSource bsZasielky;
        private System.Windows.Forms.BindingSource bsPrecitana;
        private DevExpress.XtraEditors.TextEdit teIdentifikatorPodania;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraGrid.Columns.GridColumn colConsignmentIdentifier;
        private DevExpress.XtraGrid.Columns.GridColumn colConsignmentExternalCode;
        private DevExpress.XtraGrid.Columns.GridColumn colConsignmentTypeName;
        private DevExpress.XtraGrid.Columns.GridColumn colBusinessIdentifier;
        private DevExpress.XtraGrid.Columns.GridColumn colConsignmentDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedDateTime;
        private DevExpress.XtraGrid.Columns.GridColumn colIsRead;
        private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider dxValidationProvider;
        private DevExpress.XtraEditors.MRUEdit mruStrukturaDorucovania;
        private DevExpress.XtraLayout.LayoutControlItem lciStrukturaDorucovania;
    }
}
