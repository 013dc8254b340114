/*
 * Main window of the client: a ribbon-driven MDI container that signs the user in and out of the
 * CEP and eCommerce environments, imports and exports the configuration and code lists, and opens
 * send and history windows as tabs for the Ekr, Ekr2 and eCommerce directions. Menu handlers wrap
 * their work in try/catch and report failures through Tools.ShowError, tagged with the handler's
 * name. Actions that change login state end with NastavStavPrihlasenia, and successful logins also
 * call NacitajCiselniky(true). Server calls are started off the UI thread inside
 * Tools.WithSplashScreen and awaited, so each handler resumes on the UI thread to update the
 * ribbon and status bar.
 */
using Lorbenia.Cep.Ekr.Interface;
using Lorbenia.Cep.Ekr.Interface.Config;
using Lorbenia.Cep.Ekr.Interface.Utils;

using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTabbedMdi;

using System;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Cep.Ekr.App
{
  public partial class frmHlavny : frmBase
  {
    /// <summary>
    /// Tab manager that presents the MDI children of this form as tabs; the constructor assigns the
    /// instance that is actually bound to the form.
    /// </summary>
    public XtraTabbedMdiManager mdiManager = new XtraTabbedMdiManager();

    public frmHlavny()
    {
      InitializeComponent();
      // InitializeComponent must run first so the ribbon and status items exist before the form is
      // stored in frmBase's MainDialog.
      MainDialog = this;

      // The manager becomes active once MdiParent is set to this form, which works because the
      // designer code sets IsMdiContainer. Every child opened by the handlers below then appears
      // as a tab, with a close button on each header and the child's icon as the tab image.
      this.mdiManager = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager();
      this.mdiManager.ClosePageButtonShowMode = DevExpress.XtraTab.ClosePageButtonShowMode.InAllTabPageHeaders;
      this.mdiManager.MdiParent = this;
      this.mdiManager.UseFormIconAsPageImage = DevExpress.Utils.DefaultBoolean.True;
      // Tab headers reuse the form's font family but at 9 points and bold, so they stand out from
      // the 8.25-point ribbon text.
      this.mdiManager.AppearancePage.Header.Font = new System.Drawing.Font(this.Font.FontFamily, 9, System.Drawing.FontStyle.Bold);
    }

    protected override void OnLoad(EventArgs e)
    {
      // The login state is set before base.OnLoad, so Load event subscribers already see it. If
      // NastavStavPrihlasenia throws, base.OnLoad is skipped, the Load event is not raised, and
      // only the error box appears.
      try
      {
        this.NastavStavPrihlasenia();
        base.OnLoad(e);
      }
      catch (Exception ex)
      {
        Tools.ShowError(ex.Message, "OnLoad");
      }
    }

    private void bbiMenoHeslo_ItemClick(object sender, ItemClickEventArgs e)
    {
      try
      {
        // The dialog receives the shared Communication object and the status item so it can log in
        // and report progress itself. The using block disposes it after ShowDialog returns.
        using (frmMenoHeslo form = new frmMenoHeslo(Communication, this.bsStatus))
        {
          // Cancelling or closing the dialog leaves login state and code lists untouched; only OK
          // refreshes them.
          if (form.ShowDialog() == DialogResult.OK)
          {
            this.NastavStavPrihlasenia();
            this.NacitajCiselniky(true);
            this.SetStatusBar("Boli ste úspešne prihlásený.", 3000);
          }
        }
      }
      catch (Exception ex)
      {
        Tools.ShowError(ex.Message, "bbiMenoHeslo_ItemClick");
      }
    }

    private async void bbiCertifikat_ItemClick(object sender, ItemClickEventArgs e)
    {
      // Both flags stay false unless the matching login returns true, and the finally block reads
      // them even when a login throws.
      bool resultCEP = false;
      bool resultECommerce = false;

      try
      {
        // CEP and eCommerce logins are tried in separate try blocks, so a failure or exception in
        // CEP still lets the eCommerce login run.
        try
        {
          this.bsStatus.Caption = "Prihlásenie do prostredia CEP";

          // The login runs through RunSTA, unlike the logouts below, which use Task.Run. A false
          // result means failure, and the reason is read from Communication.ErrorMessage.
          resultCEP = await Tools.WithSplashScreen(RunSTA(() => this.Communication.LoginC()), this, "Prihlasenie do prostredia CEP");
          if (!resultCEP)
          {
            Tools.ShowError("Prihlásenie do prostredia CEP - " + this.Communication.ErrorMessage, "bbiCertifikat_ItemClick");
          }
        }
        catch (Exception ex)
        {
          Tools.ShowError("Prihlásenie do prostredia CEP - " + ex.Message, "bbiCertifikat_ItemClick");
        }

        try
        {
          this.bsStatus.Caption = "Prihlásenie do prostredia eCommerce";

          resultECommerce = await Tools.WithSplashScreen(RunSTA(() => this.Communication.LoginCECommerce()), this, "Prihlásenie do prostredia eCommerce");
          if (!resultECommerce)
          {
            Tools.ShowError("Prihlásenie do eCommerce - " + this.Communication.ErrorMessage, "bbiCertifikat_ItemClick");
          }
        }
        catch (Exception ex)
        {
          Tools.ShowError("Prihlásenie do eCommerce - " + ex.Message, "bbiCertifikat_ItemClick");
        }        
      }
      finally
      {
        // Because the inner catches absorb the exceptions, this block always gets the final flags.
        if (resultCEP || resultECommerce)
        {
          // Both user markers are rewritten, so an environment whose certificate login failed is
          // set to null even if it was signed in before.
          Program.PrihlasenyUzivatel_CEP = resultCEP ? "certifikát" : null;
          Program.PrihlasenyUzivatel_eCommerce = resultECommerce ? "certifikát" : null;
          this.NastavStavPrihlasenia();
          this.NacitajCiselniky(true);
          // Example: CEP true and eCommerce false gives "…do CEP prostredia."; both true gives
          // "…do CEP a eCommerce prostredia."; only eCommerce true gives "…do eCommerce
          // prostredia." If both are false, the else branch just clears the status caption.
          this.SetStatusBar("Boli ste úspešne prihlásený do " + (resultCEP ? "CEP " : string.Empty) + (resultECommerce ? (resultCEP ? "a " : string.Empty) + "eCommerce " : string.Empty) + "prostredia.", 3000);
        }
        else
          this.bsStatus.Caption = string.Empty;       
      }
    }

    private async void bbiOdhlasit_ItemClick(object sender, ItemClickEventArgs e)
    {
      bool resultCEP = false;
      bool resultECommerce = false;

      try
      {      
        try
        {
          // Each environment is logged out only when its user marker is non-empty. Clicking while
          // signed out of both makes no server call and leaves state unchanged.
          if (!string.IsNullOrEmpty(Program.PrihlasenyUzivatel_CEP))
          {
            this.bsStatus.Caption = "Odhlásenie z prostredia CEP";
            resultCEP = await Tools.WithSplashScreen(Task.Run(() => this.Communication.Logout()), this);
            // On success the marker is cleared, so a later click skips this environment. On
            // failure the marker stays set and the error comes from Communication.ErrorMessage.
            if (resultCEP)
            {
              Program.PrihlasenyUzivatel_CEP = null;
              this.SetStatusBar("Boli ste úspešne odhlásený z prostredia CEP.", 3000);
            }
            else
              Tools.ShowError("Odhlásenie z prostredia CEP - " + this.Communication.ErrorMessage, "bbiOdhlasit_ItemClick");
          }
        }
        catch (Exception ex)
        {
          Tools.ShowError("Odhlásenie z prostredia CEP - " + ex.Message, "bbiOdhlasit_ItemClick");
        }

        try
        {
          if (!string.IsNullOrEmpty(Program.PrihlasenyUzivatel_eCommerce))
          {
            this.bsStatus.Caption = "Odhlásenie z prostredia eCommerce";
            resultECommerce = await Tools.WithSplashScreen(Task.Run(() => this.Communication.LogoutECommerce()), this);
            if (resultECommerce)
            {
              Program.PrihlasenyUzivatel_eCommerce = null;
              this.SetStatusBar("Boli ste úspešne odhlásený z prostredia eCommerce.", 3000);
            }
            else
              Tools.ShowError("Odhlásenie z prostredia eCommerce - " + this.Communication.ErrorMessage, "bbiOdhlasit_ItemClick");
          }
        }
        catch (Exception ex)
        {
          Tools.ShowError("Odhlásenie z prostredia eCommerce - " + ex.Message, "bbiOdhlasit_ItemClick");
        }        
      }
      finally
      {
        // The ribbon's login state is refreshed only when at least one logout succeeded; failed or
        // skipped logouts leave it as it was.
        if (resultCEP || resultECommerce)
        {          
          this.NastavStavPrihlasenia();
        }          
      }
    }

    private void bbiUkoncit_ItemClick(object sender, ItemClickEventArgs e)
    {
      try
      {
        // The window closes only after the user answers Yes to the confirmation.
        if (Tools.ShowQuestion("Naozaj chcete ukončiť aplikáciu?") == DialogResult.Yes)
          this.Close();
      }
      catch (Exception ex)
      {
        Tools.ShowError(ex.Message, "bbiUkoncit_ItemClick");
      }
    }

    /// <summary>
    /// Attached to the ribbon's Merge event in InitializeComponent. With an empty body, merging
    /// child ribbons follows the ribbon's MdiMergeStyle of Always.
    /// </summary>
    private void ribbon_Merge(object sender, RibbonMergeEventArgs e)
    {
    }

    private void bbiNastavenia_ItemClick(object sender, ItemClickEventArgs e)
    {
      try
      {
        // The settings window opens only when IsOpened reports no existing frmNastavenia for
        // Direction.Ekr. MdiParent is set before Show so it opens as a tab.
        if (!this.IsOpened<frmNastavenia>(Direction.Ekr)) {
          frmNastavenia form = new frmNastavenia();
          form.MdiParent = this;
          form.Show();
        }
      }
      catch (Exception ex)
      {
        Tools.ShowError(ex.Message, "bbiNastavenia_ItemClick");
      }
    }

    private async void bbiImportKonfiguracnehoSuboru_ItemClick(object sender, ItemClickEventArgs e)
    {
      try
      {
        using (OpenFileDialog ofd = new OpenFileDialog())
        {
          ofd.DefaultExt = ".config";
          ofd.Filter = "Config file (*.config)|*.config|All files (*.*)|*.*";

          if (ofd.ShowDialog() == DialogResult.OK)
          {
            // ConfigImport signals failure by returning false. The throw turns that into the catch
            // below, which shows Admin.ErrorMessage and skips ConfigLoad.
            bool result = await Tools.WithSplashScreen(Task.Run(() => this.Admin.ConfigImport(ofd.FileName)), this);
            if (!result)           
              throw new Exception(this.Admin.ErrorMessage);

            // The imported file is loaded only after a successful import.
            await Tools.WithSplashScreen(Task.Run(() => this.Admin.ConfigLoad()), this);                 
          }
        }
      }
      catch (Exception ex)
      {
        Tools.ShowError(ex.Message, "bbiImportKonfiguracnehoSuboru_ItemClick");
      }
      finally
      {
        // The finally block runs even when the dialog is cancelled or the import fails, so the
        // login state is always re-read.
        this.NastavStavPrihlasenia();
      }
    }

    private async void bbiExportKonfiguracnehoSuboru_ItemClick(object sender, ItemClickEventArgs e)
    {
      try
      {
        using (SaveFileDialog sfd = new SaveFileDialog())
        {
          sfd.DefaultExt = ".config";
          // If the user keeps the suggested name, DefaultExt makes the file "Main.config".
          sfd.FileName = "Main";
          sfd.Filter = "Config file (*.config)|*.config|All files (*.*)|*.*";

          if (sfd.ShowDialog() == DialogResult.OK)
          {
            string config = await Tools.WithSplashScreen(Task.Run(() => this.Admin.ConfigExport()), this);
            // A null or empty export counts as failure, and Admin.ErrorMessage becomes the
            // exception text.
            if (string.IsNullOrEmpty(config))            
              throw new Exception(this.Admin.ErrorMessage);                                    

            // WriteAllText replaces any existing file at the chosen path. By default
            // SaveFileDialog asks before overwriting.
            File.WriteAllText(sfd.FileName, config);
            
            this.SetStatusBar("Export konfiguračného súboru prebehol v poriadku", 3000);
          }
        }
      }
      catch (Exception ex)
      {
        Tools.ShowError("Nepodarilo sa exportovať konfiguračný súbor - " + ex.Message, "bbiExportKonfiguracnehoSuboru_ItemClick");
      }
    }

    private async void bbiExportCiselnikov_ItemClick(object sender, ItemClickEventArgs e)
    {
      try
      {
        using (SaveFileDialog sfd = new SaveFileDialog())
        {
          sfd.DefaultExt = ".xml";
          // The suggested name plus DefaultExt gives "Dials.xml". The filter offers only XML
          // files.
          sfd.FileName = "Dials";
          sfd.Filter = "XML file (*.xml)|*.xml";

          if (sfd.ShowDialog() == DialogResult.OK)
          {
            // DialsGetData returns the code lists as an XML string. An empty result is treated as
            // a failure, as in the config export.
            string dialsXml = await Tools.WithSplashScreen(Task.Run(() => this.Admin.DialsGetData()), this);
            if (string.IsNullOrEmpty(dialsXml))            
              throw new Exception(this.Admin.ErrorMessage);                                    

            File.WriteAllText(sfd.FileName, dialsXml);       
                       
            this.SetStatusBar("Export číselníkov prebehol v poriadku", 3000);
          }
        }
      }
      catch (Exception ex)
      {
        Tools.ShowError("Nepodarilo sa exportovať číselníky - " + ex.Message, "bbiExportCiselnikov_ItemClick");
      }
    }

    private async void bbiStiahnutCiselniky_ItemClick(object sender, ItemClickEventArgs e)
    {
      try
      {
        // The code-list reload is async void: it returns at its first await and shows its own
        // errors, so the success message below appears at once.
        this.NacitajCiselniky(true);

        this.SetStatusBar("Aktualizácia číselníkov prebehla v poriadku", 3000);
      }
      catch (Exception ex)
      {
        Tools.ShowError("Nepodarilo sa aktualizovať číselníky - " + ex.Message, "bbiStiahnutCiselniky_ItemClick");
      }
    }

    #region Direction.Ekr

    private void bbiJednoduchePodanie_ItemClick(object sender, ItemClickEventArgs e)
    {
      try
      {
        // A send window is opened only when none of this type is already open for the same
        // direction, so at most one simple submission tab per direction is created here.
        if (!this.IsOpened<frmOdoslatJednoduchePodanie>(Direction.Ekr)) {
          frmOdoslatJednoduchePodanie form = new frmOdoslatJednoduchePodanie(Direction.Ekr, null);
          form.MdiParent = this;
          form.Show();
        }
      }
      catch (Exception ex)
      {
        Tools.ShowError(ex.Message, "bbiJednoduchePodanie_ItemClick");
      }
    }

    private void bbiPodanieSPrilohami_ItemClick(object sender, ItemClickEventArgs e)
    {
      try
      {
        if (!this.IsOpened<frmOdoslatPodanieSPrilohami>(Direction.Ekr)) {
          frmOdoslatPodanieSPrilohami form = new frmOdoslatPodanieSPrilohami(Direction.Ekr);
          form.MdiParent = this;
          form.Show();
        }
      }
      catch (Exception ex)
      {
        Tools.ShowError(ex.Message, "bbiPodanieSPrilohami_ItemClick");
      }
    }

    private void bbiOdoslanePodania_ItemClick(object sender, ItemClickEventArgs e)
    {
      try
      {
        // History windows are opened without an IsOpened check, so each click adds another tab.
        // The type argument selects sent submissions, or sent submissions with attachments in the
        // handler below.
        frmPodania form = new frmPodania(TypPodaniaZasielky.Podanie, Direction.Ekr, null);
        form.MdiParent = this;
        form.Show();        
      }
      catch (Exception ex)
      {
        Tools.ShowError(ex.Message, "bbiOdoslanePodania_ItemClick");
      }
    }

    private void bbiPrijateZasielky_ItemClick(object sender, ItemClickEventArgs e)
    {
      try
      {
        // Received consignments use frmZasielky with Zasielky, or with ZasielkySPrilohami for the
        // attachments variant, scoped to the Ekr direction.
        frmZasielky form = new frmZasielky(TypPodaniaZasielky.Zasielky, Direction.Ekr);
        form.MdiParent = this;
        form.Show();
      }
      catch (Exception ex)
      {
        Tools.ShowError(ex.Message, "bbiPrijateZasielky_ItemClick");
      }
    }

    private void bbiOdoslanePodaniaPrilohy_ItemClick(object sender, ItemClickEventArgs e)
    {
      try
      {
        frmPodania form = new frmPodania(TypPodaniaZasielky.PodanieSPrilohami, Direction.Ekr, null);
        form.MdiParent = this;
        form.Show();
      }
      catch (Exception ex)
      {
        Tools.ShowError(ex.Message, "bbiOdoslanePodaniaPrilohy_ItemClick");
      }
    }

    private void bbiPrijateZasielkyPrilohy_ItemClick(object sender, ItemClickEventArgs e)
    {
      try
      {
        frmZasielky form = new frmZasielky(TypPodaniaZasielky.ZasielkySPrilohami, Direction.Ekr);
        form.MdiParent = this;
        form.Show();
      }
      catch (Exception ex)
      {
        Tools.ShowError(ex.Message, "bbiPrijateZasielkyPrilohy_ItemClick");
      }
    }

    #endregion

    /// <summary>
    /// Wired to the form's KeyUp in InitializeComponent; KeyPreview is on, so it would see keys
    /// from child controls first.
    /// </summary>
    private void frmHlavny_KeyUp(object sender, KeyEventArgs e)
    {
    }

    #region Direction.Ekr2

    private void bbiJednoduchePodanieEkr2_ItemClick(object sender, ItemClickEventArgs e)
    {
      try
      {
        // Same pattern as the Ekr handlers, but with Direction.Ekr2. The IsOpened check is per
        // direction, so an Ekr and an Ekr2 window of the same type can be open together.
        if (!this.IsOpened<frmOdoslatJednoduchePodanie>(Direction.Ekr2)) {
          frmOdoslatJednoduchePodanie form = new frmOdoslatJednoduchePodanie(Direction.Ekr2, null);
          form.MdiParent = this;
          form.Show();
        }
      }
      catch (Exception ex)
      {
        Tools.ShowError(ex.Message, "bbiJednoduchePodanieEkr2_ItemClick");
      }
    }

    private void bbiOdoslanePodaniaEkr2_ItemClick(object sender, ItemClickEventArgs e)
    {
      try
      {
        frmPodania form = new frmPodania(TypPodaniaZasielky.Podanie, Direction.Ekr2, null);
        form.MdiParent = this;
        form.Show();
      }
      catch (Exception ex)
      {
        Tools.ShowError(ex.Message, "bbiOdoslanePodaniaEkr2_ItemClick");
      }
    }

    private void bbiPrijateZasielkyEkr2_ItemClick(object sender, ItemClickEventArgs e)
    {
      try
      {
        frmZasielky form = new frmZasielky(TypPodaniaZasielky.Zasielky, Direction.Ekr2);
        form.MdiParent = this;
        form.Show();
      }
      catch (Exception ex)
      {
        Tools.ShowError(ex.Message, "bbiPrijateZasielkyEkr2_ItemClick");
      }
    }


    private void bbiPodanieSPrilohamiEkr2_ItemClick(object sender, ItemClickEventArgs e)
    {
      try
      {
        // One send-with-attachments window per direction; this guard is separate from the Ekr and
        // eCommerce ones.
        if (!this.IsOpened<frmOdoslatPodanieSPrilohami>(Direction.Ekr2)) {
          frmOdoslatPodanieSPrilohami form = new frmOdoslatPodanieSPrilohami(Direction.Ekr2);
          form.MdiParent = this;
          form.Show();
        }
      }
      catch (Exception ex)
      {
        Tools.ShowError(ex.Message, "bbiPodanieSPrilohamiEkr2_ItemClick");
      }
    }

    private void bbiOdoslanePodaniaPrilohyEkr2_ItemClick(object sender, ItemClickEventArgs e)
    {
      try
      {
        frmPodania form = new frmPodania(TypPodaniaZasielky.PodanieSPrilohami, Direction.Ekr2, null);
        form.MdiParent = this;
        form.Show();
      }
      catch (Exception ex)
      {
        Tools.ShowError(ex.Message, "bbiOdoslanePodaniaPrilohyEkr2_ItemClick");
      }
    }

    private void bbiPrijateZasielkyPrilohyEkr2_ItemClick(object sender, ItemClickEventArgs e)
    {
      try
      {
        frmZasielky form = new frmZasielky(TypPodaniaZasielky.ZasielkySPrilohami, Direction.Ekr2);
        form.MdiParent = this;
        form.Show();
      }
      catch (Exception ex)
      {
        Tools.ShowError(ex.Message, "bbiPrijateZasielkyPrilohyEkr2_ItemClick");
      }
    }

    #endregion

    #region Direction.eCommerce

    private void bbiJednoduchePodanieECommerce_ItemClick(object sender, ItemClickEventArgs e)
    {
      try
      {
        // The eCommerce handlers pass Direction.eCommerce to the same forms used for Ekr and Ekr2.
        if (!this.IsOpened<frmOdoslatJednoduchePodanie>(Direction.eCommerce))
        {
          frmOdoslatJednoduchePodanie form = new frmOdoslatJednoduchePodanie(Direction.eCommerce, null);
          form.MdiParent = this;
          form.Show();
        }
      }
      catch (Exception ex)
      {
        Tools.ShowError(ex.Message, "bbiJednoduchePodanieECommerce_ItemClick");
      }
    }
    
    private void bbiPodanieSPrilohamiECommerce_ItemClick(object sender, ItemClickEventArgs e)
    {
      try
      {
        // The form for sending with attachments is the same class, scoped to eCommerce by its
        // constructor argument.
        if (!this.IsOpened<frmOdoslatPodanieSPrilohami>(Direction.eCommerce))
        {
          frmOdoslatPodanieSPrilohami form = new frmOdoslatPodanieSPrilohami(Direction.eCommerce);
          form.MdiParent = this;
          form.Show();
        }
      }
      catch (Exception ex)
      {
        Tools.ShowError(ex.Message, "bbiPodanieSPrilohamiECommerce_ItemClick");
      }
    }

    private void bbiOdoslanePodaniaECommerce_ItemClick(object sender, ItemClickEventArgs e)
    {
      try
      {
        // Like the other history handlers, this opens a new tab on every click.
        frmPodania form = new frmPodania(TypPodaniaZasielky.Podanie, Direction.eCommerce, null);
        form.MdiParent = this;
        form.Show();
      }
      catch (Exception ex)
      {
        Tools.ShowError(ex.Message, "bbiOdoslanePodaniaECommerce_ItemClick");
      }
    }

    private void bbiOdoslanePodaniaPrilohyECommerce_ItemClick(object sender, ItemClickEventArgs e)
    {
      try
      {
        frmPodania form = new frmPodania(TypPodaniaZasielky.PodanieSPrilohami, Direction.eCommerce, null);
        form.MdiParent = this;
        form.Show();
      }
      catch (Exception ex)
      {
        Tools.ShowError(ex.Message, "bbiOdoslanePodaniaPrilohyECommerce_ItemClick");
      }
    }

    private void bbiPrijateZasielkyECommerce_ItemClick(object sender, ItemClickEventArgs e)
    {
      try
      {
        // Received eCommerce consignments use the same frmZasielky form with the eCommerce
        // direction.
        frmZasielky form = new frmZasielky(TypPodaniaZasielky.Zasielky, Direction.eCommerce);
        form.MdiParent = this;
        form.Show();
      }
      catch (Exception ex)
      {
        Tools.ShowError(ex.Message, "bbiPrijateZasielkyECommerce_ItemClick");
      }
    }
 
    private void bbiPrijateZasielkyPrilohyECommerce_ItemClick(object sender, ItemClickEventArgs e)
    {
      try
      {
        // The attachments variant of eCommerce received consignments is selected by
        // ZasielkySPrilohami.
        frmZasielky form = new frmZasielky(TypPodaniaZasielky.ZasielkySPrilohami, Direction.eCommerce);
        form.MdiParent = this;
        form.Show();
      }
      catch (Exception ex)
      {
        Tools.ShowError(ex.Message, "bbiPrijateZasielkyPrilohyECommerce_ItemClick");
      }
    }

    #endregion
  }
}
