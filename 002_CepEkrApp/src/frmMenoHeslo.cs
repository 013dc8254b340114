/*
 * Logs in to CEP through the Communication object it is given, and shows progress in the given
 * status bar item. Only the name is required. A failed login shows the error and leaves the dialog
 * open. A successful login records the user name in Program.PrihlasenyUzivatel_CEP and returns OK.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.DXErrorProvider;
using Lorbenia.Cep.Ekr.Interface.Communication;

namespace Cep.Ekr.App
{
    /// <summary>
    /// Prihlásenie do prostredia CEP menom a heslom. Vráti OK po úspešnom prihlásení.
    /// </summary>
    public partial class frmMenoHeslo : Form
    {
        private readonly Communication communication;
        private readonly BarStaticItem status;

        public frmMenoHeslo(Communication communication, BarStaticItem status)
        {
            InitializeComponent();
            this.communication = communication;
            this.status = status;

            // Only teMeno gets a rule, so an empty password still reaches Login.
            dxValidationProvider.SetValidationRule(teMeno, new CommonValidationRules.CommonValidationRuleBaseEditValue(true, ErrorType.Critical) { ErrorText = "Povinná položka" });
        }

        private void btnPrihlasit_Click(object sender, EventArgs e)
        {
            try
            {
                // When validation fails, the method returns here, but the finally block still
                // restores the cursor and the status text.
                if (!dxValidationProvider.Validate())
                    return;

                status.Caption = "Prihlásenie do prostredia CEP";
                Cursor = Cursors.WaitCursor;

                if (!communication.Login(teMeno.Text, teHeslo.Text))
                {
                    Tools.ShowError("Prihlásenie do prostredia CEP - " + communication.ErrorMessage, "btnPrihlasit_Click");
                    return;
                }

                Program.PrihlasenyUzivatel_CEP = teMeno.Text;
                // Setting DialogResult closes the form when it is shown modally.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                Tools.ShowError("Prihlásenie do prostredia CEP - " + ex.Message, "btnPrihlasit_Click");
            }
            finally
            {
                Cursor = Cursors.Default;
                status.Caption = string.Empty;
            }
        }
    }
}
