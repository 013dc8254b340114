using Lorbenia.Cep.Ekr.Interface.OutputClass;

namespace Cep.Ekr.App
{
    partial class frmOdoslatPodanieSPrilohami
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOdoslatPodanieSPrilohami));
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.bbiOdoslat = new DevExpress.XtraBars.BarButtonItem();
            this.bbiZatvorit = new DevExpress.XtraBars.BarButtonItem();
            this.bsiPocet = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItem2 = new DevExpress.XtraBars.BarStaticItem();
            this.barHeaderItem1 = new DevExpress.XtraBars.BarHeaderItem();
            this.barHeaderItem2 = new DevExpress.XtraBars.BarHeaderItem();
            this.barButtonGroup1 = new DevExpress.XtraBars.BarButtonGroup();
            this.barHeaderItem3 = new DevExpress.XtraBars.BarHeaderItem();
            this.bsiVelkost = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItem3 = new DevExpress.XtraBars.BarStaticItem();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.mruIdentifikatorEkr = new DevExpress.XtraEditors.MRUEdit();
            this.gcMain = new DevExpress.XtraGrid.GridControl();
            this.bsPrilohy = new System.Windows.Forms.BindingSource(this.components);
            this.gvMain = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colFileName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ribeSubor = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.colTypeName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTypeCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.rilueTypPrilohy = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.bsTypPrilohy = new System.Windows.Forms.BindingSource(this.components);
            this.colItemNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSize = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ribeUp = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.colDown = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ribeDown = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.colDelete = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ribeDelete = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.teEvidencneCisloZot = new DevExpress.XtraEditors.TextEdit();
            this.teMsgId = new DevExpress.XtraEditors.TextEdit();
            this.teLrn = new DevExpress.XtraEditors.TextEdit();
            this.teMrn = new DevExpress.XtraEditors.TextEdit();
            this.lueExternyKodTypuPodania = new DevExpress.XtraEditors.LookUpEdit();
            this.teIdentifikatorBiznisPripadu = new DevExpress.XtraEditors.TextEdit();
            this.teZnackaObchodnika = new DevExpress.XtraEditors.TextEdit();
            this.teRecipientID = new DevExpress.XtraEditors.TextEdit();
            this.teRecipientBusinessReference = new DevExpress.XtraEditors.TextEdit();
            this.mruSenderID = new DevExpress.XtraEditors.MRUEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciIdentifikatorEkr = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciPrilohy = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcZnackaObchodnika = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcSenderID = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcRecipientID = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcRecipientBusinessReference = new DevExpress.XtraLayout.LayoutControlItem();
            this.dxValidationProvider = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mruIdentifikatorEkr.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsPrilohy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribeSubor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rilueTypPrilohy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsTypPrilohy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribeUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribeDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribeDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teEvidencneCisloZot.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teMsgId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teLrn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teMrn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueExternyKodTypuPodania.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teIdentifikatorBiznisPripadu.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teZnackaObchodnika.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teRecipientID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teRecipientBusinessReference.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mruSenderID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciIdentifikatorEkr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPrilohy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcZnackaObchodnika)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSenderID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRecipientID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRecipientBusinessReference)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbon.ExpandCollapseItem,
            this.bbiOdoslat,
            this.bbiZatvorit,
            this.bsiPocet,
            this.barStaticItem2,
            this.barHeaderItem1,
            this.barHeaderItem2,
            this.barButtonGroup1,
            this.barHeaderItem3,
            this.bsiVelkost,
            this.barStaticItem3});
            this.ribbon.Location = new System.Drawing.Point(0, 0);
            this.ribbon.MaxItemId = 12;
            this.ribbon.Name = "ribbon";
            this.ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.ribbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.ShowOnMultiplePages;
            this.ribbon.ShowToolbarCustomizeItem = false;
            this.ribbon.Size = new System.Drawing.Size(789, 122);
            this.ribbon.StatusBar = this.ribbonStatusBar;
            this.ribbon.Toolbar.ShowCustomizeItem = false;
            // 
            // bbiOdoslat
            // 
            this.bbiOdoslat.AccessibleName = "bbiOdoslat";
            this.bbiOdoslat.Caption = "Podpísať a odoslať";
            this.bbiOdoslat.Id = 1;
            this.bbiOdoslat.ImageOptions.Image = global::Cep.Ekr.App.Properties.Resources.d_signer_32;
            this.bbiOdoslat.Name = "bbiOdoslat";
            this.bbiOdoslat.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bbiOdoslat.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiOdoslat_ItemClick);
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
            // bsiPocet
            // 
            this.bsiPocet.Caption = "0";
            this.bsiPocet.Id = 3;
            this.bsiPocet.Name = "bsiPocet";
            this.bsiPocet.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barStaticItem2
            // 
            this.barStaticItem2.Caption = "Veľkosť príloh:";
            this.barStaticItem2.Id = 4;
            this.barStaticItem2.Name = "barStaticItem2";
            this.barStaticItem2.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barHeaderItem1
            // 
            this.barHeaderItem1.Caption = "Počet príloh:";
            this.barHeaderItem1.Id = 5;
            this.barHeaderItem1.Name = "barHeaderItem1";
            // 
            // barHeaderItem2
            // 
            this.barHeaderItem2.Caption = "Veľkosť príloh:";
            this.barHeaderItem2.Id = 6;
            this.barHeaderItem2.Name = "barHeaderItem2";
            // 
            // barButtonGroup1
            // 
            this.barButtonGroup1.Caption = "barButtonGroup1";
            this.barButtonGroup1.Id = 7;
            this.barButtonGroup1.Name = "barButtonGroup1";
            // 
            // barHeaderItem3
            // 
            this.barHeaderItem3.Caption = "barHeaderItem3";
            this.barHeaderItem3.Id = 8;
            this.barHeaderItem3.Name = "barHeaderItem3";
            // 
            // bsiVelkost
            // 
            this.bsiVelkost.Caption = "0";
            this.bsiVelkost.Id = 9;
            this.bsiVelkost.Name = "bsiVelkost";
            this.bsiVelkost.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barStaticItem3
            // 
            this.barStaticItem3.Caption = "Počet príloh:";
            this.barStaticItem3.Id = 10;
            this.barStaticItem3.Name = "barStaticItem3";
            this.barStaticItem3.TextAlignment = System.Drawing.StringAlignment.Near;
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
            this.ribbonPageGroup1.ItemLinks.Add(this.bbiOdoslat);
            this.ribbonPageGroup1.ItemLinks.Add(this.bbiZatvorit);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.ShowCaptionButton = false;
            this.ribbonPageGroup1.Text = "Akcie pre záložku";
            // 
            // ribbonStatusBar
            // 
            this.ribbonStatusBar.AccessibleName = "ribbonStatusBar";
            this.ribbonStatusBar.ItemLinks.Add(this.barStaticItem3);
            this.ribbonStatusBar.ItemLinks.Add(this.bsiPocet);
            this.ribbonStatusBar.ItemLinks.Add(this.barStaticItem2, true);
            this.ribbonStatusBar.ItemLinks.Add(this.bsiVelkost);
            this.ribbonStatusBar.Location = new System.Drawing.Point(0, 556);
            this.ribbonStatusBar.Name = "ribbonStatusBar";
            this.ribbonStatusBar.Ribbon = this.ribbon;
            this.ribbonStatusBar.Size = new System.Drawing.Size(789, 31);
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.mruIdentifikatorEkr);
            this.layoutControl1.Controls.Add(this.gcMain);
            this.layoutControl1.Controls.Add(this.teEvidencneCisloZot);
            this.layoutControl1.Controls.Add(this.teMsgId);
            this.layoutControl1.Controls.Add(this.teLrn);
            this.layoutControl1.Controls.Add(this.teMrn);
            this.layoutControl1.Controls.Add(this.lueExternyKodTypuPodania);
            this.layoutControl1.Controls.Add(this.teIdentifikatorBiznisPripadu);
            this.layoutControl1.Controls.Add(this.teZnackaObchodnika);
            this.layoutControl1.Controls.Add(this.teRecipientID);
            this.layoutControl1.Controls.Add(this.teRecipientBusinessReference);
            this.layoutControl1.Controls.Add(this.mruSenderID);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 122);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(789, 434);
            this.layoutControl1.TabIndex = 2;
            this.layoutControl1.Text = "layoutControl1";
            this.layoutControl1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.layoutControl1_MouseClick);
            this.layoutControl1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.layoutControl1_MouseMove);
            // 
            // mruIdentifikatorEkr
            // 
            this.mruIdentifikatorEkr.Location = new System.Drawing.Point(239, 114);
            this.mruIdentifikatorEkr.MenuManager = this.ribbon;
            this.mruIdentifikatorEkr.Name = "mruIdentifikatorEkr";
            this.mruIdentifikatorEkr.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.mruIdentifikatorEkr.Size = new System.Drawing.Size(526, 20);
            this.mruIdentifikatorEkr.StyleController = this.layoutControl1;
            this.mruIdentifikatorEkr.TabIndex = 11;
            // 
            // gcMain
            // 
            this.gcMain.AccessibleName = "gcMain";
            this.gcMain.DataSource = this.bsPrilohy;
            this.gcMain.Location = new System.Drawing.Point(239, 306);
            this.gcMain.MainView = this.gvMain;
            this.gcMain.MenuManager = this.ribbon;
            this.gcMain.Name = "gcMain";
            this.gcMain.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.ribeSubor,
            this.rilueTypPrilohy,
            this.ribeDelete,
            this.ribeUp,
            this.ribeDown});
            this.gcMain.Size = new System.Drawing.Size(526, 104);
            this.gcMain.TabIndex = 10;
            this.gcMain.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMain});
            // 
            // bsPrilohy
            // 
            this.bsPrilohy.DataSource = typeof(AttachmentEx);
            // 
            // gvMain
            // 
            this.gvMain.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colFileName,
            this.colTypeName,
            this.colTypeCode,
            this.colItemNumber,
            this.colSize,
            this.colUp,
            this.colDown,
            this.colDelete});
            this.gvMain.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gvMain.GridControl = this.gcMain;
            this.gvMain.Name = "gvMain";
            this.gvMain.NewItemRowText = "Kliknutím sem pridáte novú prílohu";
            this.gvMain.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.gvMain.OptionsCustomization.AllowColumnMoving = false;
            this.gvMain.OptionsCustomization.AllowFilter = false;
            this.gvMain.OptionsCustomization.AllowGroup = false;
            this.gvMain.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gvMain.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gvMain.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Top;
            this.gvMain.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.gvMain.OptionsView.ShowGroupPanel = false;
            this.gvMain.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvMain_FocusedRowChanged);
            // 
            // colFileName
            // 
            this.colFileName.Caption = "* Súbor";
            this.colFileName.ColumnEdit = this.ribeSubor;
            this.colFileName.FieldName = "FileName";
            this.colFileName.Name = "colFileName";
            this.colFileName.OptionsColumn.ReadOnly = true;
            this.colFileName.Visible = true;
            this.colFileName.VisibleIndex = 0;
            // 
            // ribeSubor
            // 
            this.ribeSubor.AccessibleName = "ribeSubor";
            this.ribeSubor.AutoHeight = false;
            this.ribeSubor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.ribeSubor.Name = "ribeSubor";
            this.ribeSubor.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.ribeSubor_ButtonClick);
            this.ribeSubor.DoubleClick += new System.EventHandler(this.ribeSubor_DoubleClick);
            this.ribeSubor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ribeSubor_KeyDown);
            // 
            // colTypeName
            // 
            this.colTypeName.Caption = " ";
            this.colTypeName.FieldName = "TypeName";
            this.colTypeName.Name = "colTypeName";
            // 
            // colTypeCode
            // 
            this.colTypeCode.Caption = "* Typ prílohy";
            this.colTypeCode.ColumnEdit = this.rilueTypPrilohy;
            this.colTypeCode.FieldName = "TypeCode";
            this.colTypeCode.MaxWidth = 200;
            this.colTypeCode.Name = "colTypeCode";
            this.colTypeCode.Visible = true;
            this.colTypeCode.VisibleIndex = 1;
            // 
            // rilueTypPrilohy
            // 
            this.rilueTypPrilohy.AccessibleName = "rilueTypPrilohy";
            this.rilueTypPrilohy.AutoHeight = false;
            this.rilueTypPrilohy.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.rilueTypPrilohy.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Code", "Kód"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Description", 80, "Popis")});
            this.rilueTypPrilohy.DataSource = this.bsTypPrilohy;
            this.rilueTypPrilohy.DisplayMember = "Description";
            this.rilueTypPrilohy.Name = "rilueTypPrilohy";
            this.rilueTypPrilohy.NullText = "--Vyberte typ prílohy--";
            this.rilueTypPrilohy.ValueMember = "Code";
            this.rilueTypPrilohy.EditValueChanged += new System.EventHandler(this.rilueTypPrilohy_EditValueChanged);
            // 
            // bsTypPrilohy
            // 
            this.bsTypPrilohy.DataSource = typeof(TypeCode);
            // 
            // colItemNumber
            // 
            this.colItemNumber.AppearanceCell.Options.UseTextOptions = true;
            this.colItemNumber.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colItemNumber.AppearanceHeader.Options.UseTextOptions = true;
            this.colItemNumber.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colItemNumber.Caption = "Číslo položky";
            this.colItemNumber.FieldName = "ItemNumber";
            this.colItemNumber.MaxWidth = 120;
            this.colItemNumber.Name = "colItemNumber";
            this.colItemNumber.Visible = true;
            this.colItemNumber.VisibleIndex = 2;
            // 
            // colSize
            // 
            this.colSize.AppearanceCell.Options.UseTextOptions = true;
            this.colSize.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colSize.AppearanceHeader.Options.UseTextOptions = true;
            this.colSize.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colSize.Caption = "Veľkosť";
            this.colSize.FieldName = "Size";
            this.colSize.MaxWidth = 120;
            this.colSize.Name = "colSize";
            this.colSize.OptionsColumn.AllowEdit = false;
            this.colSize.OptionsColumn.TabStop = false;
            this.colSize.Visible = true;
            this.colSize.VisibleIndex = 3;
            // 
            // colUp
            // 
            this.colUp.Caption = " ";
            this.colUp.ColumnEdit = this.ribeUp;
            this.colUp.MaxWidth = 40;
            this.colUp.MinWidth = 40;
            this.colUp.Name = "colUp";
            this.colUp.Visible = true;
            this.colUp.VisibleIndex = 4;
            this.colUp.Width = 40;
            // 
            // ribeUp
            // 
            this.ribeUp.AccessibleName = "ribeUp";
            this.ribeUp.AutoHeight = false;
            this.ribeUp.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.SpinUp)});
            this.ribeUp.Name = "ribeUp";
            this.ribeUp.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.ribeUp.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.ribeUp_ButtonClick);
            // 
            // colDown
            // 
            this.colDown.Caption = " ";
            this.colDown.ColumnEdit = this.ribeDown;
            this.colDown.MaxWidth = 40;
            this.colDown.MinWidth = 40;
            this.colDown.Name = "colDown";
            this.colDown.Visible = true;
            this.colDown.VisibleIndex = 5;
            this.colDown.Width = 40;
            // 
            // ribeDown
            // 
            this.ribeDown.AccessibleName = "ribeDown";
            this.ribeDown.AutoHeight = false;
            this.ribeDown.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.SpinDown)});
            this.ribeDown.Name = "ribeDown";
            this.ribeDown.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.ribeDown.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.ribeDown_ButtonClick);
            // 
            // colDelete
            // 
            this.colDelete.Caption = " ";
            this.colDelete.ColumnEdit = this.ribeDelete;
            this.colDelete.MaxWidth = 40;
            this.colDelete.MinWidth = 40;
            this.colDelete.Name = "colDelete";
            this.colDelete.OptionsColumn.TabStop = false;
            this.colDelete.Visible = true;
            this.colDelete.VisibleIndex = 6;
            this.colDelete.Width = 40;
            // 
            // ribeDelete
            // 
            this.ribeDelete.AccessibleName = "ribeDelete";
            this.ribeDelete.AutoHeight = false;
            this.ribeDelete.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.ribeDelete.Name = "ribeDelete";
            this.ribeDelete.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.ribeDelete.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.ribeDelete_ButtonClick);
            // 
            // teEvidencneCisloZot
            // 
            this.teEvidencneCisloZot.Location = new System.Drawing.Point(239, 162);
            this.teEvidencneCisloZot.MenuManager = this.ribbon;
            this.teEvidencneCisloZot.Name = "teEvidencneCisloZot";
            this.teEvidencneCisloZot.Size = new System.Drawing.Size(526, 20);
            this.teEvidencneCisloZot.StyleController = this.layoutControl1;
            this.teEvidencneCisloZot.TabIndex = 9;
            // 
            // teMsgId
            // 
            this.teMsgId.EditValue = "";
            this.teMsgId.Location = new System.Drawing.Point(239, 138);
            this.teMsgId.MenuManager = this.ribbon;
            this.teMsgId.Name = "teMsgId";
            this.teMsgId.Size = new System.Drawing.Size(526, 20);
            this.teMsgId.StyleController = this.layoutControl1;
            this.teMsgId.TabIndex = 8;
            // 
            // teLrn
            // 
            this.teLrn.Location = new System.Drawing.Point(239, 90);
            this.teLrn.MenuManager = this.ribbon;
            this.teLrn.Name = "teLrn";
            this.teLrn.Size = new System.Drawing.Size(526, 20);
            this.teLrn.StyleController = this.layoutControl1;
            this.teLrn.TabIndex = 6;
            // 
            // teMrn
            // 
            this.teMrn.Location = new System.Drawing.Point(239, 66);
            this.teMrn.MenuManager = this.ribbon;
            this.teMrn.Name = "teMrn";
            this.teMrn.Properties.MaxLength = 18;
            this.teMrn.Size = new System.Drawing.Size(526, 20);
            this.teMrn.StyleController = this.layoutControl1;
            this.teMrn.TabIndex = 5;
            // 
            // lueExternyKodTypuPodania
            // 
            this.lueExternyKodTypuPodania.Location = new System.Drawing.Point(239, 42);
            this.lueExternyKodTypuPodania.MenuManager = this.ribbon;
            this.lueExternyKodTypuPodania.Name = "lueExternyKodTypuPodania";
            this.lueExternyKodTypuPodania.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lueExternyKodTypuPodania.Properties.NullText = "--Vyberte externý kód typu podania--";
            this.lueExternyKodTypuPodania.Size = new System.Drawing.Size(526, 20);
            this.lueExternyKodTypuPodania.StyleController = this.layoutControl1;
            this.lueExternyKodTypuPodania.TabIndex = 4;
            this.lueExternyKodTypuPodania.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.lue_ButtonClick);
            this.lueExternyKodTypuPodania.EditValueChanged += new System.EventHandler(this.lueExternyKodTypuPodania_EditValueChanged);
            // 
            // teIdentifikatorBiznisPripadu
            // 
            this.teIdentifikatorBiznisPripadu.Location = new System.Drawing.Point(239, 186);
            this.teIdentifikatorBiznisPripadu.Name = "teIdentifikatorBiznisPripadu";
            this.teIdentifikatorBiznisPripadu.Size = new System.Drawing.Size(526, 20);
            this.teIdentifikatorBiznisPripadu.StyleController = this.layoutControl1;
            this.teIdentifikatorBiznisPripadu.TabIndex = 7;
            // 
            // teZnackaObchodnika
            // 
            this.teZnackaObchodnika.Location = new System.Drawing.Point(239, 210);
            this.teZnackaObchodnika.Name = "teZnackaObchodnika";
            this.teZnackaObchodnika.Size = new System.Drawing.Size(526, 20);
            this.teZnackaObchodnika.StyleController = this.layoutControl1;
            this.teZnackaObchodnika.TabIndex = 7;
            // 
            // teRecipientID
            // 
            this.teRecipientID.EditValue = "";
            this.teRecipientID.Location = new System.Drawing.Point(239, 258);
            this.teRecipientID.Name = "teRecipientID";
            this.teRecipientID.Size = new System.Drawing.Size(526, 20);
            this.teRecipientID.StyleController = this.layoutControl1;
            this.teRecipientID.TabIndex = 7;
            // 
            // teRecipientBusinessReference
            // 
            this.teRecipientBusinessReference.Location = new System.Drawing.Point(239, 282);
            this.teRecipientBusinessReference.Name = "teRecipientBusinessReference";
            this.teRecipientBusinessReference.Size = new System.Drawing.Size(526, 20);
            this.teRecipientBusinessReference.StyleController = this.layoutControl1;
            this.teRecipientBusinessReference.TabIndex = 7;
            this.teRecipientBusinessReference.ToolTip = "V procesoch colného konania zodpovedá MRN.";
            // 
            // mruSenderID
            // 
            this.mruSenderID.Location = new System.Drawing.Point(239, 234);
            this.mruSenderID.Name = "mruSenderID";
            this.mruSenderID.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.mruSenderID.Properties.MaxItemCount = 10;
            this.mruSenderID.Size = new System.Drawing.Size(526, 20);
            this.mruSenderID.StyleController = this.layoutControl1;
            this.mruSenderID.TabIndex = 11;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup2});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(789, 434);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.layoutControlItem3,
            this.lciIdentifikatorEkr,
            this.layoutControlItem5,
            this.layoutControlItem6,
            this.lciPrilohy,
            this.layoutControlItem4,
            this.lcZnackaObchodnika,
            this.lcSenderID,
            this.lcRecipientID,
            this.lcRecipientBusinessReference});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Size = new System.Drawing.Size(769, 414);
            this.layoutControlGroup2.Text = "Parametre pre vytvorenie a odoslanie podania s prílohami";
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.AllowHtmlStringInCaption = true;
            this.layoutControlItem1.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem1.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem1.Control = this.lueExternyKodTypuPodania;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(745, 24);
            this.layoutControlItem1.Text = "<b><color=red>*</color></b> Externý kód typu podania";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(212, 13);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.AllowHtmlStringInCaption = true;
            this.layoutControlItem2.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem2.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem2.Control = this.teMrn;
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(745, 24);
            this.layoutControlItem2.Text = "<b><color=red>*</color></b> MRN";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(212, 13);
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.AllowHtmlStringInCaption = true;
            this.layoutControlItem3.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem3.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem3.Control = this.teLrn;
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(745, 24);
            this.layoutControlItem3.Text = "<b><color=red>*</color></b> LRN";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(212, 13);
            // 
            // lciIdentifikatorEkr
            // 
            this.lciIdentifikatorEkr.AllowHtmlStringInCaption = true;
            this.lciIdentifikatorEkr.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lciIdentifikatorEkr.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lciIdentifikatorEkr.Control = this.mruIdentifikatorEkr;
            this.lciIdentifikatorEkr.Location = new System.Drawing.Point(0, 72);
            this.lciIdentifikatorEkr.Name = "lciIdentifikatorEkr";
            this.lciIdentifikatorEkr.Size = new System.Drawing.Size(745, 24);
            this.lciIdentifikatorEkr.Text = "<b><color=red>*</color></b> Identifikátor EKR";
            this.lciIdentifikatorEkr.TextSize = new System.Drawing.Size(212, 13);
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.AllowHtmlStringInCaption = true;
            this.layoutControlItem5.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem5.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem5.Control = this.teMsgId;
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 96);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(745, 24);
            this.layoutControlItem5.Text = "<b><color=red>*</color></b> MsgID";
            this.layoutControlItem5.TextSize = new System.Drawing.Size(212, 13);
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem6.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem6.Control = this.teEvidencneCisloZot;
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 120);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(745, 24);
            this.layoutControlItem6.Text = "Evidenčné číslo ZOT";
            this.layoutControlItem6.TextSize = new System.Drawing.Size(212, 13);
            // 
            // lciPrilohy
            // 
            this.lciPrilohy.AllowHtmlStringInCaption = true;
            this.lciPrilohy.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lciPrilohy.AppearanceItemCaption.Options.UseFont = true;
            this.lciPrilohy.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lciPrilohy.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lciPrilohy.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.lciPrilohy.Control = this.gcMain;
            this.lciPrilohy.ImageAlignment = System.Drawing.ContentAlignment.TopRight;
            this.lciPrilohy.Location = new System.Drawing.Point(0, 264);
            this.lciPrilohy.Name = "lciPrilohy";
            this.lciPrilohy.Size = new System.Drawing.Size(745, 108);
            this.lciPrilohy.Tag = "Hyperlink";
            this.lciPrilohy.Text = "<b><color=red>*</color></b><href> Pdf prílohy</href>";
            this.lciPrilohy.TextSize = new System.Drawing.Size(212, 13);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.AllowHtmlStringInCaption = true;
            this.layoutControlItem4.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem4.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem4.Control = this.teIdentifikatorBiznisPripadu;
            this.layoutControlItem4.CustomizationFormText = "<b><color=red>*</color></b> Identifikátor biznis prípadu";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 144);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(745, 24);
            this.layoutControlItem4.Text = "<b><color=red>*</color></b> Identifikátor biznis prípadu";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(212, 13);
            // 
            // lcZnackaObchodnika
            // 
            this.lcZnackaObchodnika.AllowHtmlStringInCaption = true;
            this.lcZnackaObchodnika.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lcZnackaObchodnika.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lcZnackaObchodnika.Control = this.teZnackaObchodnika;
            this.lcZnackaObchodnika.CustomizationFormText = "<b><color=red>*</color></b> Identifikátor biznis prípadu";
            this.lcZnackaObchodnika.Location = new System.Drawing.Point(0, 168);
            this.lcZnackaObchodnika.Name = "lcZnackaObchodnika";
            this.lcZnackaObchodnika.Size = new System.Drawing.Size(745, 24);
            this.lcZnackaObchodnika.Text = "Značka obchodníka pre podanie ";
            this.lcZnackaObchodnika.TextSize = new System.Drawing.Size(212, 13);
            this.lcZnackaObchodnika.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lcSenderID
            // 
            this.lcSenderID.AllowHtmlStringInCaption = true;
            this.lcSenderID.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lcSenderID.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lcSenderID.Control = this.mruSenderID;
            this.lcSenderID.CustomizationFormText = "<b><color=red>*</color></b> SenderID (URI štruktúra pre doručovanie)";
            this.lcSenderID.Location = new System.Drawing.Point(0, 192);
            this.lcSenderID.Name = "lcSenderID";
            this.lcSenderID.Size = new System.Drawing.Size(745, 24);
            this.lcSenderID.Text = "<b><color=red>*</color></b> SenderID (URI štruktúra pre doručovanie)";
            this.lcSenderID.TextSize = new System.Drawing.Size(212, 13);
            // 
            // lcRecipientID
            // 
            this.lcRecipientID.AllowHtmlStringInCaption = true;
            this.lcRecipientID.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lcRecipientID.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lcRecipientID.Control = this.teRecipientID;
            this.lcRecipientID.CustomizationFormText = "<b><color=red>*</color></b> Identifikátor biznis prípadu";
            this.lcRecipientID.Location = new System.Drawing.Point(0, 216);
            this.lcRecipientID.Name = "lcRecipientID";
            this.lcRecipientID.Size = new System.Drawing.Size(745, 24);
            this.lcRecipientID.Text = "<b><color=red>*</color></b> RecipientID";
            this.lcRecipientID.TextSize = new System.Drawing.Size(212, 13);
            this.lcRecipientID.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lcRecipientBusinessReference
            // 
            this.lcRecipientBusinessReference.AllowHtmlStringInCaption = true;
            this.lcRecipientBusinessReference.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lcRecipientBusinessReference.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lcRecipientBusinessReference.Control = this.teRecipientBusinessReference;
            this.lcRecipientBusinessReference.CustomizationFormText = "<b><color=red>*</color></b> Identifikátor biznis prípadu";
            this.lcRecipientBusinessReference.Location = new System.Drawing.Point(0, 240);
            this.lcRecipientBusinessReference.Name = "lcRecipientBusinessReference";
            this.lcRecipientBusinessReference.Size = new System.Drawing.Size(745, 24);
            this.lcRecipientBusinessReference.Text = "RecipientBusinessReference";
            this.lcRecipientBusinessReference.TextSize = new System.Drawing.Size(212, 13);
            this.lcRecipientBusinessReference.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // frmOdoslatPodanieSPrilohami
            // 
            this.AccessibleDescription = "Odoslať podanie s prílohami";
            this.AccessibleName = "frmOdoslatPodanieSPrilohami";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(789, 587);
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.ribbonStatusBar);
            this.Controls.Add(this.ribbon);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmOdoslatPodanieSPrilohami";
            this.Ribbon = this.ribbon;
            this.ShowInTaskbar = false;
            this.StatusBar = this.ribbonStatusBar;
            this.Text = " Odoslať podanie s prílohami";
            this.Activated += new System.EventHandler(this.frmOdoslatPodanieSPrilohami_Activated);
            this.Leave += new System.EventHandler(this.frmOdoslatPodanieSPrilohami_Leave);
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mruIdentifikatorEkr.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsPrilohy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribeSubor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rilueTypPrilohy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsTypPrilohy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribeUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribeDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribeDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teEvidencneCisloZot.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teMsgId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teLrn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teMrn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueExternyKodTypuPodania.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teIdentifikatorBiznisPripadu.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teZnackaObchodnika.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teRecipientID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teRecipientBusinessReference.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mruSenderID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciIdentifikatorEkr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPrilohy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcZnackaObchodnika)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSenderID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRecipientID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRecipientBusinessReference)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar;
        private DevExpress.XtraBars.BarButtonItem bbiOdoslat;
        private DevExpress.XtraBars.BarButtonItem bbiZatvorit;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraGrid.GridControl gcMain;
        private DevExpress.XtraGrid.Views.Grid.GridView gvMain;
        private DevExpress.XtraEditors.TextEdit teEvidencneCisloZot;
        private DevExpress.XtraEditors.TextEdit teMsgId;
        private DevExpress.XtraEditors.TextEdit teLrn;
        private DevExpress.XtraEditors.TextEdit teMrn;
        private DevExpress.XtraEditors.LookUpEdit lueExternyKodTypuPodania;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem lciPrilohy;
        private System.Windows.Forms.BindingSource bsPrilohy;
        private DevExpress.XtraGrid.Columns.GridColumn colFileName;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit ribeSubor;
        private DevExpress.XtraGrid.Columns.GridColumn colTypeName;
        private DevExpress.XtraGrid.Columns.GridColumn colTypeCode;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit rilueTypPrilohy;
        private DevExpress.XtraGrid.Columns.GridColumn colItemNumber;
        private DevExpress.XtraGrid.Columns.GridColumn colSize;
        private System.Windows.Forms.BindingSource bsTypPrilohy;
        private DevExpress.XtraEditors.MRUEdit mruIdentifikatorEkr;
        private DevExpress.XtraLayout.LayoutControlItem lciIdentifikatorEkr;
        private DevExpress.XtraGrid.Columns.GridColumn colDelete;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit ribeDelete;
        private DevExpress.XtraBars.BarStaticItem bsiPocet;
        private DevExpress.XtraBars.BarStaticItem barStaticItem2;
        private DevExpress.XtraBars.BarHeaderItem barHeaderItem1;
        private DevExpress.XtraBars.BarHeaderItem barHeaderItem2;
        private DevExpress.XtraBars.BarButtonGroup barButtonGroup1;
        private DevExpress.XtraBars.BarHeaderItem barHeaderItem3;
        private DevExpress.XtraBars.BarStaticItem bsiVelkost;
        private DevExpress.XtraBars.BarStaticItem barStaticItem3;
        private DevExpress.XtraGrid.Columns.GridColumn colUp;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit ribeUp;
        private DevExpress.XtraGrid.Columns.GridColumn colDown;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit ribeDown;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider dxValidationProvider;
        private DevExpress.XtraEditors.TextEdit teIdentifikatorBiznisPripadu;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraEditors.TextEdit teZnackaObchodnika;
        private DevExpress.XtraEditors.TextEdit teRecipientID;
        private DevExpress.XtraEditors.TextEdit teRecipientBusinessReference;
        private DevExpress.XtraEditors.MRUEdit mruSenderID;
        private DevExpress.XtraLayout.LayoutControlItem lcZnackaObchodnika;
        private DevExpress.XtraLayout.LayoutControlItem lcSenderID;
        private DevExpress.XtraLayout.LayoutControlItem lcRecipientID;
        private DevExpress.XtraLayout.LayoutControlItem lcRecipientBusinessReference;
    }
}
