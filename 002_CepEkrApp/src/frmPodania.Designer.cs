namespace Cep.Ekr.App
{
    partial class frmPodania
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPodania));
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
            this.ucPager1 = new ucPager();
            this.gcMain = new DevExpress.XtraGrid.GridControl();
            this.bsPodania = new System.Windows.Forms.BindingSource(this.components);
            this.gvMain = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colRegistrationIdentifier = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRegistrationExternalCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRegistrationTypeName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSubjectType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSubjectID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPodatelnaID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRegistrationDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBusinessIdentifier = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReceivedDateTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRegistrationState = new DevExpress.XtraGrid.Columns.GridColumn();
            this.deDatumPodaniaDo = new DevExpress.XtraEditors.DateEdit();
            this.deDatumPodaniaOd = new DevExpress.XtraEditors.DateEdit();
            this.lueTypPodania = new DevExpress.XtraEditors.LookUpEdit();
            this.lueStavPodania = new DevExpress.XtraEditors.LookUpEdit();
            this.bsStavPodania = new System.Windows.Forms.BindingSource(this.components);
            this.teIdentifikatorBiznisPripadu = new DevExpress.XtraEditors.TextEdit();
            this.teEvidencneCislo = new DevExpress.XtraEditors.TextEdit();
            this.mruIdentifikator = new DevExpress.XtraEditors.MRUEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciEvidencneCislo = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lciStrukturaDorucovania = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.dxValidationProvider = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mruStrukturaDorucovania.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsPodania)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDatumPodaniaDo.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDatumPodaniaDo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDatumPodaniaOd.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDatumPodaniaOd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueTypPodania.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueStavPodania.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsStavPodania)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teIdentifikatorBiznisPripadu.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teEvidencneCislo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mruIdentifikator.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciEvidencneCislo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciStrukturaDorucovania)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider)).BeginInit();
            this.SuspendLayout();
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
            this.ribbon.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Show;
            this.ribbon.ShowToolbarCustomizeItem = false;
            this.ribbon.Size = new System.Drawing.Size(987, 122);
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
            this.bbiZasielky.AccessibleName = "bbiZasielky";
            this.bbiZasielky.Caption = "Zásielky";
            this.bbiZasielky.Enabled = false;
            this.bbiZasielky.Id = 3;
            this.bbiZasielky.ImageOptions.Image = global::Cep.Ekr.App.Properties.Resources.listbox_32x32;
            this.bbiZasielky.Name = "bbiZasielky";
            this.bbiZasielky.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bbiZasielky.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiZasielky_ItemClick);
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
            this.ribbonPageGroup1.ItemLinks.Add(this.bbiZasielky);
            this.ribbonPageGroup1.ItemLinks.Add(this.bbiZatvorit);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.ShowCaptionButton = false;
            this.ribbonPageGroup1.Text = "Akcie pre záložku";
            // 
            // ribbonStatusBar
            // 
            this.ribbonStatusBar.AccessibleName = "ribbonStatusBar";
            this.ribbonStatusBar.Location = new System.Drawing.Point(0, 597);
            this.ribbonStatusBar.Name = "ribbonStatusBar";
            this.ribbonStatusBar.Ribbon = this.ribbon;
            this.ribbonStatusBar.Size = new System.Drawing.Size(987, 31);
            this.ribbonStatusBar.Visible = false;
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.mruStrukturaDorucovania);
            this.layoutControl1.Controls.Add(this.ucPager1);
            this.layoutControl1.Controls.Add(this.gcMain);
            this.layoutControl1.Controls.Add(this.deDatumPodaniaDo);
            this.layoutControl1.Controls.Add(this.deDatumPodaniaOd);
            this.layoutControl1.Controls.Add(this.lueTypPodania);
            this.layoutControl1.Controls.Add(this.lueStavPodania);
            this.layoutControl1.Controls.Add(this.teIdentifikatorBiznisPripadu);
            this.layoutControl1.Controls.Add(this.teEvidencneCislo);
            this.layoutControl1.Controls.Add(this.mruIdentifikator);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 122);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(987, 475);
            this.layoutControl1.TabIndex = 2;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // mruStrukturaDorucovania
            // 
            this.mruStrukturaDorucovania.Location = new System.Drawing.Point(224, 138);
            this.mruStrukturaDorucovania.MenuManager = this.ribbon;
            this.mruStrukturaDorucovania.Name = "mruStrukturaDorucovania";
            this.mruStrukturaDorucovania.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.mruStrukturaDorucovania.Size = new System.Drawing.Size(267, 20);
            this.mruStrukturaDorucovania.StyleController = this.layoutControl1;
            this.mruStrukturaDorucovania.TabIndex = 14;
            // 
            // ucPager1
            // 
            this.ucPager1.Location = new System.Drawing.Point(24, 424);
            this.ucPager1.Margin = new System.Windows.Forms.Padding(4);
            this.ucPager1.MaximumSize = new System.Drawing.Size(0, 27);
            this.ucPager1.MinimumSize = new System.Drawing.Size(0, 27);
            this.ucPager1.Name = "ucPager1";
            this.ucPager1.PagingOptions = "20;50";
            this.ucPager1.Size = new System.Drawing.Size(939, 27);
            this.ucPager1.TabIndex = 12;
            this.ucPager1.PageChanged += new ucPager.DPageChanged(this.ucPager1_PageChanged);
            this.ucPager1.PageSizeChanged += new ucPager.DPageSizeChanged(this.ucPager1_PageSizeChanged);
            // 
            // gcMain
            // 
            this.gcMain.AccessibleName = "gcMain";
            this.gcMain.DataSource = this.bsPodania;
            this.gcMain.Location = new System.Drawing.Point(24, 204);
            this.gcMain.MainView = this.gvMain;
            this.gcMain.MenuManager = this.ribbon;
            this.gcMain.Name = "gcMain";
            this.gcMain.Size = new System.Drawing.Size(939, 216);
            this.gcMain.TabIndex = 11;
            this.gcMain.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMain});
            this.gcMain.DoubleClick += new System.EventHandler(this.gcMain_DoubleClick);
            // 
            // bsPodania
            // 
            this.bsPodania.ListChanged += new System.ComponentModel.ListChangedEventHandler(this.bsPodania_ListChanged);
            // 
            // gvMain
            // 
            this.gvMain.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colRegistrationIdentifier,
            this.colRegistrationExternalCode,
            this.colRegistrationTypeName,
            this.colSubjectType,
            this.colSubjectID,
            this.colPodatelnaID,
            this.colRegistrationDescription,
            this.colBusinessIdentifier,
            this.colReceivedDateTime,
            this.colRegistrationState});
            this.gvMain.GridControl = this.gcMain;
            this.gvMain.Name = "gvMain";
            this.gvMain.OptionsView.ShowGroupPanel = false;
            // 
            // colRegistrationIdentifier
            // 
            this.colRegistrationIdentifier.Caption = "Identifikátor";
            this.colRegistrationIdentifier.FieldName = "RegistrationIdentifier";
            this.colRegistrationIdentifier.MaxWidth = 180;
            this.colRegistrationIdentifier.MinWidth = 150;
            this.colRegistrationIdentifier.Name = "colRegistrationIdentifier";
            this.colRegistrationIdentifier.OptionsColumn.ReadOnly = true;
            this.colRegistrationIdentifier.Visible = true;
            this.colRegistrationIdentifier.VisibleIndex = 0;
            this.colRegistrationIdentifier.Width = 150;
            // 
            // colRegistrationExternalCode
            // 
            this.colRegistrationExternalCode.Caption = "Externý kód typu podania";
            this.colRegistrationExternalCode.FieldName = "RegistrationExternalCode";
            this.colRegistrationExternalCode.MaxWidth = 180;
            this.colRegistrationExternalCode.MinWidth = 150;
            this.colRegistrationExternalCode.Name = "colRegistrationExternalCode";
            this.colRegistrationExternalCode.OptionsColumn.AllowEdit = false;
            this.colRegistrationExternalCode.Visible = true;
            this.colRegistrationExternalCode.VisibleIndex = 1;
            this.colRegistrationExternalCode.Width = 150;
            // 
            // colRegistrationTypeName
            // 
            this.colRegistrationTypeName.Caption = "Názov typu podania";
            this.colRegistrationTypeName.FieldName = "RegistrationTypeName";
            this.colRegistrationTypeName.MinWidth = 150;
            this.colRegistrationTypeName.Name = "colRegistrationTypeName";
            this.colRegistrationTypeName.OptionsColumn.AllowEdit = false;
            this.colRegistrationTypeName.Visible = true;
            this.colRegistrationTypeName.VisibleIndex = 2;
            this.colRegistrationTypeName.Width = 319;
            // 
            // colSubjectType
            // 
            this.colSubjectType.FieldName = "SubjectType";
            this.colSubjectType.Name = "colSubjectType";
            // 
            // colSubjectID
            // 
            this.colSubjectID.FieldName = "SubjectID";
            this.colSubjectID.Name = "colSubjectID";
            // 
            // colPodatelnaID
            // 
            this.colPodatelnaID.FieldName = "PodatelnaID";
            this.colPodatelnaID.Name = "colPodatelnaID";
            // 
            // colRegistrationDescription
            // 
            this.colRegistrationDescription.Caption = "Evidenčné číslo ZOT";
            this.colRegistrationDescription.FieldName = "BusinessIdentifier";
            this.colRegistrationDescription.MaxWidth = 180;
            this.colRegistrationDescription.MinWidth = 150;
            this.colRegistrationDescription.Name = "colRegistrationDescription";
            this.colRegistrationDescription.OptionsColumn.AllowEdit = false;
            this.colRegistrationDescription.Visible = true;
            this.colRegistrationDescription.VisibleIndex = 3;
            this.colRegistrationDescription.Width = 150;
            // 
            // colBusinessIdentifier
            // 
            this.colBusinessIdentifier.Caption = "Identifikátor biznis prípadu";
            this.colBusinessIdentifier.FieldName = "RegistrationDescription";
            this.colBusinessIdentifier.MaxWidth = 180;
            this.colBusinessIdentifier.MinWidth = 150;
            this.colBusinessIdentifier.Name = "colBusinessIdentifier";
            this.colBusinessIdentifier.OptionsColumn.AllowEdit = false;
            this.colBusinessIdentifier.Visible = true;
            this.colBusinessIdentifier.VisibleIndex = 4;
            this.colBusinessIdentifier.Width = 150;
            // 
            // colReceivedDateTime
            // 
            this.colReceivedDateTime.AppearanceCell.Options.UseTextOptions = true;
            this.colReceivedDateTime.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colReceivedDateTime.AppearanceHeader.Options.UseTextOptions = true;
            this.colReceivedDateTime.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colReceivedDateTime.Caption = "Dátum a čas prijatia";
            this.colReceivedDateTime.DisplayFormat.FormatString = "dd.MM.yyyy HH:mm";
            this.colReceivedDateTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colReceivedDateTime.FieldName = "ReceivedDateTime";
            this.colReceivedDateTime.MaxWidth = 160;
            this.colReceivedDateTime.MinWidth = 120;
            this.colReceivedDateTime.Name = "colReceivedDateTime";
            this.colReceivedDateTime.OptionsColumn.AllowEdit = false;
            this.colReceivedDateTime.Visible = true;
            this.colReceivedDateTime.VisibleIndex = 5;
            this.colReceivedDateTime.Width = 122;
            // 
            // colRegistrationState
            // 
            this.colRegistrationState.AppearanceCell.Options.UseTextOptions = true;
            this.colRegistrationState.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colRegistrationState.AppearanceHeader.Options.UseTextOptions = true;
            this.colRegistrationState.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colRegistrationState.Caption = "Stav";
            this.colRegistrationState.FieldName = "RegistrationState";
            this.colRegistrationState.MaxWidth = 160;
            this.colRegistrationState.MinWidth = 120;
            this.colRegistrationState.Name = "colRegistrationState";
            this.colRegistrationState.OptionsColumn.AllowEdit = false;
            this.colRegistrationState.Visible = true;
            this.colRegistrationState.VisibleIndex = 6;
            this.colRegistrationState.Width = 157;
            // 
            // deDatumPodaniaDo
            // 
            this.deDatumPodaniaDo.EditValue = null;
            this.deDatumPodaniaDo.Location = new System.Drawing.Point(695, 66);
            this.deDatumPodaniaDo.MenuManager = this.ribbon;
            this.deDatumPodaniaDo.Name = "deDatumPodaniaDo";
            this.deDatumPodaniaDo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.deDatumPodaniaDo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.deDatumPodaniaDo.Size = new System.Drawing.Size(268, 20);
            this.deDatumPodaniaDo.StyleController = this.layoutControl1;
            this.deDatumPodaniaDo.TabIndex = 10;
            // 
            // deDatumPodaniaOd
            // 
            this.deDatumPodaniaOd.EditValue = null;
            this.deDatumPodaniaOd.Location = new System.Drawing.Point(695, 42);
            this.deDatumPodaniaOd.MenuManager = this.ribbon;
            this.deDatumPodaniaOd.Name = "deDatumPodaniaOd";
            this.deDatumPodaniaOd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.deDatumPodaniaOd.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.deDatumPodaniaOd.Size = new System.Drawing.Size(268, 20);
            this.deDatumPodaniaOd.StyleController = this.layoutControl1;
            this.deDatumPodaniaOd.TabIndex = 9;
            // 
            // lueTypPodania
            // 
            this.lueTypPodania.Location = new System.Drawing.Point(224, 90);
            this.lueTypPodania.MenuManager = this.ribbon;
            this.lueTypPodania.Name = "lueTypPodania";
            this.lueTypPodania.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lueTypPodania.Properties.NullText = "--Všetky--";
            this.lueTypPodania.Size = new System.Drawing.Size(267, 20);
            this.lueTypPodania.StyleController = this.layoutControl1;
            this.lueTypPodania.TabIndex = 8;
            this.lueTypPodania.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.lue_ButtonClick);
            // 
            // lueStavPodania
            // 
            this.lueStavPodania.Location = new System.Drawing.Point(695, 90);
            this.lueStavPodania.MenuManager = this.ribbon;
            this.lueStavPodania.Name = "lueStavPodania";
            this.lueStavPodania.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lueStavPodania.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Description", "Name7")});
            this.lueStavPodania.Properties.DataSource = this.bsStavPodania;
            this.lueStavPodania.Properties.DisplayMember = "Description";
            this.lueStavPodania.Properties.NullText = "--Všetky--";
            this.lueStavPodania.Properties.ShowFooter = false;
            this.lueStavPodania.Properties.ShowHeader = false;
            this.lueStavPodania.Properties.ValueMember = "Code";
            this.lueStavPodania.Size = new System.Drawing.Size(268, 20);
            this.lueStavPodania.StyleController = this.layoutControl1;
            this.lueStavPodania.TabIndex = 7;
            this.lueStavPodania.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.lue_ButtonClick);
            // 
            // bsStavPodania
            // 
            this.bsStavPodania.DataSource = typeof(StavPodania);
            // 
            // teIdentifikatorBiznisPripadu
            // 
            this.teIdentifikatorBiznisPripadu.Location = new System.Drawing.Point(224, 66);
            this.teIdentifikatorBiznisPripadu.MenuManager = this.ribbon;
            this.teIdentifikatorBiznisPripadu.Name = "teIdentifikatorBiznisPripadu";
            this.teIdentifikatorBiznisPripadu.Size = new System.Drawing.Size(267, 20);
            this.teIdentifikatorBiznisPripadu.StyleController = this.layoutControl1;
            this.teIdentifikatorBiznisPripadu.TabIndex = 6;
            // 
            // teEvidencneCislo
            // 
            this.teEvidencneCislo.Location = new System.Drawing.Point(224, 114);
            this.teEvidencneCislo.MenuManager = this.ribbon;
            this.teEvidencneCislo.Name = "teEvidencneCislo";
            this.teEvidencneCislo.Size = new System.Drawing.Size(267, 20);
            this.teEvidencneCislo.StyleController = this.layoutControl1;
            this.teEvidencneCislo.TabIndex = 5;
            // 
            // mruIdentifikator
            // 
            this.mruIdentifikator.Location = new System.Drawing.Point(224, 42);
            this.mruIdentifikator.MenuManager = this.ribbon;
            this.mruIdentifikator.Name = "mruIdentifikator";
            this.mruIdentifikator.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.mruIdentifikator.Size = new System.Drawing.Size(267, 20);
            this.mruIdentifikator.StyleController = this.layoutControl1;
            this.mruIdentifikator.TabIndex = 4;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup2,
            this.layoutControlGroup3});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(987, 475);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlGroup2.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlGroup2.ExpandButtonVisible = true;
            this.layoutControlGroup2.ExpandOnDoubleClick = true;
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem6,
            this.lciEvidencneCislo,
            this.layoutControlItem3,
            this.layoutControlItem7,
            this.layoutControlItem5,
            this.layoutControlItem4,
            this.emptySpaceItem1,
            this.lciStrukturaDorucovania});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Size = new System.Drawing.Size(967, 162);
            this.layoutControlGroup2.Text = "Vyhľadávacie kritériá";
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.AllowHtmlStringInCaption = true;
            this.layoutControlItem1.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.layoutControlItem1.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlItem1.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem1.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem1.Control = this.mruIdentifikator;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(471, 24);
            this.layoutControlItem1.Text = "<b><color=red>*</color></b> Identifikátor EKR";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(197, 13);
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem6.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem6.Control = this.deDatumPodaniaOd;
            this.layoutControlItem6.Location = new System.Drawing.Point(471, 0);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(472, 24);
            this.layoutControlItem6.Text = "Dátum podania od";
            this.layoutControlItem6.TextSize = new System.Drawing.Size(197, 13);
            // 
            // lciEvidencneCislo
            // 
            this.lciEvidencneCislo.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lciEvidencneCislo.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lciEvidencneCislo.Control = this.teEvidencneCislo;
            this.lciEvidencneCislo.Location = new System.Drawing.Point(0, 72);
            this.lciEvidencneCislo.Name = "lciEvidencneCislo";
            this.lciEvidencneCislo.Size = new System.Drawing.Size(471, 24);
            this.lciEvidencneCislo.Text = "Evidenčné číslo ZOT";
            this.lciEvidencneCislo.TextSize = new System.Drawing.Size(197, 13);
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem3.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem3.Control = this.teIdentifikatorBiznisPripadu;
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(471, 24);
            this.layoutControlItem3.Text = "Identifikátor biznis prípadu";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(197, 13);
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem7.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem7.Control = this.deDatumPodaniaDo;
            this.layoutControlItem7.Location = new System.Drawing.Point(471, 24);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(472, 24);
            this.layoutControlItem7.Text = "Dátum podania do";
            this.layoutControlItem7.TextSize = new System.Drawing.Size(197, 13);
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem5.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem5.Control = this.lueTypPodania;
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(471, 24);
            this.layoutControlItem5.Text = "Typ podania";
            this.layoutControlItem5.TextSize = new System.Drawing.Size(197, 13);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem4.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem4.Control = this.lueStavPodania;
            this.layoutControlItem4.Location = new System.Drawing.Point(471, 48);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(472, 24);
            this.layoutControlItem4.Text = "Stav podania";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(197, 13);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(471, 72);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(472, 48);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lciStrukturaDorucovania
            // 
            this.lciStrukturaDorucovania.AllowHtmlStringInCaption = true;
            this.lciStrukturaDorucovania.Control = this.mruStrukturaDorucovania;
            this.lciStrukturaDorucovania.Location = new System.Drawing.Point(0, 96);
            this.lciStrukturaDorucovania.Name = "lciStrukturaDorucovania";
            this.lciStrukturaDorucovania.Size = new System.Drawing.Size(471, 24);
            this.lciStrukturaDorucovania.Text = "<b><color=red>*</color></b>URI štruktúra subjektu pre doručovanie";
            this.lciStrukturaDorucovania.TextSize = new System.Drawing.Size(197, 13);
            // 
            // layoutControlGroup3
            // 
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem8,
            this.layoutControlItem9});
            this.layoutControlGroup3.Location = new System.Drawing.Point(0, 162);
            this.layoutControlGroup3.Name = "layoutControlGroup3";
            this.layoutControlGroup3.Size = new System.Drawing.Size(967, 293);
            this.layoutControlGroup3.Text = "Zoznam odoslaných podaní";
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.gcMain;
            this.layoutControlItem8.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(943, 220);
            this.layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem8.TextVisible = false;
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.ucPager1;
            this.layoutControlItem9.Location = new System.Drawing.Point(0, 220);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(943, 31);
            this.layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem9.TextVisible = false;
            // 
            // frmPodania
            // 
            this.AccessibleName = "frmPodania";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(987, 628);
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.ribbonStatusBar);
            this.Controls.Add(this.ribbon);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmPodania";
            this.Ribbon = this.ribbon;
            this.StatusBar = this.ribbonStatusBar;
            this.Activated += new System.EventHandler(this.frmPodania_Activated);
            this.Leave += new System.EventHandler(this.frmPodania_Leave);
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mruStrukturaDorucovania.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsPodania)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDatumPodaniaDo.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDatumPodaniaDo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDatumPodaniaOd.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDatumPodaniaOd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueTypPodania.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueStavPodania.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsStavPodania)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teIdentifikatorBiznisPripadu.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teEvidencneCislo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mruIdentifikator.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciEvidencneCislo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciStrukturaDorucovania)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraGrid.GridControl gcMain;
        private DevExpress.XtraGrid.Views.Grid.GridView gvMain;
        private DevExpress.XtraEditors.DateEdit deDatumPodaniaDo;
        private DevExpress.XtraEditors.DateEdit deDatumPodaniaOd;
        private DevExpress.XtraEditors.LookUpEdit lueTypPodania;
        private DevExpress.XtraEditors.LookUpEdit lueStavPodania;
        private DevExpress.XtraEditors.TextEdit teIdentifikatorBiznisPripadu;
        private DevExpress.XtraEditors.TextEdit teEvidencneCislo;
        private DevExpress.XtraEditors.MRUEdit mruIdentifikator;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem lciEvidencneCislo;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraBars.BarButtonItem bbiVyhladat;
        private DevExpress.XtraBars.BarButtonItem bbiOtvorit;
        private DevExpress.XtraBars.BarButtonItem bbiZasielky;
        private DevExpress.XtraBars.BarButtonItem bbiZatvorit;
        private ucPager ucPager1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private System.Windows.Forms.BindingSource bsPodania;
        private DevExpress.XtraGrid.Columns.GridColumn colRegistrationIdentifier;
        private DevExpress.XtraGrid.Columns.GridColumn colRegistrationExternalCode;
        private DevExpress.XtraGrid.Columns.GridColumn colRegistrationTypeName;
        private DevExpress.XtraGrid.Columns.GridColumn colSubjectType;
        private DevExpress.XtraGrid.Columns.GridColumn colSubjectID;
        private DevExpress.XtraGrid.Columns.GridColumn colPodatelnaID;
        private DevExpress.XtraGrid.Columns.GridColumn colBusinessIdentifier;
        private DevExpress.XtraGrid.Columns.GridColumn colRegistrationDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colReceivedDateTime;
        private DevExpress.XtraGrid.Columns.GridColumn colRegistrationState;
        private System.Windows.Forms.BindingSource bsStavPodania;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider dxValidationProvider;
        private DevExpress.XtraEditors.MRUEdit mruStrukturaDorucovania;
        private DevExpress.XtraLayout.LayoutControlItem lciStrukturaDorucovania;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
    }
}
