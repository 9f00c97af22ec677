/*
 * Lists in a grid the passengers of one voyage who have not boarded at one port. On load it asks
 * CommonBll for records with the noboarding status, passing CurrentPort and CurrentCruise, so both
 * must be set before the form is shown. When rows come back it hides the date and id columns, and
 * it always puts the returned total in the title.
 */
using Entity;
using Entity.Enum;
using Repository;
using System;
using System.Windows.Forms;

namespace MsgAuthentication
{
    /// <summary>
    /// 航次在本港未登船的旅客
    /// </summary>
    public partial class UnverifiedInfo : Form
    {
        public string CurrentPort = string.Empty;
        public string CurrentCruise = string.Empty;
        private CommonBll commonBll = new CommonBll();

        public UnverifiedInfo()
        {
            InitializeComponent();
        }

        private void UnverifiedInfo_Load(object sender, EventArgs e)
        {
            bool hasRows = false;
            int totals = 0;
            var psgCdt = new PsgCdt() { boardStatus = PassengerStatus.noboarding.ToString() };
            dataGridView1.DataSource = commonBll.GetSearchInfo(psgCdt, ref hasRows, ref totals, CurrentPort, CurrentCruise, 1, -1);
            if (hasRows)
            {
                dataGridView1.Columns["ArriveDate"].Visible = false;
                dataGridView1.Columns["Id"].Visible = false;
                dataGridView1.Columns["CruisePlanId"].Visible = false;
            }
            Text = string.Format("未登船旅客：{0}人", totals);
        }
    }
}
