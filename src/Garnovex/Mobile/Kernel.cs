/*
 * Three plain holders and a helper: Global keeps session settings and fixed local table names, and
 * starts with the Go program selected. UserInfo keeps a user's id, code and password, with empty
 * or zero starting values. BaseForm flattens a form's control tree into one array the first time
 * PlainControls is read, and reuses that result on later reads.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using Garnovex.Mobile;
using Bornander.IconMenu;
using Microsoft.WindowsCE.Forms;
using Microsoft.WindowsMobile.Samples.Location;
using DataGridCustomColumns;

namespace Garnovex.Mobile
{
    /// <summary>
    /// Holds logo globals.
    /// </summary>
    public class Global
    {
        public Global()
        {
            // The program id is Go until a caller assigns another value.
            LogoProgramId = Enums.eLogoProgram.Go;
        }

        private Enums.eLogoProgram _logoProgramId;
        public Enums.eLogoProgram LogoProgramId
        {
            get { return _logoProgramId; }
            set { _logoProgramId = value; }
        }

        private string _serverIp;
        public string serverIp
        {
            get { return _serverIp; }
            set { _serverIp = value; }
        }

        private DateTime _financialperiodBegDate;
        public DateTime financialperiodBegDate
        {
            get { return _financialperiodBegDate; }
            set { _financialperiodBegDate = value; }
        }

        private DateTime _financialperiodEndDate;
        public DateTime financialperiodEndDate
        {
            get { return _financialperiodEndDate; }
            set { _financialperiodEndDate = value; }
        }

        private short _financialPerlocalctype;
        public short financialPerlocalctype
        {
            get { return _financialPerlocalctype; }
            set { _financialPerlocalctype = value; }
        }


        private short _financialPerrepcurr;
        public short financialPerrepcurr
        {
            get { return _financialPerrepcurr; }
            set { _financialPerrepcurr = value; }
        }

        private short _logomajversnr;
        public short logomajversnr
        {
            get { return _logomajversnr; }
            set { _logomajversnr = value; }
        }

        private bool _offOrOnline;
        public bool OffOrOnline
        {
            get { return _offOrOnline; }
            set { _offOrOnline = value; }
        }

        /// <summary>
        /// Local tables kept by the offline summaries: customer account totals, sales lines and
        /// the user's branch/department/warehouse limits.
        /// </summary>
        public string TRADINGACCOUNTTABLE
        {
            // These names are fixed: each property returns the same literal and has no setter.
            get { return "CLTRANS"; }
        }

        public string SALESTABLE
        {
            get { return "SLTRANS"; }
        }

        public string TUSERSTABLE
        {
            get { return "TUSERS"; }
        }
    }

    /// <summary>
    /// Holds user informations.
    /// </summary>
    public class UserInfo
    {
        public UserInfo()
        {
            // Code and Pass start as empty strings rather than null, and both numeric ids start at
            // zero.
            Id = 0;
            Code = string.Empty;
            Pass = string.Empty;
            userId = 0;
        }

        private int _id;
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        private string _code;
        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        private string _pass;
        public string Pass
        {
            get { return _pass; }
            set { _pass = value; }
        }

        private short _userId;
        public short userId
        {
            get { return _userId; }
            set { _userId = value; }
        }
    }

    public class BaseForm
    {
        private Form _form;
        private ArrayList _plainControls;

        /// <summary>
        /// Only the form is stored here. The control tree is not walked until PlainControls is
        /// first read.
        /// </summary>
        public BaseForm(Form form)
        {
            _form = form;
        }

        /// <summary>
        /// Depth-first walk that adds each parent before its children. For a form holding a panel
        /// with a button, and then a label, the order is form, panel, button, label. The form
        /// itself is always the first entry.
        /// </summary>
        private void getWithAllChildren(Control e)
        {
            _plainControls.Add(e);

            foreach (Control c in e.Controls)
                getWithAllChildren(c);
        }

        public Control[] PlainControls
        {
            get
            {
                // The list is built only once. Controls added to or removed from the form after
                // the first read do not appear in later results.
                if (_plainControls == null)
                {
                    _plainControls = new ArrayList();
                    getWithAllChildren(_form);
                }
                // ToArray(typeof(Control)) makes a new typed array on every read, so changing the
                // returned array does not change the cached list.
                return (Control[])_plainControls.ToArray(typeof(Control));
            }
        }
    }
}
