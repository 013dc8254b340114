/*
 * Loads the interface configuration through Admin and binds Admin.ConfigParameters to the property
 * grid, so edits in the grid change that object directly. Saving writes the object back and tells
 * the main window to refresh its login state.
 */
using System;
using DevExpress.XtraBars;

namespace Cep.Ekr.App
{
    /// <summary>
    /// Nastavenia rozhrania Lorbenia.Cep.Ekr.Interface (konfiguračný súbor): zobrazenie a uloženie.
    /// </summary>
    public partial class frmNastavenia : frmBase
    {
        public frmNastavenia()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            try
            {
                Admin.ConfigLoad();
                pgNastavenia.SelectedObject = Admin.ConfigParameters;
                // base.OnLoad runs only if loading succeeded, so Load event handlers are skipped
                // when the configuration fails to load.
                base.OnLoad(e);
            }
            catch (Exception ex)
            {
                Tools.ShowError(ex.Message, "OnLoad");
            }
        }

        private void bbiUlozit_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // A false return is turned into an exception carrying Admin.ErrorMessage, so the
                // catch block reports both kinds of failure the same way.
                if (!Admin.ConfigSave())
                    throw new Exception(Admin.ErrorMessage);

                // Hlavné okno si konfiguráciu načíta znova (prostredie v titulku, nová verzia).
                MainDialog.NastavStavPrihlasenia();
                SetStatusBar("Nastavenia boli uložené.", 3000);
            }
            catch (Exception ex)
            {
                Tools.ShowError("Nepodarilo sa uložiť nastavenia - " + ex.Message, "bbiUlozit_ItemClick");
            }
        }

        private void bbiZatvorit_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Close();
        }
    }
}
