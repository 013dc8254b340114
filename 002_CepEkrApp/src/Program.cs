using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Cep.Ekr.App
{
    static class Program
    {
        public static string PrihlasenyUzivatel_CEP;
        public static string PrihlasenyUzivatel_eCommerce;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                // Null when the ProgID is not registered; the null-conditional chain then yields
                // null and the check below reports a mismatch instead of throwing.
                // Mono has no COM registry and throws NotImplementedException: treated as not registered.
                Type ekrInterfaceType = null;
                try { ekrInterfaceType = Type.GetTypeFromProgID("Lorbenia.Cep.Ekr.Interface.Communication"); } catch (NotImplementedException) { }
                string ekrInterfaceRegistered = ekrInterfaceType?.Assembly?.GetName()?.Version?.ToString();
                // First throws if this assembly does not reference Lorbenia.Cep.Ekr.Interface, which
                // lands in the outer catch and the form is never shown.
                string ekrInterfaceToUse = Assembly.GetExecutingAssembly().GetReferencedAssemblies().First(x => x.Name == "Lorbenia.Cep.Ekr.Interface").Version?.ToString();

                // A mismatch only warns; the application still starts.
                if (ekrInterfaceRegistered != ekrInterfaceToUse)
                {
                    MessageBox.Show(
                        $"Nie je zaregistrovaná požadovaná Lorbenia.Cep.Ekr.Interface.dll verzia {ekrInterfaceToUse}, zaregistrovaná verzia je {ekrInterfaceRegistered}",
                        "Aplikácia nemusí fungovať správne.",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information
                    );
                }

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // Runs the message loop on this STA thread until the main form closes.
                Application.Run(new frmHlavny());
            }
            catch (Exception ex)
            {
                Tools.ShowError(ex.Message);
            }
        }
    }
}
