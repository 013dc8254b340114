using System.Windows.Forms;

namespace Cep.Ekr.App
{
    /// <summary>
    /// Čakacie okno zobrazené počas dlhšie trvajúcej operácie. Zatvára sa aj z vlákna, na ktorom operácia skončila.
    /// </summary>
    public partial class frmCakajte : Form
    {
        public frmCakajte(string description)
        {
            InitializeComponent();
            if (!string.IsNullOrEmpty(description))
                lblPopis.Text = description;
        }

        /// <summary>
        /// Zatvorí okno na vlákne, ktoré ho vytvorilo.
        /// </summary>
        public new void Close()
        {
            if (InvokeRequired)
                BeginInvoke(new MethodInvoker(base.Close));
            else
                base.Close();
        }
    }
}
