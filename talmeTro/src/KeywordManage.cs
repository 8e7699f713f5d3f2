/*
 * Lists the current user's keywords from the local store in a checkbox list and acts on whichever
 * rows are checked. Each action collects the checked names through GetKlist. Deleting, pausing,
 * resuming and switching mode call the web service first and change the local store only after the
 * server succeeds, then rebuild the list through BindData. Clearing data works on local results
 * only. The hasChange and MainForm.taskListChange flags record that the keyword set changed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using talmeTro.DataModel;
using talmeTro.DataCenter;
using talmeTro.WebService;
using talmeTro.Affairs;
using Message = talmeTro.Affairs.Message;
using Constants = talmeTro.DataModel.Constants;

namespace talmeTro
{
    public partial class KeywordManage : Skin.SubForm
    {
        public KeywordManage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set true after a successful delete, status change, data clear, or an add that reports a
        /// new keyword; a mode change never sets it.
        /// </summary>
        public bool hasChange = false;
        public string keyword = "";

        public void Start()
        {
        }

        private delegate void FlushClient();
        private delegate void FlushClient1(string str);
        private delegate void FlushClient2(ResultInfo result);

        private void Quit()
        {
            if (this.IsHandleCreated)
            {
                FlushClient fc = new FlushClient(this.Close);
                this.BeginInvoke(fc);
            }
        }

        private void KeywordManage_Load(object sender, EventArgs e)
        {
            BindData();
        }

        /// <summary>
        /// Rebuilds the list from scratch on every call, so checked boxes are lost after each
        /// action.
        /// </summary>
        private void BindData()
        {
            lstKeyword.Items.Clear();
            IList<KeywordInfo> klist = DataCenter.Keyword.GetKeywords(Constants.KeywordStatus.All, CurrentUser.UserId);

            // With no keywords, the list and every action button are hidden and only the prompt
            // panel with its add button is left.
            if (klist.Count == 0)
            {
                pnlFirst.Height = 180;
                lblDesc.Text = "您目前没有可用的线索点,";
                lstKeyword.Visible = false;
                btnDelData.Visible = false;
                btnDel.Visible = false;
                btnStop.Visible = false;
                btnHidden.Visible = false;
                btnNormal.Visible = false;
                btnRecover.Visible = false;

                lblRunStatus.Text = "请您先添加您想要关注的线索点";
                return;
            }

            btnDelData.Visible = true;
            btnDel.Visible = true;
            btnStop.Visible = true;
            // The mode buttons stay hidden in both branches, so their handlers cannot be reached
            // from this window as laid out.
            btnHidden.Visible = false;
            btnNormal.Visible = false;
            btnRecover.Visible = true;

            lblRunStatus.Text = "删除线索点会清除相关数据，如果想保留数据，请使用暂停关注";

            foreach (KeywordInfo ki in klist)
            {
                lstKeyword.View = View.Details;
                // The column order must match colName, colStatus and colHidden, and GetKlist reads
                // column 0 as the name. Status 1 shows normal and Hidden 1 shows anonymous; any
                // other value, for example 2, shows paused and public.
                string[] item = { ki.Name, ki.Status == 1 ? "正常" : "暂停", ki.Hidden == 1 ? "匿名" : "普通" };
                ListViewItem lvitem = new ListViewItem(item);
                lstKeyword.Items.Add(lvitem);
            }

            // Collapsing the prompt panel to height 0 and moving the list to (58, 79) lets the
            // list take the panel's place, growing to 325 pixels tall.
            pnlFirst.Height = 0;

            lstKeyword.Height = 325;
            lstKeyword.Location = new Point(58, 79);
            lstKeyword.Visible = true;
        }

        //删除线索点
        private void btnDel_Click(object sender, EventArgs e)
        {
            List<string> klist = GetKlist();
            if (klist.Count == 0)
            {
                Message.ShowMessage("请先选择要删除的线索点");
                return;
            }

            if (Message.ShowAskOKCancel("删除操作会清除相关数据，如果想保留数据，请使用\"暂停关注\",请确认？") != DialogResult.OK)
            {
                return;
            }

            // The server delete runs first, so a network failure leaves the local keywords and
            // their data untouched.
            if (!WebService.Keyword.DeleteMyKeywords(klist))
            {
                Message.ShowMessage("删除操作失败，请检查网络，稍后再试 ");
                return;
            }

            DelKeywordLocal(klist);
        }

        private void DelKeywordLocal(List<string> klist)
        {
            // Only a positive count of locally deleted rows sets the flags, shows the message and
            // rebinds; a count of 0 ends silently and the list is not refreshed.
            int i = DataCenter.Keyword.DelKeywords(klist, CurrentUser.UserId);
            if (i > 0)
            {
                hasChange = true;
                MainForm.taskListChange = true;
                Message.ShowMessage("删除成功 ");
                BindData();
            }
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            List<string> klist = GetKlist();
            if (klist.Count == 0)
            {
                Message.ShowMessage("请先选择要操作的线索点");
                return;
            }

            ChangeKeywordStatus(klist, 0);
        }

        /// <summary>
        /// Status is 0 to pause and 1 to resume. The server change comes first, and the local rows
        /// change only if it succeeds.
        /// </summary>
        private void ChangeKeywordStatus(List<string> klist, int status)
        {
            if (!WebService.Keyword.ChangeMyKeywordsStatus(klist, status))
            {
                Message.ShowMessage("操作失败，请检查网络，稍后再试 ");
                return;
            }

            int i = DataCenter.Keyword.ChangeKeywordsStatus(klist, status, CurrentUser.UserId);
            if (i > 0)
            {
                hasChange = true;
                MainForm.taskListChange = true;
                Message.ShowMessage("操作成功 ");
                BindData();
            }
        }

        private void btnRecover_Click(object sender, EventArgs e)
        {
            List<string> klist = GetKlist();
            if (klist.Count == 0)
            {
                Message.ShowMessage("请先选择要操作的线索点");
                return;
            }

            ChangeKeywordStatus(klist, 1);
        }

        private void btnNormal_Click(object sender, EventArgs e)
        {
            List<string> klist = GetKlist();
            if (klist.Count == 0)
            {
                Message.ShowMessage("请先选择要操作的线索点");
                return;
            }

            if (Message.ShowAskOKCancel("普通关注，其他用户会看到您，请确认？") != DialogResult.OK)
            {
                return;
            }

            ChangeKeywordHidden(klist, 0);
        }

        //匿名关注
        private void ChangeKeywordHidden(List<string> klist, int hidden)
        {
            // Unlike the status change, a mode change sets neither hasChange nor
            // MainForm.taskListChange.
            if (!WebService.Keyword.ChangeMyKeywordsHidden(klist, hidden))
            {
                Message.ShowMessage("操作失败，请检查网络，稍后再试 ");
                return;
            }

            int i = DataCenter.Keyword.ChangeKeywordsHidden(klist, hidden, CurrentUser.UserId);
            if (i > 0)
            {
                Message.ShowMessage("操作成功 ");
                BindData();
            }
        }

        private void btnHidden_Click(object sender, EventArgs e)
        {
            List<string> klist = GetKlist();
            if (klist.Count == 0)
            {
                Message.ShowMessage("请先选择要操作的线索点");
                return;
            }

            if (Message.ShowAskOKCancel("匿名关注，其他用户不会看到您，请确认？") != DialogResult.OK)
            {
                return;
            }

            ChangeKeywordHidden(klist, 1);
        }

        /// <summary>
        /// Returns the names of checked rows, not highlighted rows, in list order, or an empty list
        /// when none are checked.
        /// </summary>
        private List<string> GetKlist()
        {
            List<string> klist = new List<string>();
            foreach (ListViewItem item in lstKeyword.Items)
            {
                if (item.Checked == true)
                {
                    klist.Add(item.SubItems[0].Text);
                }
            }

            return klist;
        }

        //清空数据
        private void btnDelData_Click(object sender, EventArgs e)
        {
            List<string> klist = GetKlist();
            if (klist.Count == 0)
            {
                Message.ShowMessage("请先选择要操作的线索点");
                return;
            }

            // No server call is made here. The counter i holds the number of keywords whose local
            // results were deleted, and each of those also has its new-result count reset to 0.
            int i = 0;
            foreach(string k in klist)
            {
                if (DataCenter.Result.DeleteResultByKeyword(k, CurrentUser.UserId))
                {
                    DataCenter.Keyword.UpdateKeywordNewCount(CurrentUser.UserId, k, 0);
                    i++;
                }
            }

            // When every delete fails, no message is shown and the list is not rebuilt.
            if (i > 0)
            {
                hasChange = true;
                BindData();
                Message.ShowMessage("操作成功 ");
            }
        }

        //弹出添加框
        private void btnShowAdd_Click(object sender, EventArgs e)
        {
            AddKeyword();
        }

        //弹出添加框
        private void btnAdd_Click(object sender, EventArgs e)
        {
            AddKeyword();
        }
      
        
        //弹出添加框
        private void AddKeyword()
        {
            // ShowDialog blocks until the add dialog closes. The flags are set only when it
            // reports a new keyword, but the list is rebuilt either way.
            KeywordAdd ka = new KeywordAdd();
            ka.ShowDialog();
            if (ka.hasAddNew)
            {
                hasChange = true;
                MainForm.taskListChange = true;
            }
            ka.Dispose();

            BindData();
        }
    }
}
