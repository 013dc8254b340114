/*
 * Pages through search results. The host sets TotalRecords and the page-size options, and each of
 * these setters calls refresh to redraw the label and the button states. The four buttons go
 * through goTo, which clamps the target to 1..PageCount and raises PageChanged only when the page
 * actually moves. Choosing a page size resets to page 1 and raises PageSizeChanged instead.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace Cep.Ekr.App
{
    /// <summary>
    /// Stránkovanie výsledkov vyhľadávania: prvá, predchádzajúca, nasledujúca a posledná strana a počet záznamov na stranu.
    /// Strany sa číslujú od 1.
    /// </summary>
    public partial class ucPager : UserControl
    {
        public delegate void DPageChanged(long newPage, long pageSize);
        public delegate void DPageSizeChanged(long pageSize);

        public event DPageChanged PageChanged;
        public event DPageSizeChanged PageSizeChanged;

        private long totalRecords;
        private long currentPage = 1;

        public ucPager()
        {
            InitializeComponent();
            refresh();
        }

        /// <summary>
        /// Možnosti počtu záznamov na stranu oddelené bodkočiarkou, napr. "20;50". Prvá je predvolená.
        /// </summary>
        public string PagingOptions
        {
            get { return string.Join(";", cbPageSize.Items.Cast<object>()); }
            set
            {
                cbPageSize.Items.Clear();
                // Empty parts, as in "20;;50", are dropped, and a part that is not a number makes
                // long.Parse throw. The items are stored as boxed longs, which the cast in
                // RecordsPerPage relies on.
                foreach (string option in (value ?? string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                    cbPageSize.Items.Add(long.Parse(option));
                // Setting SelectedIndex in code does not raise SelectionChangeCommitted, so
                // PageSizeChanged does not fire here.
                if (cbPageSize.Items.Count > 0) cbPageSize.SelectedIndex = 0;
            }
        }

        public long RecordsPerPage
        {
            get { return cbPageSize.SelectedItem as long? ?? 20; }
        }

        public long CurrentPage
        {
            get { return currentPage; }
            // Only the lower bound applies here, and no PageChanged is raised; goTo also clamps to
            // PageCount.
            set { currentPage = Math.Max(1, value); refresh(); }
        }

        public long TotalRecords
        {
            get { return totalRecords; }
            set { totalRecords = value; refresh(); }
        }

        private long PageCount
        {
            // Ceiling division: 45 records at 20 per page give (45 + 19) / 20 = 3 pages, and zero
            // records still give one page.
            get { return Math.Max(1, (totalRecords + RecordsPerPage - 1) / RecordsPerPage); }
        }

        private void refresh()
        {
            lblInfo.Text = string.Format("Strana {0} z {1} (záznamov: {2})", currentPage, PageCount, totalRecords);
            btnFirst.Enabled = btnPrevious.Enabled = currentPage > 1;
            btnNext.Enabled = btnLast.Enabled = currentPage < PageCount;
        }

        private void goTo(long page)
        {
            page = Math.Min(Math.Max(1, page), PageCount);
            // A target equal to the current page, including one clamped back to it, raises no
            // event.
            if (page == currentPage) return;
            CurrentPage = page;
            PageChanged?.Invoke(currentPage, RecordsPerPage);
        }

        private void btnFirst_Click(object sender, EventArgs e) { goTo(1); }
        private void btnPrevious_Click(object sender, EventArgs e) { goTo(currentPage - 1); }
        private void btnNext_Click(object sender, EventArgs e) { goTo(currentPage + 1); }
        private void btnLast_Click(object sender, EventArgs e) { goTo(PageCount); }

        private void cbPageSize_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Po zmene veľkosti strany sa začína od prvej strany.
            CurrentPage = 1;
            // CurrentPage is set to 1 before this event, so a handler that reads it sees the first
            // page; PageChanged is not raised for this reset.
            PageSizeChanged?.Invoke(RecordsPerPage);
        }
    }
}
