namespace Cep.Ekr.App
{
    partial class frmOdoslatJednoduchePodanie
    {
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.ButtonEdit beXmlSubor;
        private DevExpress.XtraEditors.TextEdit teIdentifikatorBiznisPripadu;
        private DevExpress.XtraEditors.TextEdit teEvidencneCislo;
        private DevExpress.XtraEditors.LookUpEdit lueExternyKodTypuPodania;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem lcEvidencneCisloZOT;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraBars.BarButtonItem bbiOdoslat;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraEditors.MRUEdit mruIdentifikatorEkr;
        private DevExpress.XtraLayout.LayoutControlItem lciIdentifikatorEkr;
        private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider dxValidationProvider;
        private DevExpress.XtraEditors.TextEdit teZnackaObchodnika;
        private DevExpress.XtraLayout.LayoutControlItem lcZnackaObchodnika;
        private DevExpress.XtraEditors.TextEdit teRecipientID;
        private DevExpress.XtraLayout.LayoutControlItem lcRecipientID;
        private DevExpress.XtraEditors.TextEdit teRecipientBusinessReference;
        private DevExpress.XtraLayout.LayoutControlItem lcRecipientBusinessReference;
        private DevExpress.XtraEditors.MRUEdit mruSenderID;
        private DevExpress.XtraLayout.LayoutControlItem lcSenderID;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOdoslatJednoduchePodanie));
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.bbiOdoslat = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.mruSenderID = new DevExpress.XtraEditors.MRUEdit();
            this.mruIdentifikatorEkr = new DevExpress.XtraEditors.MRUEdit();
            this.beXmlSubor = new DevExpress.XtraEditors.ButtonEdit();
            this.teIdentifikatorBiznisPripadu = new DevExpress.XtraEditors.TextEdit();
            this.teEvidencneCislo = new DevExpress.XtraEditors.TextEdit();
            this.lueExternyKodTypuPodania = new DevExpress.XtraEditors.LookUpEdit();
            this.teZnackaObchodnika = new DevExpress.XtraEditors.TextEdit();
            this.teRecipientID = new DevExpress.XtraEditors.TextEdit();
            this.teRecipientBusinessReference = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcEvidencneCisloZOT = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciIdentifikatorEkr = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcZnackaObchodnika = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcRecipientID = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcRecipientBusinessReference = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcSenderID = new DevExpress.XtraLayout.LayoutControlItem();
            this.dxValidationProvider = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mruSenderID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mruIdentifikatorEkr.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.beXmlSubor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teIdentifikatorBiznisPripadu.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teEvidencneCislo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueExternyKodTypuPodania.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teZnackaObchodnika.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teRecipientID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teRecipientBusinessReference.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcEvidencneCisloZOT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciIdentifikatorEkr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcZnackaObchodnika)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRecipientID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRecipientBusinessReference)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSenderID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbon.ExpandCollapseItem,
            this.bbiOdoslat,
            this.barButtonItem2});
            this.ribbon.Location = new System.Drawing.Point(0, 0);
            this.ribbon.MaxItemId = 3;
            this.ribbon.Name = "ribbon";
            this.ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.ribbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Hide;
            this.ribbon.ShowToolbarCustomizeItem = false;
            this.ribbon.Size = new System.Drawing.Size(885, 122);
            this.ribbon.StatusBar = this.ribbonStatusBar;
            this.ribbon.Toolbar.ShowCustomizeItem = false;
            // 
            // bbiOdoslat
            // 
            this.bbiOdoslat.AccessibleDescription = "Tlačidlo na podpísanie a odoslanie podania";
            this.bbiOdoslat.AccessibleName = "bbiOdoslat";
            this.bbiOdoslat.Caption = "Podpísať a odoslať";
            this.bbiOdoslat.Id = 1;
            this.bbiOdoslat.ImageOptions.Image = global::Cep.Ekr.App.Properties.Resources.d_signer_32;
            this.bbiOdoslat.Name = "bbiOdoslat";
            this.bbiOdoslat.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bbiOdoslat.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiOdoslat_ItemClick);
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.AccessibleName = "barButtonItem2";
            this.barButtonItem2.Caption = "Zatvoriť";
            this.barButtonItem2.Id = 2;
            this.barButtonItem2.ImageOptions.Image = global::Cep.Ekr.App.Properties.Resources.close_32x321;
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);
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
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItem2);
            this.ribbonPageGroup1.MergeOrder = 4;
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.ShowCaptionButton = false;
            this.ribbonPageGroup1.Text = "Akcie pre záložku";
            // 
            // ribbonStatusBar
            // 
            this.ribbonStatusBar.AccessibleName = "ribbonStatusBar";
            this.ribbonStatusBar.Location = new System.Drawing.Point(0, 412);
            this.ribbonStatusBar.Name = "ribbonStatusBar";
            this.ribbonStatusBar.Ribbon = this.ribbon;
            this.ribbonStatusBar.Size = new System.Drawing.Size(885, 31);
            this.ribbonStatusBar.Visible = false;
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.mruSenderID);
            this.layoutControl1.Controls.Add(this.mruIdentifikatorEkr);
            this.layoutControl1.Controls.Add(this.beXmlSubor);
            this.layoutControl1.Controls.Add(this.teIdentifikatorBiznisPripadu);
            this.layoutControl1.Controls.Add(this.teEvidencneCislo);
            this.layoutControl1.Controls.Add(this.lueExternyKodTypuPodania);
            this.layoutControl1.Controls.Add(this.teZnackaObchodnika);
            this.layoutControl1.Controls.Add(this.teRecipientID);
            this.layoutControl1.Controls.Add(this.teRecipientBusinessReference);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 122);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(885, 290);
            this.layoutControl1.TabIndex = 2;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // mruSenderID
            // 
            this.mruSenderID.Location = new System.Drawing.Point(239, 186);
            this.mruSenderID.MenuManager = this.ribbon;
            this.mruSenderID.Name = "mruSenderID";
            this.mruSenderID.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.mruSenderID.Properties.MaxItemCount = 10;
            this.mruSenderID.Size = new System.Drawing.Size(622, 20);
            this.mruSenderID.StyleController = this.layoutControl1;
            this.mruSenderID.TabIndex = 11;
            // 
            // mruIdentifikatorEkr
            // 
            this.mruIdentifikatorEkr.Location = new System.Drawing.Point(239, 66);
            this.mruIdentifikatorEkr.MenuManager = this.ribbon;
            this.mruIdentifikatorEkr.Name = "mruIdentifikatorEkr";
            this.mruIdentifikatorEkr.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.mruIdentifikatorEkr.Properties.MaxItemCount = 10;
            this.mruIdentifikatorEkr.Size = new System.Drawing.Size(622, 20);
            this.mruIdentifikatorEkr.StyleController = this.layoutControl1;
            this.mruIdentifikatorEkr.TabIndex = 10;
            // 
            // beXmlSubor
            // 
            this.beXmlSubor.Location = new System.Drawing.Point(239, 90);
            this.beXmlSubor.MenuManager = this.ribbon;
            this.beXmlSubor.Name = "beXmlSubor";
            this.beXmlSubor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.beXmlSubor.Properties.ReadOnly = true;
            this.beXmlSubor.Size = new System.Drawing.Size(622, 20);
            this.beXmlSubor.StyleController = this.layoutControl1;
            this.beXmlSubor.TabIndex = 9;
            this.beXmlSubor.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.beXmlSubor_ButtonClick);
            this.beXmlSubor.DoubleClick += new System.EventHandler(this.beXmlSubor_DoubleClick);
            this.beXmlSubor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.beXmlSubor_KeyDown);
            // 
            // teIdentifikatorBiznisPripadu
            // 
            this.teIdentifikatorBiznisPripadu.Location = new System.Drawing.Point(239, 138);
            this.teIdentifikatorBiznisPripadu.MenuManager = this.ribbon;
            this.teIdentifikatorBiznisPripadu.Name = "teIdentifikatorBiznisPripadu";
            this.teIdentifikatorBiznisPripadu.Size = new System.Drawing.Size(622, 20);
            this.teIdentifikatorBiznisPripadu.StyleController = this.layoutControl1;
            this.teIdentifikatorBiznisPripadu.TabIndex = 7;
            // 
            // teEvidencneCislo
            // 
            this.teEvidencneCislo.Location = new System.Drawing.Point(239, 114);
            this.teEvidencneCislo.MenuManager = this.ribbon;
            this.teEvidencneCislo.Name = "teEvidencneCislo";
            this.teEvidencneCislo.Size = new System.Drawing.Size(622, 20);
            this.teEvidencneCislo.StyleController = this.layoutControl1;
            this.teEvidencneCislo.TabIndex = 6;
            // 
            // lueExternyKodTypuPodania
            // 
            this.lueExternyKodTypuPodania.Location = new System.Drawing.Point(239, 42);
            this.lueExternyKodTypuPodania.MenuManager = this.ribbon;
            this.lueExternyKodTypuPodania.Name = "lueExternyKodTypuPodania";
            this.lueExternyKodTypuPodania.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lueExternyKodTypuPodania.Properties.NullText = "--Vyberte externý kód typu podania--";
            this.lueExternyKodTypuPodania.Size = new System.Drawing.Size(622, 20);
            this.lueExternyKodTypuPodania.StyleController = this.layoutControl1;
            this.lueExternyKodTypuPodania.TabIndex = 4;
            this.lueExternyKodTypuPodania.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.lue_ButtonClick);
            this.lueExternyKodTypuPodania.EditValueChanged += new System.EventHandler(this.lueExternyKodTypuPodania_EditValueChanged);
            // 
            // teZnackaObchodnika
            // 
            this.teZnackaObchodnika.Location = new System.Drawing.Point(239, 162);
            this.teZnackaObchodnika.Name = "teZnackaObchodnika";
            this.teZnackaObchodnika.Size = new System.Drawing.Size(622, 20);
            this.teZnackaObchodnika.StyleController = this.layoutControl1;
            this.teZnackaObchodnika.TabIndex = 7;
            // 
            // teRecipientID
            // 
            this.teRecipientID.EditValue = "";
            this.teRecipientID.Location = new System.Drawing.Point(239, 210);
            this.teRecipientID.Name = "teRecipientID";
            this.teRecipientID.Size = new System.Drawing.Size(622, 20);
            this.teRecipientID.StyleController = this.layoutControl1;
            this.teRecipientID.TabIndex = 7;
            // 
            // teRecipientBusinessReference
            // 
            this.teRecipientBusinessReference.Location = new System.Drawing.Point(239, 234);
            this.teRecipientBusinessReference.Name = "teRecipientBusinessReference";
            this.teRecipientBusinessReference.Size = new System.Drawing.Size(622, 20);
            this.teRecipientBusinessReference.StyleController = this.layoutControl1;
            this.teRecipientBusinessReference.TabIndex = 7;
            this.teRecipientBusinessReference.ToolTip = "V procesoch colného konania zodpovedá MRN.";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup2});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(885, 290);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlGroup2.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem6,
            this.lcEvidencneCisloZOT,
            this.layoutControlItem4,
            this.lciIdentifikatorEkr,
            this.lcZnackaObchodnika,
            this.emptySpaceItem1,
            this.lcRecipientID,
            this.lcRecipientBusinessReference,
            this.lcSenderID});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Size = new System.Drawing.Size(865, 270);
            this.layoutControlGroup2.Text = "Parametre pre vytvorenie a odoslanie podania";
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.AllowHtmlStringInCaption = true;
            this.layoutControlItem1.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem1.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem1.Control = this.lueExternyKodTypuPodania;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(841, 24);
            this.layoutControlItem1.Text = "<b><color=red>*</color></b> Externý kód typu podania";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(212, 13);
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.AllowHtmlStringInCaption = true;
            this.layoutControlItem6.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem6.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem6.Control = this.beXmlSubor;
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(841, 24);
            this.layoutControlItem6.Text = "<b><color=red>*</color></b> Xml súbor";
            this.layoutControlItem6.TextSize = new System.Drawing.Size(212, 13);
            // 
            // lcEvidencneCisloZOT
            // 
            this.lcEvidencneCisloZOT.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lcEvidencneCisloZOT.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lcEvidencneCisloZOT.Control = this.teEvidencneCislo;
            this.lcEvidencneCisloZOT.Location = new System.Drawing.Point(0, 72);
            this.lcEvidencneCisloZOT.Name = "lcEvidencneCisloZOT";
            this.lcEvidencneCisloZOT.Size = new System.Drawing.Size(841, 24);
            this.lcEvidencneCisloZOT.Text = "Evidenčné číslo ZOT";
            this.lcEvidencneCisloZOT.TextSize = new System.Drawing.Size(212, 13);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.AllowHtmlStringInCaption = true;
            this.layoutControlItem4.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem4.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem4.Control = this.teIdentifikatorBiznisPripadu;
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 96);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(841, 24);
            this.layoutControlItem4.Text = "<b><color=red>*</color></b> Identifikátor biznis prípadu";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(212, 13);
            // 
            // lciIdentifikatorEkr
            // 
            this.lciIdentifikatorEkr.AllowHtmlStringInCaption = true;
            this.lciIdentifikatorEkr.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lciIdentifikatorEkr.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lciIdentifikatorEkr.Control = this.mruIdentifikatorEkr;
            this.lciIdentifikatorEkr.Location = new System.Drawing.Point(0, 24);
            this.lciIdentifikatorEkr.Name = "lciIdentifikatorEkr";
            this.lciIdentifikatorEkr.Size = new System.Drawing.Size(841, 24);
            this.lciIdentifikatorEkr.Text = "<b><color=red>*</color></b> Identifikátor EKR";
            this.lciIdentifikatorEkr.TextSize = new System.Drawing.Size(212, 13);
            // 
            // lcZnackaObchodnika
            // 
            this.lcZnackaObchodnika.AllowHtmlStringInCaption = true;
            this.lcZnackaObchodnika.Control = this.teZnackaObchodnika;
            this.lcZnackaObchodnika.CustomizationFormText = "<b><color=red>*</color></b> Identifikátor biznis prípadu";
            this.lcZnackaObchodnika.Location = new System.Drawing.Point(0, 120);
            this.lcZnackaObchodnika.Name = "lcZnackaObchodnika";
            this.lcZnackaObchodnika.Size = new System.Drawing.Size(841, 24);
            this.lcZnackaObchodnika.Text = "Značka obchodníka pre podanie ";
            this.lcZnackaObchodnika.TextSize = new System.Drawing.Size(212, 13);
            this.lcZnackaObchodnika.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 216);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(841, 12);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcRecipientID
            // 
            this.lcRecipientID.AllowHtmlStringInCaption = true;
            this.lcRecipientID.Control = this.teRecipientID;
            this.lcRecipientID.CustomizationFormText = "<b><color=red>*</color></b> Identifikátor biznis prípadu";
            this.lcRecipientID.Location = new System.Drawing.Point(0, 168);
            this.lcRecipientID.Name = "lcRecipientID";
            this.lcRecipientID.Size = new System.Drawing.Size(841, 24);
            this.lcRecipientID.Text = "<b><color=red>*</color></b> RecipientID";
            this.lcRecipientID.TextSize = new System.Drawing.Size(212, 13);
            this.lcRecipientID.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lcRecipientBusinessReference
            // 
            this.lcRecipientBusinessReference.AllowHtmlStringInCaption = true;
            this.lcRecipientBusinessReference.Control = this.teRecipientBusinessReference;
            this.lcRecipientBusinessReference.CustomizationFormText = "<b><color=red>*</color></b> Identifikátor biznis prípadu";
            this.lcRecipientBusinessReference.Location = new System.Drawing.Point(0, 192);
            this.lcRecipientBusinessReference.Name = "lcRecipientBusinessReference";
            this.lcRecipientBusinessReference.Size = new System.Drawing.Size(841, 24);
            this.lcRecipientBusinessReference.Text = "RecipientBusinessReference";
            this.lcRecipientBusinessReference.TextSize = new System.Drawing.Size(212, 13);
            this.lcRecipientBusinessReference.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lcSenderID
            // 
            this.lcSenderID.AllowHtmlStringInCaption = true;
            this.lcSenderID.Control = this.mruSenderID;
            this.lcSenderID.Location = new System.Drawing.Point(0, 144);
            this.lcSenderID.Name = "lcSenderID";
            this.lcSenderID.Size = new System.Drawing.Size(841, 24);
            this.lcSenderID.Text = "<b><color=red>*</color></b> SenderID (URI štruktúra pre doručovanie)";
            this.lcSenderID.TextSize = new System.Drawing.Size(212, 13);
            // 
            // frmOdoslatJednoduchePodanie
            // 
            this.AccessibleDescription = " Odoslať jednoduché podanie";
            this.AccessibleName = "frmOdoslatJednoduchePodanie";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(885, 443);
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.ribbonStatusBar);
            this.Controls.Add(this.ribbon);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmOdoslatJednoduchePodanie";
            this.Ribbon = this.ribbon;
            this.StatusBar = this.ribbonStatusBar;
            this.Text = " Odoslať jednoduché podanie";
            this.Activated += new System.EventHandler(this.frmOdoslatJednoduchePodanie_Activated);
            this.Leave += new System.EventHandler(this.frmOdoslatJednoduchePodanie_Leave);
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mruSenderID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mruIdentifikatorEkr.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.beXmlSubor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teIdentifikatorBiznisPripadu.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teEvidencneCislo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueExternyKodTypuPodania.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teZnackaObchodnika.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teRecipientID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teRecipientBusinessReference.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcEvidencneCisloZOT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciIdentifikatorEkr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcZnackaObchodnika)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRecipientID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRecipientBusinessReference)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSenderID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
