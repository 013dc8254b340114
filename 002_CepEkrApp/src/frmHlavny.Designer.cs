using DevExpress.XtraBars;
using System.Drawing;

namespace Cep.Ekr.App
{
  partial class frmHlavny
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
      if (disposing && (this.components != null))
        components.Dispose();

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
            DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, null, true, true);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmHlavny));
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.bbiMenoHeslo = new DevExpress.XtraBars.BarButtonItem();
            this.bbiCertifikat = new DevExpress.XtraBars.BarButtonItem();
            this.bbiOdhlasit = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.bsiOdoslat = new DevExpress.XtraBars.BarSubItem();
            this.bbiJednoduchePodanie = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPodanieSPrilohami = new DevExpress.XtraBars.BarButtonItem();
            this.bsiHistoria = new DevExpress.XtraBars.BarSubItem();
            this.bbiOdoslanePodania = new DevExpress.XtraBars.BarButtonItem();
            this.bbiOdoslanePodaniaPrilohy = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPrijateZasielky = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPrijateZasielkyPrilohy = new DevExpress.XtraBars.BarButtonItem();
            this.bbiStiahnutCiselniky = new DevExpress.XtraBars.BarButtonItem();
            this.bbiNastavenia = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem8 = new DevExpress.XtraBars.BarButtonItem();
            this.bsiExport = new DevExpress.XtraBars.BarSubItem();
            this.bbiExportKonfiguracnehoSuboru = new DevExpress.XtraBars.BarButtonItem();
            this.bbiExportCiselnikov = new DevExpress.XtraBars.BarButtonItem();
            this.bsiImport = new DevExpress.XtraBars.BarSubItem();
            this.bbiImportKonfiguracnehoSuboru = new DevExpress.XtraBars.BarButtonItem();
            this.bbiUkoncit = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.bsCaption = new DevExpress.XtraBars.BarStaticItem();
            this.barHeaderItem1 = new DevExpress.XtraBars.BarHeaderItem();
            this.bhCaption = new DevExpress.XtraBars.BarHeaderItem();
            this.bsStatus = new DevExpress.XtraBars.BarStaticItem();
            this.barOdoslatEkr2 = new DevExpress.XtraBars.BarSubItem();
            this.bbiJednoduchePodanieEkr2 = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPodanieSPrilohamiEkr2 = new DevExpress.XtraBars.BarButtonItem();
            this.bsiHistoriaEkr2 = new DevExpress.XtraBars.BarSubItem();
            this.bbiOdoslanePodaniaEkr2 = new DevExpress.XtraBars.BarButtonItem();
            this.bbiOdoslanePodaniaPrilohyEkr2 = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPrijateZasielkyEkr2 = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPrijateZasielkyPrilohyEkr2 = new DevExpress.XtraBars.BarButtonItem();
            this.barECommerce = new DevExpress.XtraBars.BarSubItem();
            this.bbiJednoduchePodanieECommerce = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPodanieSPrilohamiECommerce = new DevExpress.XtraBars.BarButtonItem();
            this.bsiHistoriaEcommerce = new DevExpress.XtraBars.BarSubItem();
            this.bbiOdoslanePodaniaECommmerce = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPrijateZasielkyECommmerce = new DevExpress.XtraBars.BarButtonItem();
            this.bbiOdoslanePodaniaPrilohyECommerce = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPrijateZasielkyPrilohyECommmerce = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.bsiEKR = new DevExpress.XtraBars.BarSubItem();
            this.bsiEKRe = new DevExpress.XtraBars.BarSubItem();
            this.bsiECommerce = new DevExpress.XtraBars.BarSubItem();
            this.barNewVersion = new DevExpress.XtraBars.BarStaticItem();
            this.ribbonPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.rpgOstatne = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            this.ribbon.AllowMdiChildButtons = false;
            splashScreenManager1.ClosingDelay = 500;
            this.ribbon.ApplicationButtonText = " ";
            this.ribbon.ApplicationCaption = " ";
            this.ribbon.ApplicationDocumentCaption = " ";
            this.ribbon.ApplicationIcon = global::Cep.Ekr.App.Properties.Resources.cep_icon_32_px_turquoise;
            // 
            // 
            // 
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbon.ExpandCollapseItem,
            this.bbiMenoHeslo,
            this.bbiCertifikat,
            this.bbiOdhlasit,
            this.barButtonItem1,
            this.bsiOdoslat,
            this.bbiJednoduchePodanie,
            this.bbiPodanieSPrilohami,
            this.bsiHistoria,
            this.bbiOdoslanePodania,
            this.bbiPrijateZasielky,
            this.bbiOdoslanePodaniaPrilohy,
            this.bbiPrijateZasielkyPrilohy,
            this.bbiStiahnutCiselniky,
            this.bbiNastavenia,
            this.barButtonItem8,
            this.bsiExport,
            this.bsiImport,
            this.bbiImportKonfiguracnehoSuboru,
            this.bbiExportKonfiguracnehoSuboru,
            this.bbiExportCiselnikov,
            this.bbiUkoncit,
            this.barStaticItem1,
            this.bsCaption,
            this.barHeaderItem1,
            this.bhCaption,
            this.bsStatus,
            this.barOdoslatEkr2,
            this.bbiJednoduchePodanieEkr2,
            this.bsiHistoriaEkr2,
            this.bbiOdoslanePodaniaEkr2,
            this.bbiPrijateZasielkyEkr2,
            this.bbiPodanieSPrilohamiEkr2,
            this.barECommerce,
            this.bbiJednoduchePodanieECommerce,
            this.bbiPodanieSPrilohamiECommerce,
            this.bsiHistoriaEcommerce,
            this.bbiOdoslanePodaniaECommmerce,
            this.bbiOdoslanePodaniaPrilohyECommerce,
            this.bbiPrijateZasielkyECommmerce,
            this.bbiPrijateZasielkyPrilohyECommmerce,
            this.barButtonItem2,
            this.bbiOdoslanePodaniaPrilohyEkr2,
            this.bbiPrijateZasielkyPrilohyEkr2,
            this.bsiEKR,
            this.bsiEKRe,
            this.bsiECommerce,
            this.barNewVersion});
            this.ribbon.Location = new System.Drawing.Point(0, 0);
            this.ribbon.MaxItemId = 40;
            this.ribbon.MdiMergeStyle = DevExpress.XtraBars.Ribbon.RibbonMdiMergeStyle.Always;
            this.ribbon.Name = "ribbon";
            this.ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage});
            this.ribbon.QuickToolbarItemLinks.Add(this.bsCaption);
            this.ribbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Show;
            this.ribbon.ShowToolbarCustomizeItem = false;
            this.ribbon.Size = new System.Drawing.Size(1090, 122);
            this.ribbon.StatusBar = this.ribbonStatusBar;
            this.ribbon.Toolbar.ShowCustomizeItem = false;
            this.ribbon.Merge += new DevExpress.XtraBars.Ribbon.RibbonMergeEventHandler(this.ribbon_Merge);
            // 
            // bbiMenoHeslo
            // 
            this.bbiMenoHeslo.AccessibleName = "bbiMenoHeslo";
            this.bbiMenoHeslo.Caption = "Meno a heslo";
            this.bbiMenoHeslo.Id = 1;
            this.bbiMenoHeslo.ImageOptions.Image = global::Cep.Ekr.App.Properties.Resources.customer_32x32;
            this.bbiMenoHeslo.LargeWidth = 90;
            this.bbiMenoHeslo.Name = "bbiMenoHeslo";
            this.bbiMenoHeslo.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bbiMenoHeslo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiMenoHeslo_ItemClick);
            // 
            // bbiCertifikat
            // 
            this.bbiCertifikat.AccessibleName = "bbiCertifikat";
            this.bbiCertifikat.Caption = "Certifikát";
            this.bbiCertifikat.Id = 2;
            this.bbiCertifikat.ImageOptions.Image = global::Cep.Ekr.App.Properties.Resources.employee_32x32;
            this.bbiCertifikat.Name = "bbiCertifikat";
            this.bbiCertifikat.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bbiCertifikat.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiCertifikat_ItemClick);
            // 
            // bbiOdhlasit
            // 
            this.bbiOdhlasit.AccessibleName = "bbiOdhlasit";
            this.bbiOdhlasit.Caption = "Odhlásiť";
            this.bbiOdhlasit.Id = 3;
            this.bbiOdhlasit.ImageOptions.Image = global::Cep.Ekr.App.Properties.Resources.assignto_32x32;
            this.bbiOdhlasit.Name = "bbiOdhlasit";
            this.bbiOdhlasit.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bbiOdhlasit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiOdhlasit_ItemClick);
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "Odoslať";
            this.barButtonItem1.Id = 4;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // bsiOdoslat
            // 
            this.bsiOdoslat.Caption = "Odoslať podanie EKR";
            this.bsiOdoslat.Id = 5;
            this.bsiOdoslat.ImageOptions.Image = global::Cep.Ekr.App.Properties.Resources.send_32x32;
            this.bsiOdoslat.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiJednoduchePodanie),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiPodanieSPrilohami)});
            this.bsiOdoslat.Name = "bsiOdoslat";
            this.bsiOdoslat.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // bbiJednoduchePodanie
            // 
            this.bbiJednoduchePodanie.Caption = "Jednoduché podanie";
            this.bbiJednoduchePodanie.Id = 6;
            this.bbiJednoduchePodanie.ImageOptions.Image = global::Cep.Ekr.App.Properties.Resources.mail_32x32;
            this.bbiJednoduchePodanie.Name = "bbiJednoduchePodanie";
            this.bbiJednoduchePodanie.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiJednoduchePodanie_ItemClick);
            // 
            // bbiPodanieSPrilohami
            // 
            this.bbiPodanieSPrilohami.Caption = "Podanie s prílohami";
            this.bbiPodanieSPrilohami.Id = 7;
            this.bbiPodanieSPrilohami.ImageOptions.Image = global::Cep.Ekr.App.Properties.Resources.sendpdf_32x32;
            this.bbiPodanieSPrilohami.Name = "bbiPodanieSPrilohami";
            this.bbiPodanieSPrilohami.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiPodanieSPrilohami_ItemClick);
            // 
            // bsiHistoria
            // 
            this.bsiHistoria.Caption = "História podaní a zásielok EKR";
            this.bsiHistoria.Id = 8;
            this.bsiHistoria.ImageOptions.Image = global::Cep.Ekr.App.Properties.Resources.historyitem_32x32;
            this.bsiHistoria.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiOdoslanePodania),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiOdoslanePodaniaPrilohy),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiPrijateZasielky, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiPrijateZasielkyPrilohy)});
            this.bsiHistoria.Name = "bsiHistoria";
            this.bsiHistoria.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // bbiOdoslanePodania
            // 
            this.bbiOdoslanePodania.Caption = "Odoslané podania";
            this.bbiOdoslanePodania.Id = 9;
            this.bbiOdoslanePodania.ImageOptions.Image = global::Cep.Ekr.App.Properties.Resources.mail_32x321;
            this.bbiOdoslanePodania.Name = "bbiOdoslanePodania";
            this.bbiOdoslanePodania.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiOdoslanePodania_ItemClick);
            // 
            // bbiOdoslanePodaniaPrilohy
            // 
            this.bbiOdoslanePodaniaPrilohy.Caption = "Odoslané podania (prílohy)";
            this.bbiOdoslanePodaniaPrilohy.Id = 11;
            this.bbiOdoslanePodaniaPrilohy.ImageOptions.Image = global::Cep.Ekr.App.Properties.Resources.sendpdf_32x321;
            this.bbiOdoslanePodaniaPrilohy.Name = "bbiOdoslanePodaniaPrilohy";
            this.bbiOdoslanePodaniaPrilohy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiOdoslanePodaniaPrilohy_ItemClick);
            // 
            // bbiPrijateZasielky
            // 
            this.bbiPrijateZasielky.Caption = "Prijaté zásielky";
            this.bbiPrijateZasielky.Id = 10;
            this.bbiPrijateZasielky.ImageOptions.Image = global::Cep.Ekr.App.Properties.Resources.exportfile_32x32;
            this.bbiPrijateZasielky.Name = "bbiPrijateZasielky";
            this.bbiPrijateZasielky.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiPrijateZasielky_ItemClick);
            // 
            // bbiPrijateZasielkyPrilohy
            // 
            this.bbiPrijateZasielkyPrilohy.Caption = "Prijaté zásielky (prílohy)";
            this.bbiPrijateZasielkyPrilohy.Id = 12;
            this.bbiPrijateZasielkyPrilohy.ImageOptions.Image = global::Cep.Ekr.App.Properties.Resources.exporttopdf_32x321;
            this.bbiPrijateZasielkyPrilohy.Name = "bbiPrijateZasielkyPrilohy";
            this.bbiPrijateZasielkyPrilohy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiPrijateZasielkyPrilohy_ItemClick);
            // 
            // bbiStiahnutCiselniky
            // 
            this.bbiStiahnutCiselniky.AccessibleName = "bbiStiahnutCiselniky";
            this.bbiStiahnutCiselniky.Caption = "Stiahnuť číselníky";
            this.bbiStiahnutCiselniky.Id = 13;
            this.bbiStiahnutCiselniky.ImageOptions.Image = global::Cep.Ekr.App.Properties.Resources.download_32x32;
            this.bbiStiahnutCiselniky.LargeWidth = 95;
            this.bbiStiahnutCiselniky.Name = "bbiStiahnutCiselniky";
            this.bbiStiahnutCiselniky.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bbiStiahnutCiselniky.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiStiahnutCiselniky_ItemClick);
            // 
            // bbiNastavenia
            // 
            this.bbiNastavenia.AccessibleName = "bbiNastavenia";
            this.bbiNastavenia.Caption = "Nastavenia";
            this.bbiNastavenia.Id = 14;
            this.bbiNastavenia.ImageOptions.Image = global::Cep.Ekr.App.Properties.Resources.ide_32x32;
            this.bbiNastavenia.Name = "bbiNastavenia";
            this.bbiNastavenia.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bbiNastavenia.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiNastavenia_ItemClick);
            // 
            // barButtonItem8
            // 
            this.barButtonItem8.Caption = "Import konf. súboru";
            this.barButtonItem8.Id = 15;
            this.barButtonItem8.ImageOptions.Image = global::Cep.Ekr.App.Properties.Resources.saveto_16x16;
            this.barButtonItem8.ImageOptions.LargeImage = global::Cep.Ekr.App.Properties.Resources.saveto_32x32;
            this.barButtonItem8.Name = "barButtonItem8";
            this.barButtonItem8.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // bsiExport
            // 
            this.bsiExport.Caption = "Export";
            this.bsiExport.Id = 16;
            this.bsiExport.ImageOptions.Image = global::Cep.Ekr.App.Properties.Resources.export_32x32;
            this.bsiExport.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiExportKonfiguracnehoSuboru),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiExportCiselnikov)});
            this.bsiExport.Name = "bsiExport";
            this.bsiExport.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // bbiExportKonfiguracnehoSuboru
            // 
            this.bbiExportKonfiguracnehoSuboru.Caption = "Export konfiguračného súboru";
            this.bbiExportKonfiguracnehoSuboru.Id = 19;
            this.bbiExportKonfiguracnehoSuboru.ImageOptions.Image = global::Cep.Ekr.App.Properties.Resources.export_32x32;
            this.bbiExportKonfiguracnehoSuboru.Name = "bbiExportKonfiguracnehoSuboru";
            this.bbiExportKonfiguracnehoSuboru.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiExportKonfiguracnehoSuboru_ItemClick);
            // 
            // bbiExportCiselnikov
            // 
            this.bbiExportCiselnikov.Caption = "Export číselníkov";
            this.bbiExportCiselnikov.Id = 20;
            this.bbiExportCiselnikov.ImageOptions.Image = global::Cep.Ekr.App.Properties.Resources.export_32x32;
            this.bbiExportCiselnikov.Name = "bbiExportCiselnikov";
            this.bbiExportCiselnikov.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiExportCiselnikov_ItemClick);
            // 
            // bsiImport
            // 
            this.bsiImport.Caption = "Import";
            this.bsiImport.Id = 17;
            this.bsiImport.ImageOptions.Image = global::Cep.Ekr.App.Properties.Resources.saveto_32x321;
            this.bsiImport.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiImportKonfiguracnehoSuboru)});
            this.bsiImport.Name = "bsiImport";
            this.bsiImport.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // bbiImportKonfiguracnehoSuboru
            // 
            this.bbiImportKonfiguracnehoSuboru.Caption = "Import konfiguračného súboru";
            this.bbiImportKonfiguracnehoSuboru.Id = 18;
            this.bbiImportKonfiguracnehoSuboru.ImageOptions.Image = global::Cep.Ekr.App.Properties.Resources.saveto_32x32;
            this.bbiImportKonfiguracnehoSuboru.Name = "bbiImportKonfiguracnehoSuboru";
            this.bbiImportKonfiguracnehoSuboru.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiImportKonfiguracnehoSuboru_ItemClick);
            // 
            // bbiUkoncit
            // 
            this.bbiUkoncit.Caption = "Ukončiť";
            this.bbiUkoncit.Id = 21;
            this.bbiUkoncit.Name = "bbiUkoncit";
            this.bbiUkoncit.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bbiUkoncit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiUkoncit_ItemClick);
            // 
            // barStaticItem1
            // 
            this.barStaticItem1.Caption = "barStaticItem1";
            this.barStaticItem1.Id = 22;
            this.barStaticItem1.Name = "barStaticItem1";
            this.barStaticItem1.TextAlignment = global::System.Drawing.StringAlignment.Near;
            // 
            // bsCaption
            // 
            this.bsCaption.AccessibleName = "bsCaption";
            this.bsCaption.Caption = "Cep.Ekr klient";
            this.bsCaption.Id = 23;
            this.bsCaption.ImageOptions.Image = global::Cep.Ekr.App.Properties.Resources.cep_icon_32_px_turquoise;
            this.bsCaption.Name = "bsCaption";
            this.bsCaption.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bsCaption.TextAlignment = global::System.Drawing.StringAlignment.Near;
            // 
            // barHeaderItem1
            // 
            this.barHeaderItem1.Caption = "barHeaderItem1";
            this.barHeaderItem1.Id = 24;
            this.barHeaderItem1.Name = "barHeaderItem1";
            // 
            // bhCaption
            // 
            this.bhCaption.Id = 25;
            this.bhCaption.ImageOptions.Image = global::Cep.Ekr.App.Properties.Resources.cep_icon_32_px_turquoise;
            this.bhCaption.Name = "bhCaption";
            // 
            // bsStatus
            // 
            this.bsStatus.Id = 26;
            // 
            // 
            // 
            this.bsStatus.ItemAppearance.Normal.Font = new global::System.Drawing.Font("Tahoma", 8.25F, global::System.Drawing.FontStyle.Bold);
            this.bsStatus.ItemAppearance.Normal.Options.UseFont = true;
            this.bsStatus.Name = "bsStatus";
            this.bsStatus.TextAlignment = global::System.Drawing.StringAlignment.Near;
            // 
            // barOdoslatEkr2
            // 
            this.barOdoslatEkr2.Caption = "Odoslať podanie EKR2";
            this.barOdoslatEkr2.Id = 27;
            this.barOdoslatEkr2.ImageOptions.Image = global::Cep.Ekr.App.Properties.Resources.send_32x32;
            this.barOdoslatEkr2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiJednoduchePodanieEkr2),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiPodanieSPrilohamiEkr2)});
            this.barOdoslatEkr2.Name = "barOdoslatEkr2";
            this.barOdoslatEkr2.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // bbiJednoduchePodanieEkr2
            // 
            this.bbiJednoduchePodanieEkr2.Caption = "Jednoduché podanie";
            this.bbiJednoduchePodanieEkr2.Id = 28;
            this.bbiJednoduchePodanieEkr2.ImageOptions.Image = global::Cep.Ekr.App.Properties.Resources.mail_32x321;
            this.bbiJednoduchePodanieEkr2.Name = "bbiJednoduchePodanieEkr2";
            this.bbiJednoduchePodanieEkr2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiJednoduchePodanieEkr2_ItemClick);
            // 
            // bbiPodanieSPrilohamiEkr2
            // 
            this.bbiPodanieSPrilohamiEkr2.Caption = "Podanie s prílohami";
            this.bbiPodanieSPrilohamiEkr2.Id = 32;
            this.bbiPodanieSPrilohamiEkr2.ImageOptions.Image = global::Cep.Ekr.App.Properties.Resources.sendpdf_32x32;
            this.bbiPodanieSPrilohamiEkr2.Name = "bbiPodanieSPrilohamiEkr2";
            this.bbiPodanieSPrilohamiEkr2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiPodanieSPrilohamiEkr2_ItemClick);
            // 
            // bsiHistoriaEkr2
            // 
            this.bsiHistoriaEkr2.Caption = "História podaní a zásielok EKR2";
            this.bsiHistoriaEkr2.Id = 29;
            this.bsiHistoriaEkr2.ImageOptions.Image = global::Cep.Ekr.App.Properties.Resources.historyitem_32x32;
            this.bsiHistoriaEkr2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiOdoslanePodaniaEkr2),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.bbiOdoslanePodaniaPrilohyEkr2, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiPrijateZasielkyEkr2, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiPrijateZasielkyPrilohyEkr2)});
            this.bsiHistoriaEkr2.Name = "bsiHistoriaEkr2";
            this.bsiHistoriaEkr2.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // bbiOdoslanePodaniaEkr2
            // 
            this.bbiOdoslanePodaniaEkr2.Caption = "Odoslané podania";
            this.bbiOdoslanePodaniaEkr2.CloseRadialMenuOnItemClick = true;
            this.bbiOdoslanePodaniaEkr2.Id = 30;
            this.bbiOdoslanePodaniaEkr2.ImageOptions.Image = global::Cep.Ekr.App.Properties.Resources.mail_32x32;
            this.bbiOdoslanePodaniaEkr2.Name = "bbiOdoslanePodaniaEkr2";
            this.bbiOdoslanePodaniaEkr2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiOdoslanePodaniaEkr2_ItemClick);
            // 
            // bbiOdoslanePodaniaPrilohyEkr2
            // 
            this.bbiOdoslanePodaniaPrilohyEkr2.Caption = "Odoslané podania (prílohy)";
            this.bbiOdoslanePodaniaPrilohyEkr2.Id = 34;
            this.bbiOdoslanePodaniaPrilohyEkr2.ImageOptions.Image = global::Cep.Ekr.App.Properties.Resources.sendpdf_32x32;
            this.bbiOdoslanePodaniaPrilohyEkr2.Name = "bbiOdoslanePodaniaPrilohyEkr2";
            this.bbiOdoslanePodaniaPrilohyEkr2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiOdoslanePodaniaPrilohyEkr2_ItemClick);
            // 
            // bbiPrijateZasielkyEkr2
            // 
            this.bbiPrijateZasielkyEkr2.Caption = "Prijaté zásielky";
            this.bbiPrijateZasielkyEkr2.Id = 31;
            this.bbiPrijateZasielkyEkr2.ImageOptions.Image = global::Cep.Ekr.App.Properties.Resources.exportfile_32x32;
            this.bbiPrijateZasielkyEkr2.Name = "bbiPrijateZasielkyEkr2";
            this.bbiPrijateZasielkyEkr2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiPrijateZasielkyEkr2_ItemClick);
            // 
            // bbiPrijateZasielkyPrilohyEkr2
            // 
            this.bbiPrijateZasielkyPrilohyEkr2.Caption = "Prijaté zásielky (prílohy)";
            this.bbiPrijateZasielkyPrilohyEkr2.Id = 35;
            this.bbiPrijateZasielkyPrilohyEkr2.ImageOptions.Image = global::Cep.Ekr.App.Properties.Resources.exporttopdf_32x32;
            this.bbiPrijateZasielkyPrilohyEkr2.Name = "bbiPrijateZasielkyPrilohyEkr2";
            this.bbiPrijateZasielkyPrilohyEkr2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiPrijateZasielkyPrilohyEkr2_ItemClick);
            // 
            // barECommerce
            // 
            this.barECommerce.Caption = "Odoslať podanie eCommerce";
            this.barECommerce.Id = 40;
            this.barECommerce.ImageOptions.Image = global::Cep.Ekr.App.Properties.Resources.send_32x32;
            this.barECommerce.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiJednoduchePodanieECommerce)});
            this.barECommerce.Name = "barECommerce";
            this.barECommerce.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // bbiJednoduchePodanieECommerce
            // 
            this.bbiJednoduchePodanieECommerce.Caption = "Jednoduché podanie";
            this.bbiJednoduchePodanieECommerce.Id = 46;
            this.bbiJednoduchePodanieECommerce.ImageOptions.Image = global::Cep.Ekr.App.Properties.Resources.mail_32x32;
            this.bbiJednoduchePodanieECommerce.Name = "bbiJednoduchePodanieECommerce";
            this.bbiJednoduchePodanieECommerce.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiJednoduchePodanieECommerce_ItemClick);
            // 
            // bbiPodanieSPrilohamiECommerce
            // 
            this.bbiPodanieSPrilohamiECommerce.Caption = "Podanie s prílohami";
            this.bbiPodanieSPrilohamiECommerce.Id = 47;
            this.bbiPodanieSPrilohamiECommerce.ImageOptions.Image = global::Cep.Ekr.App.Properties.Resources.sendpdf_32x32;
            this.bbiPodanieSPrilohamiECommerce.Name = "bbiPodanieSPrilohamiECommerce";
            this.bbiPodanieSPrilohamiECommerce.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiPodanieSPrilohamiECommerce_ItemClick);
            // 
            // bsiHistoriaEcommerce
            // 
            this.bsiHistoriaEcommerce.Caption = "História podaní a zásielok eCommerce";
            this.bsiHistoriaEcommerce.Id = 42;
            this.bsiHistoriaEcommerce.ImageOptions.Image = global::Cep.Ekr.App.Properties.Resources.historyitem_32x32;
            this.bsiHistoriaEcommerce.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiOdoslanePodaniaECommmerce),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiPrijateZasielkyECommmerce, true)});
            this.bsiHistoriaEcommerce.Name = "bsiHistoriaEcommerce";
            this.bsiHistoriaEcommerce.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // bbiOdoslanePodaniaECommmerce
            // 
            this.bbiOdoslanePodaniaECommmerce.Caption = "Odoslané podania";
            this.bbiOdoslanePodaniaECommmerce.CloseRadialMenuOnItemClick = true;
            this.bbiOdoslanePodaniaECommmerce.Id = 30;
            this.bbiOdoslanePodaniaECommmerce.ImageOptions.Image = global::Cep.Ekr.App.Properties.Resources.mail_32x32;
            this.bbiOdoslanePodaniaECommmerce.Name = "bbiOdoslanePodaniaECommmerce";
            this.bbiOdoslanePodaniaECommmerce.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiOdoslanePodaniaECommerce_ItemClick);
            // 
            // bbiPrijateZasielkyECommmerce
            // 
            this.bbiPrijateZasielkyECommmerce.Caption = "Prijaté zásielky";
            this.bbiPrijateZasielkyECommmerce.Id = 31;
            this.bbiPrijateZasielkyECommmerce.ImageOptions.Image = global::Cep.Ekr.App.Properties.Resources.exportfile_32x32;
            this.bbiPrijateZasielkyECommmerce.Name = "bbiPrijateZasielkyECommmerce";
            this.bbiPrijateZasielkyECommmerce.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiPrijateZasielkyECommerce_ItemClick);
            // 
            // bbiOdoslanePodaniaPrilohyECommerce
            // 
            this.bbiOdoslanePodaniaPrilohyECommerce.Caption = "Odoslané podania (prílohy)";
            this.bbiOdoslanePodaniaPrilohyECommerce.Id = 34;
            this.bbiOdoslanePodaniaPrilohyECommerce.ImageOptions.Image = global::Cep.Ekr.App.Properties.Resources.sendpdf_32x32;
            this.bbiOdoslanePodaniaPrilohyECommerce.Name = "bbiOdoslanePodaniaPrilohyECommerce";
            this.bbiOdoslanePodaniaPrilohyECommerce.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiOdoslanePodaniaPrilohyECommerce_ItemClick);
            // 
            // bbiPrijateZasielkyPrilohyECommmerce
            // 
            this.bbiPrijateZasielkyPrilohyECommmerce.Caption = "Prijaté zásielky (prílohy)";
            this.bbiPrijateZasielkyPrilohyECommmerce.Id = 35;
            this.bbiPrijateZasielkyPrilohyECommmerce.ImageOptions.Image = global::Cep.Ekr.App.Properties.Resources.exporttopdf_32x32;
            this.bbiPrijateZasielkyPrilohyECommmerce.Name = "bbiPrijateZasielkyPrilohyECommmerce";
            this.bbiPrijateZasielkyPrilohyECommmerce.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiPrijateZasielkyPrilohyECommerce_ItemClick);
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "barButtonItem2";
            this.barButtonItem2.Id = 33;
            this.barButtonItem2.Name = "barButtonItem2";
            // 
            // bsiEKR
            // 
            this.bsiEKR.AccessibleName = "bsiEKR";
            this.bsiEKR.Caption = "EKR";
            this.bsiEKR.Id = 36;
            this.bsiEKR.ImageOptions.Image = global::Cep.Ekr.App.Properties.Resources.gradientbluedatabar_16x16;
            this.bsiEKR.ImageOptions.LargeImage = global::Cep.Ekr.App.Properties.Resources.gradientbluedatabar_32x32;
            this.bsiEKR.LargeWidth = 60;
            this.bsiEKR.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bsiOdoslat),
            new DevExpress.XtraBars.LinkPersistInfo(this.bsiHistoria)});
            this.bsiEKR.Name = "bsiEKR";
            this.bsiEKR.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // bsiEKRe
            // 
            this.bsiEKRe.AccessibleName = "bsiEKRe";
            this.bsiEKRe.Caption = "EKR2";
            this.bsiEKRe.Id = 37;
            this.bsiEKRe.ImageOptions.Image = global::Cep.Ekr.App.Properties.Resources.gradientgreendatabar_16x16;
            this.bsiEKRe.ImageOptions.LargeImage = global::Cep.Ekr.App.Properties.Resources.gradientgreendatabar_32x32;
            this.bsiEKRe.LargeWidth = 60;
            this.bsiEKRe.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barOdoslatEkr2),
            new DevExpress.XtraBars.LinkPersistInfo(this.bsiHistoriaEkr2)});
            this.bsiEKRe.Name = "bsiEKRe";
            this.bsiEKRe.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // bsiECommerce
            // 
            this.bsiECommerce.AccessibleName = "bsiECommerce";
            this.bsiECommerce.Caption = "eCommerce";
            this.bsiECommerce.Id = 38;
            this.bsiECommerce.ImageOptions.Image = global::Cep.Ekr.App.Properties.Resources.gradientorangedatabar_16x16;
            this.bsiECommerce.ImageOptions.LargeImage = global::Cep.Ekr.App.Properties.Resources.gradientorangedatabar_32x32;
            this.bsiECommerce.LargeWidth = 70;
            this.bsiECommerce.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barECommerce),
            new DevExpress.XtraBars.LinkPersistInfo(this.bsiHistoriaEcommerce)});
            this.bsiECommerce.Name = "bsiECommerce";
            this.bsiECommerce.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // barNewVersion
            // 
            this.barNewVersion.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barNewVersion.Id = 39;
            // 
            // 
            // 
            this.barNewVersion.ItemAppearance.Normal.Font = new global::System.Drawing.Font("Tahoma", 8.25F, global::System.Drawing.FontStyle.Bold);
            this.barNewVersion.ItemAppearance.Normal.ForeColor = global::System.Drawing.Color.Red;
            this.barNewVersion.ItemAppearance.Normal.Options.UseFont = true;
            this.barNewVersion.ItemAppearance.Normal.Options.UseForeColor = true;
            this.barNewVersion.Name = "barNewVersion";
            this.barNewVersion.TextAlignment = global::System.Drawing.StringAlignment.Near;
            // 
            // ribbonPage
            // 
            this.ribbonPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup1,
            this.rpgOstatne});
            this.ribbonPage.MergeOrder = 4;
            this.ribbonPage.Name = "ribbonPage";
            this.ribbonPage.Text = "Main";
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.ItemLinks.Add(this.bbiMenoHeslo);
            this.ribbonPageGroup1.ItemLinks.Add(this.bbiCertifikat);
            this.ribbonPageGroup1.ItemLinks.Add(this.bbiOdhlasit);
            this.ribbonPageGroup1.ItemLinks.Add(this.bsiEKR, true);
            this.ribbonPageGroup1.ItemLinks.Add(this.bsiEKRe);
            this.ribbonPageGroup1.ItemLinks.Add(this.bsiECommerce);
            this.ribbonPageGroup1.ItemLinks.Add(this.bbiStiahnutCiselniky, true);
            this.ribbonPageGroup1.ItemLinks.Add(this.bbiNastavenia, true);
            this.ribbonPageGroup1.MergeOrder = 1;
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.ShowCaptionButton = false;
            this.ribbonPageGroup1.Text = "Hlavné menu";
            // 
            // ribbonStatusBar
            // 
            this.ribbonStatusBar.AccessibleName = "ribbonStatusBar";
            this.ribbonStatusBar.ItemLinks.Add(this.bsStatus);
            this.ribbonStatusBar.ItemLinks.Add(this.barNewVersion);
            this.ribbonStatusBar.Location = new System.Drawing.Point(0, 678);
            this.ribbonStatusBar.Name = "ribbonStatusBar";
            this.ribbonStatusBar.Ribbon = this.ribbon;
            this.ribbonStatusBar.Size = new System.Drawing.Size(1090, 31);
            // 
            // rpgOstatne
            // 
            this.rpgOstatne.ItemLinks.Add(this.bsiExport);
            this.rpgOstatne.ItemLinks.Add(this.bsiImport);
            this.rpgOstatne.ItemLinks.Add(this.bbiUkoncit, true);
            this.rpgOstatne.Name = "rpgOstatne";
            this.rpgOstatne.Text = "Ostatné";
            // 
            // timer
            // 
            this.timer.Interval = 500;
            // 
            // barSubItem1
            // 
            this.barSubItem1.Caption = "História podaní a zásielok";
            this.barSubItem1.Id = 8;
            this.barSubItem1.ImageOptions.Image = global::Cep.Ekr.App.Properties.Resources.historyitem_32x32;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiOdoslanePodania),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiOdoslanePodaniaPrilohy),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiPrijateZasielky, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiPrijateZasielkyPrilohy)});
            this.barSubItem1.Name = "barSubItem1";
            this.barSubItem1.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // frmHlavny
            // 
            this.AccessibleName = "frmHlavny";
            this.AllowFormGlass = DevExpress.Utils.DefaultBoolean.False;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1090, 709);
            this.Controls.Add(this.ribbonStatusBar);
            this.Controls.Add(this.ribbon);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.Name = "frmHlavny";
            this.Ribbon = this.ribbon;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.StatusBar = this.ribbonStatusBar;
            this.Text = " ";
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmHlavny_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

    }
    
    #endregion

    private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
    private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage;
    private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar;
    private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgOstatne;
    private BarButtonItem barButtonItem1;
    private BarButtonItem bbiJednoduchePodanie;
    private BarButtonItem bbiPodanieSPrilohami;
    private BarButtonItem bbiOdoslanePodania;
    private BarButtonItem bbiPrijateZasielky;
    private BarButtonItem bbiOdoslanePodaniaPrilohy;
    private BarButtonItem bbiPrijateZasielkyPrilohy;
    private BarButtonItem bbiNastavenia;
    private BarButtonItem barButtonItem8;
    private BarSubItem bsiExport;
    private BarSubItem bsiImport;
    private BarButtonItem bbiExportKonfiguracnehoSuboru;
    private BarButtonItem bbiExportCiselnikov;
    private BarButtonItem bbiImportKonfiguracnehoSuboru;
    private BarButtonItem bbiUkoncit;
    private BarStaticItem barStaticItem1;
    public BarStaticItem bsCaption;
    public DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
    public BarButtonItem bbiMenoHeslo;
    public BarButtonItem bbiCertifikat;
    public BarButtonItem bbiOdhlasit;
    private BarHeaderItem barHeaderItem1;
    public BarHeaderItem bhCaption;
    public BarSubItem bsiOdoslat;
    public BarSubItem bsiHistoria;
    public System.Windows.Forms.Timer timer;
    public BarStaticItem bsStatus;
    public BarButtonItem bbiStiahnutCiselniky;
    public BarSubItem barOdoslatEkr2;
    private BarButtonItem bbiJednoduchePodanieEkr2;
    public BarSubItem bsiHistoriaEkr2;
    private BarButtonItem bbiOdoslanePodaniaEkr2;
    public BarSubItem barSubItem1;
    private BarButtonItem bbiPrijateZasielkyEkr2;
    private BarButtonItem bbiPodanieSPrilohamiEkr2;
    private BarButtonItem bbiOdoslanePodaniaPrilohyEkr2;
    private BarButtonItem bbiPrijateZasielkyPrilohyEkr2;
    private BarButtonItem barButtonItem2;
    public BarSubItem barECommerce;
    public BarSubItem bsiHistoriaEcommerce;
    private BarButtonItem bbiJednoduchePodanieECommerce;
    private BarButtonItem bbiPodanieSPrilohamiECommerce;
    private BarButtonItem bbiOdoslanePodaniaECommmerce;
    private BarButtonItem bbiOdoslanePodaniaPrilohyECommerce;
    private BarButtonItem bbiPrijateZasielkyECommmerce;
    private BarButtonItem bbiPrijateZasielkyPrilohyECommmerce;
    public BarSubItem bsiEKR;
    public BarSubItem bsiEKRe;
    public BarSubItem bsiECommerce;
    public BarStaticItem barNewVersion;
  }
}
