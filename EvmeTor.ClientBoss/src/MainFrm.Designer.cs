namespace EvmeTor.ClientBoss
{
    partial class MainFrm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainFrm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.cmsTray = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiClose = new System.Windows.Forms.ToolStripMenuItem();
            this.niTray = new System.Windows.Forms.NotifyIcon(this.components);
            this.MainTab = new EvmeTor.ClientBoss.TabControlEx();
            this.tabCheck = new System.Windows.Forms.TabPage();
            this.tabConfigContainer = new EvmeTor.ClientBoss.TabControlEx();
            this.tabLoading = new System.Windows.Forms.TabPage();
            this.loadingLab = new System.Windows.Forms.Label();
            this.picLoading = new System.Windows.Forms.PictureBox();
            this.tabServiceConfig = new System.Windows.Forms.TabPage();
            this.aboutPic = new System.Windows.Forms.PictureBox();
            this.wcfGb = new System.Windows.Forms.GroupBox();
            this.lnkRtHome = new System.Windows.Forms.LinkLabel();
            this.btnChk = new EvmeTor.ClientBoss.Controls.ButtonEx();
            this.nR1 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.nR2 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.nR3 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.btnConfig = new EvmeTor.ClientBoss.Controls.ButtonEx();
            this.txtWcfIp = new System.Windows.Forms.TextBox();
            this.labIp = new System.Windows.Forms.Label();
            this.txtWcfPort = new System.Windows.Forms.TextBox();
            this.labPort = new System.Windows.Forms.Label();
            this.tabMain = new System.Windows.Forms.TabPage();
            this.mainGb = new System.Windows.Forms.GroupBox();
            this.tabBoss = new EvmeTor.ClientBoss.TabControlEx();
            this.tabHome = new System.Windows.Forms.TabPage();
            this.tabRegContainer = new EvmeTor.ClientBoss.TabControlEx();
            this.tabLogin = new System.Windows.Forms.TabPage();
            this.loginLayout = new System.Windows.Forms.TableLayoutPanel();
            this.loginLayoutPnl = new System.Windows.Forms.Panel();
            this.loginGb = new System.Windows.Forms.GroupBox();
            this.lnkRedirect = new System.Windows.Forms.LinkLabel();
            this.vCodeBtn = new EvmeTor.ClientBoss.Controls.ButtonEx();
            this.btnLogin = new EvmeTor.ClientBoss.Controls.ButtonEx();
            this.lnkSwitch = new System.Windows.Forms.LinkLabel();
            this.label3 = new System.Windows.Forms.Label();
            this.txtLoginValue = new System.Windows.Forms.TextBox();
            this.txtLoginName = new System.Windows.Forms.TextBox();
            this.labValue = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.logoPic = new System.Windows.Forms.PictureBox();
            this.tabRegist = new System.Windows.Forms.TabPage();
            this.regLayoutPnl = new System.Windows.Forms.TableLayoutPanel();
            this.regPnl = new System.Windows.Forms.Panel();
            this.registGb = new System.Windows.Forms.GroupBox();
            this.regPnlContainer = new System.Windows.Forms.Panel();
            this.lnkReturn = new System.Windows.Forms.LinkLabel();
            this.regBtn = new EvmeTor.ClientBoss.Controls.ButtonEx();
            this.dbGb = new System.Windows.Forms.GroupBox();
            this.label24 = new System.Windows.Forms.Label();
            this.txtRegShopAddress = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.txtRegShopName = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.dbCheckBtn = new EvmeTor.ClientBoss.Controls.ButtonEx();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.regLnkEx = new System.Windows.Forms.LinkLabel();
            this.pnlSwitchDataBase = new System.Windows.Forms.Panel();
            this.txtRegDbPwd = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txtRegDbUser = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.txtRegDbName = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txtRegDbPort = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtRegDbIp = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.regComb = new EvmeTor.ClientBoss.Controls.ComboBoxEx();
            this.accGb = new System.Windows.Forms.GroupBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.txtRegCode = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtRegPwd = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.vCodeRegBtn = new EvmeTor.ClientBoss.Controls.ButtonEx();
            this.txtRegAcc = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tabDataBase = new System.Windows.Forms.TabPage();
            this.databaseGb = new System.Windows.Forms.GroupBox();
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.productDgv = new System.Windows.Forms.DataGridView();
            this.Ln = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ProductName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataBaseInitialCatalog = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataSource = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataBasePort = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataBaseStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlTitle = new System.Windows.Forms.Panel();
            this.pnldgvTitle = new System.Windows.Forms.Panel();
            this.addBtn = new EvmeTor.ClientBoss.Controls.ButtonEx();
            this.txtDgvSearch = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.shopGb = new System.Windows.Forms.GroupBox();
            this.pnlShop = new System.Windows.Forms.Panel();
            this.pnlShopInfo = new System.Windows.Forms.Panel();
            this.tabShopInfoContainer = new EvmeTor.ClientBoss.TabControlEx();
            this.tabShopinfo = new System.Windows.Forms.TabPage();
            this.label27 = new System.Windows.Forms.Label();
            this.lnkSyncWcfAddress = new System.Windows.Forms.LinkLabel();
            this.inviteCodeCopyLnk = new System.Windows.Forms.LinkLabel();
            this.viewRemotingAddress = new System.Windows.Forms.TextBox();
            this.viewShopRemoteAddress = new System.Windows.Forms.TextBox();
            this.viewAddress = new System.Windows.Forms.TextBox();
            this.viewCount = new System.Windows.Forms.TextBox();
            this.viewExpiredTime = new System.Windows.Forms.TextBox();
            this.viewInviteCode = new System.Windows.Forms.TextBox();
            this.viewCode = new System.Windows.Forms.TextBox();
            this.viewShopName = new System.Windows.Forms.TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.rmShopBtn = new EvmeTor.ClientBoss.Controls.ButtonEx();
            this.label35 = new System.Windows.Forms.Label();
            this.btnModify = new EvmeTor.ClientBoss.Controls.ButtonEx();
            this.viewState = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.viewTitle = new System.Windows.Forms.Label();
            this.tabShopEditInfo = new System.Windows.Forms.TabPage();
            this.label47 = new System.Windows.Forms.Label();
            this.txtEditShopDbName = new System.Windows.Forms.TextBox();
            this.txtEditShopDbPort = new System.Windows.Forms.TextBox();
            this.txtEditShopDbIp = new System.Windows.Forms.TextBox();
            this.txtEditShopAddress = new System.Windows.Forms.TextBox();
            this.txtEditViewLimitCount = new System.Windows.Forms.TextBox();
            this.txtEditViewExpiredTime = new System.Windows.Forms.TextBox();
            this.txtEditViewInviteCode = new System.Windows.Forms.TextBox();
            this.txtEditViewCode = new System.Windows.Forms.TextBox();
            this.txtEditShopName = new System.Windows.Forms.TextBox();
            this.label40 = new System.Windows.Forms.Label();
            this.editCancelBtn = new EvmeTor.ClientBoss.Controls.ButtonEx();
            this.txtEditShopDbPwd = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.txtEditShopDbAcc = new System.Windows.Forms.TextBox();
            this.label48 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.editSaveBtn = new EvmeTor.ClientBoss.Controls.ButtonEx();
            this.label41 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.txtEditViewTitle = new System.Windows.Forms.Label();
            this.pnlQrcContainer = new System.Windows.Forms.Panel();
            this.pnlQrc = new System.Windows.Forms.Panel();
            this.lnkCopyQrc = new System.Windows.Forms.LinkLabel();
            this.refreshInviteQrc = new System.Windows.Forms.LinkLabel();
            this.picQrc = new System.Windows.Forms.PictureBox();
            this.tabWx = new System.Windows.Forms.TabPage();
            this.tabAcc = new System.Windows.Forms.TabPage();
            this.navLeft = new System.Windows.Forms.Panel();
            this.navContainer = new System.Windows.Forms.Panel();
            this.nav = new System.Windows.Forms.ToolStrip();
            this.homeStripBtn = new System.Windows.Forms.ToolStripButton();
            this.userStripBtn = new System.Windows.Forms.ToolStripButton();
            this.accStripBtn = new System.Windows.Forms.ToolStripButton();
            this.netStripBtn = new System.Windows.Forms.ToolStripButton();
            this.chkStripBtn = new System.Windows.Forms.ToolStripButton();
            this.logoutStripBtn = new System.Windows.Forms.ToolStripButton();
            this.aboutStripBtn = new System.Windows.Forms.ToolStripButton();
            this.navTitle = new System.Windows.Forms.Label();
            this.cmsTray.SuspendLayout();
            this.MainTab.SuspendLayout();
            this.tabCheck.SuspendLayout();
            this.tabConfigContainer.SuspendLayout();
            this.tabLoading.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLoading)).BeginInit();
            this.tabServiceConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aboutPic)).BeginInit();
            this.wcfGb.SuspendLayout();
            this.tabMain.SuspendLayout();
            this.mainGb.SuspendLayout();
            this.tabBoss.SuspendLayout();
            this.tabHome.SuspendLayout();
            this.tabRegContainer.SuspendLayout();
            this.tabLogin.SuspendLayout();
            this.loginLayout.SuspendLayout();
            this.loginLayoutPnl.SuspendLayout();
            this.loginGb.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logoPic)).BeginInit();
            this.tabRegist.SuspendLayout();
            this.regLayoutPnl.SuspendLayout();
            this.regPnl.SuspendLayout();
            this.registGb.SuspendLayout();
            this.regPnlContainer.SuspendLayout();
            this.dbGb.SuspendLayout();
            this.pnlSwitchDataBase.SuspendLayout();
            this.accGb.SuspendLayout();
            this.tabDataBase.SuspendLayout();
            this.databaseGb.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.productDgv)).BeginInit();
            this.pnlTitle.SuspendLayout();
            this.pnldgvTitle.SuspendLayout();
            this.shopGb.SuspendLayout();
            this.pnlShop.SuspendLayout();
            this.pnlShopInfo.SuspendLayout();
            this.tabShopInfoContainer.SuspendLayout();
            this.tabShopinfo.SuspendLayout();
            this.tabShopEditInfo.SuspendLayout();
            this.pnlQrcContainer.SuspendLayout();
            this.pnlQrc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picQrc)).BeginInit();
            this.navLeft.SuspendLayout();
            this.navContainer.SuspendLayout();
            this.nav.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmsTray
            // 
            this.cmsTray.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiOpen,
            this.tsmiClose});
            this.cmsTray.Name = "cmsTray";
            this.cmsTray.Size = new System.Drawing.Size(108, 48);
            // 
            // tsmiOpen
            // 
            this.tsmiOpen.Name = "tsmiOpen";
            this.tsmiOpen.Size = new System.Drawing.Size(107, 22);
            this.tsmiOpen.Text = "打开&O";
            // 
            // tsmiClose
            // 
            this.tsmiClose.Name = "tsmiClose";
            this.tsmiClose.Size = new System.Drawing.Size(107, 22);
            this.tsmiClose.Text = "退出&E";
            // 
            // niTray
            // 
            this.niTray.BalloonTipText = "老板助手客户端工具";
            this.niTray.ContextMenuStrip = this.cmsTray;
            this.niTray.Icon = ((System.Drawing.Icon)(resources.GetObject("niTray.Icon")));
            this.niTray.Text = "老板助手";
            this.niTray.Visible = true;
            this.niTray.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.niTray_MouseDoubleClick);
            // 
            // MainTab
            // 
            this.MainTab.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.MainTab.Controls.Add(this.tabCheck);
            this.MainTab.Controls.Add(this.tabMain);
            this.MainTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainTab.ItemSize = new System.Drawing.Size(25, 5);
            this.MainTab.Location = new System.Drawing.Point(0, 0);
            this.MainTab.Margin = new System.Windows.Forms.Padding(1);
            this.MainTab.Name = "MainTab";
            this.MainTab.SelectedIndex = 0;
            this.MainTab.Size = new System.Drawing.Size(1008, 692);
            this.MainTab.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.MainTab.TabIndex = 0;
            // 
            // tabCheck
            // 
            this.tabCheck.BackColor = System.Drawing.Color.White;
            this.tabCheck.Controls.Add(this.tabConfigContainer);
            this.tabCheck.Location = new System.Drawing.Point(4, 9);
            this.tabCheck.Name = "tabCheck";
            this.tabCheck.Padding = new System.Windows.Forms.Padding(3);
            this.tabCheck.Size = new System.Drawing.Size(1000, 679);
            this.tabCheck.TabIndex = 0;
            // 
            // tabConfigContainer
            // 
            this.tabConfigContainer.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabConfigContainer.Controls.Add(this.tabLoading);
            this.tabConfigContainer.Controls.Add(this.tabServiceConfig);
            this.tabConfigContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabConfigContainer.ItemSize = new System.Drawing.Size(55, 5);
            this.tabConfigContainer.Location = new System.Drawing.Point(3, 3);
            this.tabConfigContainer.Margin = new System.Windows.Forms.Padding(1);
            this.tabConfigContainer.Name = "tabConfigContainer";
            this.tabConfigContainer.SelectedIndex = 0;
            this.tabConfigContainer.Size = new System.Drawing.Size(994, 673);
            this.tabConfigContainer.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabConfigContainer.TabIndex = 0;
            // 
            // tabLoading
            // 
            this.tabLoading.BackColor = System.Drawing.Color.White;
            this.tabLoading.Controls.Add(this.loadingLab);
            this.tabLoading.Controls.Add(this.picLoading);
            this.tabLoading.Location = new System.Drawing.Point(4, 9);
            this.tabLoading.Margin = new System.Windows.Forms.Padding(1);
            this.tabLoading.Name = "tabLoading";
            this.tabLoading.Padding = new System.Windows.Forms.Padding(1);
            this.tabLoading.Size = new System.Drawing.Size(986, 660);
            this.tabLoading.TabIndex = 0;
            // 
            // loadingLab
            // 
            this.loadingLab.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.loadingLab.Location = new System.Drawing.Point(343, 329);
            this.loadingLab.Name = "loadingLab";
            this.loadingLab.Size = new System.Drawing.Size(298, 24);
            this.loadingLab.TabIndex = 2;
            this.loadingLab.Text = "正在初始助手,请稍后...";
            this.loadingLab.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // picLoading
            // 
            this.picLoading.Image = global::EvmeTor.ClientBoss.SR.loading;
            this.picLoading.Location = new System.Drawing.Point(465, 234);
            this.picLoading.Name = "picLoading";
            this.picLoading.Size = new System.Drawing.Size(60, 55);
            this.picLoading.TabIndex = 1;
            this.picLoading.TabStop = false;
            // 
            // tabServiceConfig
            // 
            this.tabServiceConfig.BackColor = System.Drawing.Color.White;
            this.tabServiceConfig.Controls.Add(this.aboutPic);
            this.tabServiceConfig.Controls.Add(this.wcfGb);
            this.tabServiceConfig.Location = new System.Drawing.Point(4, 9);
            this.tabServiceConfig.Margin = new System.Windows.Forms.Padding(1);
            this.tabServiceConfig.Name = "tabServiceConfig";
            this.tabServiceConfig.Padding = new System.Windows.Forms.Padding(1);
            this.tabServiceConfig.Size = new System.Drawing.Size(986, 660);
            this.tabServiceConfig.TabIndex = 1;
            // 
            // aboutPic
            // 
            this.aboutPic.Image = global::EvmeTor.ClientBoss.SR.evmetorLogo;
            this.aboutPic.Location = new System.Drawing.Point(703, 24);
            this.aboutPic.Name = "aboutPic";
            this.aboutPic.Size = new System.Drawing.Size(138, 32);
            this.aboutPic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.aboutPic.TabIndex = 1;
            this.aboutPic.TabStop = false;
            // 
            // wcfGb
            // 
            this.wcfGb.Controls.Add(this.lnkRtHome);
            this.wcfGb.Controls.Add(this.btnChk);
            this.wcfGb.Controls.Add(this.nR1);
            this.wcfGb.Controls.Add(this.label11);
            this.wcfGb.Controls.Add(this.nR2);
            this.wcfGb.Controls.Add(this.label9);
            this.wcfGb.Controls.Add(this.nR3);
            this.wcfGb.Controls.Add(this.label6);
            this.wcfGb.Controls.Add(this.label5);
            this.wcfGb.Controls.Add(this.label4);
            this.wcfGb.Controls.Add(this.btnConfig);
            this.wcfGb.Controls.Add(this.txtWcfIp);
            this.wcfGb.Controls.Add(this.labIp);
            this.wcfGb.Controls.Add(this.txtWcfPort);
            this.wcfGb.Controls.Add(this.labPort);
            this.wcfGb.Location = new System.Drawing.Point(80, 60);
            this.wcfGb.Name = "wcfGb";
            this.wcfGb.Size = new System.Drawing.Size(835, 504);
            this.wcfGb.TabIndex = 0;
            this.wcfGb.TabStop = false;
            this.wcfGb.Text = "助手服务设置";
            // 
            // lnkRtHome
            // 
            this.lnkRtHome.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lnkRtHome.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkRtHome.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(160)))), ((int)(((byte)(234)))));
            this.lnkRtHome.Location = new System.Drawing.Point(92, 332);
            this.lnkRtHome.Name = "lnkRtHome";
            this.lnkRtHome.Size = new System.Drawing.Size(134, 20);
            this.lnkRtHome.TabIndex = 24;
            this.lnkRtHome.TabStop = true;
            this.lnkRtHome.Text = "<<返回首页";
            this.lnkRtHome.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lnkRtHome.Visible = false;
            this.lnkRtHome.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkRtHome_LinkClicked);
            // 
            // btnChk
            // 
            this.btnChk.Location = new System.Drawing.Point(306, 323);
            this.btnChk.Name = "btnChk";
            this.btnChk.Size = new System.Drawing.Size(126, 38);
            this.btnChk.TabIndex = 23;
            this.btnChk.Text = "检查";
            this.btnChk.Click += new System.EventHandler(this.btnChk_Click);
            // 
            // nR1
            // 
            this.nR1.AutoSize = true;
            this.nR1.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.nR1.ForeColor = System.Drawing.Color.Red;
            this.nR1.Location = new System.Drawing.Point(146, 268);
            this.nR1.Name = "nR1";
            this.nR1.Size = new System.Drawing.Size(21, 26);
            this.nR1.TabIndex = 22;
            this.nR1.Text = "*";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.label11.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label11.Location = new System.Drawing.Point(169, 270);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(332, 17);
            this.label11.TabIndex = 21;
            this.label11.Text = "设置完毕服务调用地址、端口后请进行检查，正常后进行设置";
            // 
            // nR2
            // 
            this.nR2.AutoSize = true;
            this.nR2.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.nR2.ForeColor = System.Drawing.Color.Red;
            this.nR2.Location = new System.Drawing.Point(146, 225);
            this.nR2.Name = "nR2";
            this.nR2.Size = new System.Drawing.Size(21, 26);
            this.nR2.TabIndex = 20;
            this.nR2.Text = "*";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.label9.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label9.Location = new System.Drawing.Point(169, 227);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(601, 34);
            this.label9.TabIndex = 19;
            this.label9.Text = "1,如果您开启了防火墙，请将端口添加到例外;\r\n2,如果您做了端口映射(或VPN/花生壳等),请将外部端口和内部端口保持一致(监听和转发端口),均设置为相同端口;";
            // 
            // nR3
            // 
            this.nR3.AutoSize = true;
            this.nR3.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.nR3.ForeColor = System.Drawing.Color.Red;
            this.nR3.Location = new System.Drawing.Point(146, 201);
            this.nR3.Name = "nR3";
            this.nR3.Size = new System.Drawing.Size(21, 26);
            this.nR3.TabIndex = 18;
            this.nR3.Text = "*";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.label6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label6.Location = new System.Drawing.Point(169, 203);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(311, 17);
            this.label6.TabIndex = 17;
            this.label6.Text = "此调用地址为老板助手微信调用服务,请配置为广域网地址";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.ForeColor = System.Drawing.Color.Blue;
            this.label5.Location = new System.Drawing.Point(120, 172);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(83, 17);
            this.label5.TabIndex = 16;
            this.label5.Text = "配置注意事项:";
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.Location = new System.Drawing.Point(438, 113);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(133, 28);
            this.label4.TabIndex = 15;
            this.label4.Text = "范围(80 ~ 65535)";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnConfig
            // 
            this.btnConfig.Location = new System.Drawing.Point(480, 323);
            this.btnConfig.Name = "btnConfig";
            this.btnConfig.Size = new System.Drawing.Size(126, 38);
            this.btnConfig.TabIndex = 14;
            this.btnConfig.Text = "保存";
            this.btnConfig.Click += new System.EventHandler(this.btnConfig_Click);
            // 
            // txtWcfIp
            // 
            this.txtWcfIp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtWcfIp.Location = new System.Drawing.Point(330, 68);
            this.txtWcfIp.MaxLength = 64;
            this.txtWcfIp.Name = "txtWcfIp";
            this.txtWcfIp.Size = new System.Drawing.Size(241, 23);
            this.txtWcfIp.TabIndex = 13;
            // 
            // labIp
            // 
            this.labIp.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labIp.Location = new System.Drawing.Point(195, 63);
            this.labIp.Name = "labIp";
            this.labIp.Size = new System.Drawing.Size(128, 28);
            this.labIp.TabIndex = 12;
            this.labIp.Text = "微信服务调用地址:";
            this.labIp.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtWcfPort
            // 
            this.txtWcfPort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtWcfPort.Location = new System.Drawing.Point(330, 115);
            this.txtWcfPort.MaxLength = 5;
            this.txtWcfPort.Name = "txtWcfPort";
            this.txtWcfPort.Size = new System.Drawing.Size(102, 23);
            this.txtWcfPort.TabIndex = 11;
            // 
            // labPort
            // 
            this.labPort.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labPort.Location = new System.Drawing.Point(223, 110);
            this.labPort.Name = "labPort";
            this.labPort.Size = new System.Drawing.Size(100, 28);
            this.labPort.TabIndex = 10;
            this.labPort.Text = "端口:";
            this.labPort.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabMain
            // 
            this.tabMain.BackColor = System.Drawing.Color.White;
            this.tabMain.Controls.Add(this.mainGb);
            this.tabMain.Controls.Add(this.navLeft);
            this.tabMain.Location = new System.Drawing.Point(4, 9);
            this.tabMain.Name = "tabMain";
            this.tabMain.Size = new System.Drawing.Size(1000, 679);
            this.tabMain.TabIndex = 1;
            // 
            // mainGb
            // 
            this.mainGb.Controls.Add(this.tabBoss);
            this.mainGb.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainGb.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.mainGb.Location = new System.Drawing.Point(81, 0);
            this.mainGb.Name = "mainGb";
            this.mainGb.Padding = new System.Windows.Forms.Padding(1);
            this.mainGb.Size = new System.Drawing.Size(919, 679);
            this.mainGb.TabIndex = 1;
            this.mainGb.TabStop = false;
            this.mainGb.Text = "首页";
            // 
            // tabBoss
            // 
            this.tabBoss.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabBoss.Controls.Add(this.tabHome);
            this.tabBoss.Controls.Add(this.tabDataBase);
            this.tabBoss.Controls.Add(this.tabWx);
            this.tabBoss.Controls.Add(this.tabAcc);
            this.tabBoss.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabBoss.ItemSize = new System.Drawing.Size(0, 1);
            this.tabBoss.Location = new System.Drawing.Point(1, 17);
            this.tabBoss.Margin = new System.Windows.Forms.Padding(1);
            this.tabBoss.Name = "tabBoss";
            this.tabBoss.SelectedIndex = 0;
            this.tabBoss.Size = new System.Drawing.Size(917, 661);
            this.tabBoss.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabBoss.TabIndex = 0;
            // 
            // tabHome
            // 
            this.tabHome.BackColor = System.Drawing.Color.White;
            this.tabHome.Controls.Add(this.tabRegContainer);
            this.tabHome.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.tabHome.Location = new System.Drawing.Point(4, 5);
            this.tabHome.Margin = new System.Windows.Forms.Padding(1);
            this.tabHome.Name = "tabHome";
            this.tabHome.Size = new System.Drawing.Size(909, 652);
            this.tabHome.TabIndex = 2;
            // 
            // tabRegContainer
            // 
            this.tabRegContainer.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabRegContainer.Controls.Add(this.tabLogin);
            this.tabRegContainer.Controls.Add(this.tabRegist);
            this.tabRegContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabRegContainer.ItemSize = new System.Drawing.Size(0, 1);
            this.tabRegContainer.Location = new System.Drawing.Point(0, 0);
            this.tabRegContainer.Margin = new System.Windows.Forms.Padding(0);
            this.tabRegContainer.Name = "tabRegContainer";
            this.tabRegContainer.SelectedIndex = 0;
            this.tabRegContainer.Size = new System.Drawing.Size(909, 652);
            this.tabRegContainer.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabRegContainer.TabIndex = 0;
            // 
            // tabLogin
            // 
            this.tabLogin.BackColor = System.Drawing.Color.White;
            this.tabLogin.Controls.Add(this.loginLayout);
            this.tabLogin.Location = new System.Drawing.Point(4, 5);
            this.tabLogin.Margin = new System.Windows.Forms.Padding(0);
            this.tabLogin.Name = "tabLogin";
            this.tabLogin.Size = new System.Drawing.Size(901, 643);
            this.tabLogin.TabIndex = 0;
            // 
            // loginLayout
            // 
            this.loginLayout.ColumnCount = 3;
            this.loginLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.loginLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 550F));
            this.loginLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 55F));
            this.loginLayout.Controls.Add(this.loginLayoutPnl, 1, 1);
            this.loginLayout.Controls.Add(this.panel1, 1, 0);
            this.loginLayout.Controls.Add(this.panel2, 2, 0);
            this.loginLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.loginLayout.Location = new System.Drawing.Point(0, 0);
            this.loginLayout.Name = "loginLayout";
            this.loginLayout.RowCount = 3;
            this.loginLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.loginLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 300F));
            this.loginLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.loginLayout.Size = new System.Drawing.Size(901, 643);
            this.loginLayout.TabIndex = 0;
            // 
            // loginLayoutPnl
            // 
            this.loginLayoutPnl.Controls.Add(this.loginGb);
            this.loginLayoutPnl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.loginLayoutPnl.Location = new System.Drawing.Point(157, 171);
            this.loginLayoutPnl.Margin = new System.Windows.Forms.Padding(0);
            this.loginLayoutPnl.Name = "loginLayoutPnl";
            this.loginLayoutPnl.Padding = new System.Windows.Forms.Padding(1);
            this.loginLayoutPnl.Size = new System.Drawing.Size(550, 300);
            this.loginLayoutPnl.TabIndex = 0;
            // 
            // loginGb
            // 
            this.loginGb.Controls.Add(this.lnkRedirect);
            this.loginGb.Controls.Add(this.vCodeBtn);
            this.loginGb.Controls.Add(this.btnLogin);
            this.loginGb.Controls.Add(this.lnkSwitch);
            this.loginGb.Controls.Add(this.label3);
            this.loginGb.Controls.Add(this.txtLoginValue);
            this.loginGb.Controls.Add(this.txtLoginName);
            this.loginGb.Controls.Add(this.labValue);
            this.loginGb.Controls.Add(this.label1);
            this.loginGb.Dock = System.Windows.Forms.DockStyle.Fill;
            this.loginGb.Location = new System.Drawing.Point(1, 1);
            this.loginGb.Name = "loginGb";
            this.loginGb.Size = new System.Drawing.Size(548, 298);
            this.loginGb.TabIndex = 1;
            this.loginGb.TabStop = false;
            this.loginGb.Text = "登录信息";
            // 
            // lnkRedirect
            // 
            this.lnkRedirect.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lnkRedirect.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lnkRedirect.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(160)))), ((int)(((byte)(234)))));
            this.lnkRedirect.Location = new System.Drawing.Point(198, 246);
            this.lnkRedirect.Name = "lnkRedirect";
            this.lnkRedirect.Size = new System.Drawing.Size(160, 20);
            this.lnkRedirect.TabIndex = 17;
            this.lnkRedirect.TabStop = true;
            this.lnkRedirect.Text = "注册老板助手账套>>";
            this.lnkRedirect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lnkRedirect.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkRedirect_LinkClicked);
            // 
            // vCodeBtn
            // 
            this.vCodeBtn.Location = new System.Drawing.Point(374, 115);
            this.vCodeBtn.Name = "vCodeBtn";
            this.vCodeBtn.Size = new System.Drawing.Size(110, 26);
            this.vCodeBtn.TabIndex = 16;
            this.vCodeBtn.Text = "发送验证码";
            this.vCodeBtn.Visible = false;
            this.vCodeBtn.Click += new System.EventHandler(this.vCodeBtn_Click);
            // 
            // btnLogin
            // 
            this.btnLogin.Location = new System.Drawing.Point(192, 193);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(171, 38);
            this.btnLogin.TabIndex = 4;
            this.btnLogin.Text = "登        录";
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // lnkSwitch
            // 
            this.lnkSwitch.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lnkSwitch.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkSwitch.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(160)))), ((int)(((byte)(234)))));
            this.lnkSwitch.Location = new System.Drawing.Point(202, 155);
            this.lnkSwitch.Name = "lnkSwitch";
            this.lnkSwitch.Size = new System.Drawing.Size(143, 27);
            this.lnkSwitch.TabIndex = 5;
            this.lnkSwitch.TabStop = true;
            this.lnkSwitch.Text = "验证码登录";
            this.lnkSwitch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lnkSwitch.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSwitch_LinkClicked);
            // 
            // label3
            // 
            this.label3.ForeColor = System.Drawing.Color.Blue;
            this.label3.Location = new System.Drawing.Point(369, 64);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(150, 22);
            this.label3.TabIndex = 4;
            this.label3.Text = "请输入正确格式手机号码";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtLoginValue
            // 
            this.txtLoginValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLoginValue.Location = new System.Drawing.Point(179, 117);
            this.txtLoginValue.Name = "txtLoginValue";
            this.txtLoginValue.Size = new System.Drawing.Size(184, 23);
            this.txtLoginValue.TabIndex = 1;
            this.txtLoginValue.UseSystemPasswordChar = true;
            // 
            // txtLoginName
            // 
            this.txtLoginName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLoginName.Location = new System.Drawing.Point(179, 66);
            this.txtLoginName.Name = "txtLoginName";
            this.txtLoginName.Size = new System.Drawing.Size(184, 23);
            this.txtLoginName.TabIndex = 0;
            // 
            // labValue
            // 
            this.labValue.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labValue.Location = new System.Drawing.Point(46, 117);
            this.labValue.Name = "labValue";
            this.labValue.Size = new System.Drawing.Size(126, 22);
            this.labValue.TabIndex = 1;
            this.labValue.Text = "登录密码:";
            this.labValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(46, 66);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(126, 22);
            this.label1.TabIndex = 0;
            this.label1.Text = "老板助手登录账号:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(160, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(544, 165);
            this.panel1.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.logoPic);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(710, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(188, 165);
            this.panel2.TabIndex = 2;
            // 
            // logoPic
            // 
            this.logoPic.BackColor = System.Drawing.Color.Transparent;
            this.logoPic.Dock = System.Windows.Forms.DockStyle.Top;
            this.logoPic.Image = global::EvmeTor.ClientBoss.SR.evmetorLogo;
            this.logoPic.Location = new System.Drawing.Point(0, 0);
            this.logoPic.Name = "logoPic";
            this.logoPic.Size = new System.Drawing.Size(188, 25);
            this.logoPic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.logoPic.TabIndex = 1;
            this.logoPic.TabStop = false;
            // 
            // tabRegist
            // 
            this.tabRegist.BackColor = System.Drawing.Color.White;
            this.tabRegist.Controls.Add(this.regLayoutPnl);
            this.tabRegist.Location = new System.Drawing.Point(4, 5);
            this.tabRegist.Margin = new System.Windows.Forms.Padding(0);
            this.tabRegist.Name = "tabRegist";
            this.tabRegist.Size = new System.Drawing.Size(901, 643);
            this.tabRegist.TabIndex = 1;
            // 
            // regLayoutPnl
            // 
            this.regLayoutPnl.ColumnCount = 3;
            this.regLayoutPnl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.regLayoutPnl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 550F));
            this.regLayoutPnl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.regLayoutPnl.Controls.Add(this.regPnl, 1, 1);
            this.regLayoutPnl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.regLayoutPnl.Location = new System.Drawing.Point(0, 0);
            this.regLayoutPnl.Name = "regLayoutPnl";
            this.regLayoutPnl.RowCount = 3;
            this.regLayoutPnl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.regLayoutPnl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 560F));
            this.regLayoutPnl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.regLayoutPnl.Size = new System.Drawing.Size(901, 643);
            this.regLayoutPnl.TabIndex = 0;
            // 
            // regPnl
            // 
            this.regPnl.Controls.Add(this.registGb);
            this.regPnl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.regPnl.Location = new System.Drawing.Point(175, 41);
            this.regPnl.Margin = new System.Windows.Forms.Padding(0);
            this.regPnl.Name = "regPnl";
            this.regPnl.Padding = new System.Windows.Forms.Padding(1);
            this.regPnl.Size = new System.Drawing.Size(550, 560);
            this.regPnl.TabIndex = 0;
            // 
            // registGb
            // 
            this.registGb.Controls.Add(this.regPnlContainer);
            this.registGb.Dock = System.Windows.Forms.DockStyle.Fill;
            this.registGb.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.registGb.Location = new System.Drawing.Point(1, 1);
            this.registGb.Name = "registGb";
            this.registGb.Size = new System.Drawing.Size(548, 558);
            this.registGb.TabIndex = 0;
            this.registGb.TabStop = false;
            this.registGb.Text = "注册信息";
            // 
            // regPnlContainer
            // 
            this.regPnlContainer.Controls.Add(this.lnkReturn);
            this.regPnlContainer.Controls.Add(this.regBtn);
            this.regPnlContainer.Controls.Add(this.dbGb);
            this.regPnlContainer.Controls.Add(this.accGb);
            this.regPnlContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.regPnlContainer.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.regPnlContainer.Location = new System.Drawing.Point(3, 19);
            this.regPnlContainer.Name = "regPnlContainer";
            this.regPnlContainer.Padding = new System.Windows.Forms.Padding(5, 15, 5, 5);
            this.regPnlContainer.Size = new System.Drawing.Size(542, 536);
            this.regPnlContainer.TabIndex = 0;
            // 
            // lnkReturn
            // 
            this.lnkReturn.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold);
            this.lnkReturn.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lnkReturn.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(160)))), ((int)(((byte)(234)))));
            this.lnkReturn.Location = new System.Drawing.Point(27, 482);
            this.lnkReturn.Name = "lnkReturn";
            this.lnkReturn.Size = new System.Drawing.Size(119, 26);
            this.lnkReturn.TabIndex = 6;
            this.lnkReturn.TabStop = true;
            this.lnkReturn.Text = "← 返回登录界面";
            this.lnkReturn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lnkReturn.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkReturn_LinkClicked);
            // 
            // regBtn
            // 
            this.regBtn.Location = new System.Drawing.Point(381, 474);
            this.regBtn.Name = "regBtn";
            this.regBtn.Size = new System.Drawing.Size(110, 38);
            this.regBtn.TabIndex = 5;
            this.regBtn.Text = "注册";
            this.regBtn.Click += new System.EventHandler(this.regBtn_Click);
            // 
            // dbGb
            // 
            this.dbGb.Controls.Add(this.label24);
            this.dbGb.Controls.Add(this.txtRegShopAddress);
            this.dbGb.Controls.Add(this.label25);
            this.dbGb.Controls.Add(this.label22);
            this.dbGb.Controls.Add(this.txtRegShopName);
            this.dbGb.Controls.Add(this.label23);
            this.dbGb.Controls.Add(this.dbCheckBtn);
            this.dbGb.Controls.Add(this.label21);
            this.dbGb.Controls.Add(this.label20);
            this.dbGb.Controls.Add(this.regLnkEx);
            this.dbGb.Controls.Add(this.pnlSwitchDataBase);
            this.dbGb.Controls.Add(this.txtRegDbName);
            this.dbGb.Controls.Add(this.label17);
            this.dbGb.Controls.Add(this.txtRegDbPort);
            this.dbGb.Controls.Add(this.label16);
            this.dbGb.Controls.Add(this.txtRegDbIp);
            this.dbGb.Controls.Add(this.label15);
            this.dbGb.Controls.Add(this.label14);
            this.dbGb.Controls.Add(this.regComb);
            this.dbGb.Dock = System.Windows.Forms.DockStyle.Top;
            this.dbGb.Location = new System.Drawing.Point(5, 149);
            this.dbGb.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.dbGb.Name = "dbGb";
            this.dbGb.Size = new System.Drawing.Size(532, 315);
            this.dbGb.TabIndex = 1;
            this.dbGb.TabStop = false;
            this.dbGb.Text = "--产品信息--";
            // 
            // label24
            // 
            this.label24.ForeColor = System.Drawing.Color.Blue;
            this.label24.Location = new System.Drawing.Point(393, 87);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(63, 22);
            this.label24.TabIndex = 38;
            this.label24.Text = "联系地址";
            this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtRegShopAddress
            // 
            this.txtRegShopAddress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRegShopAddress.Location = new System.Drawing.Point(110, 88);
            this.txtRegShopAddress.MaxLength = 64;
            this.txtRegShopAddress.Name = "txtRegShopAddress";
            this.txtRegShopAddress.Size = new System.Drawing.Size(277, 23);
            this.txtRegShopAddress.TabIndex = 1;
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(32, 89);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(72, 22);
            this.label25.TabIndex = 37;
            this.label25.Text = "商家地址:";
            this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label22
            // 
            this.label22.ForeColor = System.Drawing.Color.Blue;
            this.label22.Location = new System.Drawing.Point(282, 56);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(161, 22);
            this.label22.TabIndex = 35;
            this.label22.Text = "请输入自定义商家名称";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtRegShopName
            // 
            this.txtRegShopName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRegShopName.Location = new System.Drawing.Point(110, 57);
            this.txtRegShopName.MaxLength = 64;
            this.txtRegShopName.Name = "txtRegShopName";
            this.txtRegShopName.Size = new System.Drawing.Size(162, 23);
            this.txtRegShopName.TabIndex = 0;
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(32, 58);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(72, 22);
            this.label23.TabIndex = 34;
            this.label23.Text = "商家名称:";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dbCheckBtn
            // 
            this.dbCheckBtn.Location = new System.Drawing.Point(277, 153);
            this.dbCheckBtn.Name = "dbCheckBtn";
            this.dbCheckBtn.Size = new System.Drawing.Size(110, 26);
            this.dbCheckBtn.TabIndex = 32;
            this.dbCheckBtn.Text = "数据库检测";
            this.dbCheckBtn.Click += new System.EventHandler(this.dbCheckBtn_Click);
            // 
            // label21
            // 
            this.label21.ForeColor = System.Drawing.Color.Blue;
            this.label21.Location = new System.Drawing.Point(282, 120);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(161, 22);
            this.label21.TabIndex = 31;
            this.label21.Text = "默认本机连接数据库地址";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label20
            // 
            this.label20.ForeColor = System.Drawing.Color.Blue;
            this.label20.Location = new System.Drawing.Point(393, 154);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(112, 22);
            this.label20.TabIndex = 30;
            this.label20.Text = "(默认端口1433)";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // regLnkEx
            // 
            this.regLnkEx.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold);
            this.regLnkEx.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.regLnkEx.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(160)))), ((int)(((byte)(234)))));
            this.regLnkEx.Location = new System.Drawing.Point(277, 186);
            this.regLnkEx.Name = "regLnkEx";
            this.regLnkEx.Size = new System.Drawing.Size(205, 26);
            this.regLnkEx.TabIndex = 29;
            this.regLnkEx.TabStop = true;
            this.regLnkEx.Text = "展开自定义数据库设置>>";
            this.regLnkEx.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.regLnkEx.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.regLnkEx_LinkClicked);
            // 
            // pnlSwitchDataBase
            // 
            this.pnlSwitchDataBase.Controls.Add(this.txtRegDbPwd);
            this.pnlSwitchDataBase.Controls.Add(this.label19);
            this.pnlSwitchDataBase.Controls.Add(this.txtRegDbUser);
            this.pnlSwitchDataBase.Controls.Add(this.label18);
            this.pnlSwitchDataBase.Location = new System.Drawing.Point(6, 219);
            this.pnlSwitchDataBase.Name = "pnlSwitchDataBase";
            this.pnlSwitchDataBase.Size = new System.Drawing.Size(480, 88);
            this.pnlSwitchDataBase.TabIndex = 28;
            this.pnlSwitchDataBase.Visible = false;
            // 
            // txtRegDbPwd
            // 
            this.txtRegDbPwd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRegDbPwd.Location = new System.Drawing.Point(104, 49);
            this.txtRegDbPwd.MaxLength = 32;
            this.txtRegDbPwd.Name = "txtRegDbPwd";
            this.txtRegDbPwd.Size = new System.Drawing.Size(162, 23);
            this.txtRegDbPwd.TabIndex = 6;
            this.txtRegDbPwd.UseSystemPasswordChar = true;
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(16, 49);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(82, 22);
            this.label19.TabIndex = 30;
            this.label19.Text = "数据库密码:";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtRegDbUser
            // 
            this.txtRegDbUser.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRegDbUser.Location = new System.Drawing.Point(104, 10);
            this.txtRegDbUser.MaxLength = 16;
            this.txtRegDbUser.Name = "txtRegDbUser";
            this.txtRegDbUser.Size = new System.Drawing.Size(162, 23);
            this.txtRegDbUser.TabIndex = 5;
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(16, 10);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(82, 22);
            this.label18.TabIndex = 28;
            this.label18.Text = "数据库账户:";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtRegDbName
            // 
            this.txtRegDbName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRegDbName.Location = new System.Drawing.Point(110, 188);
            this.txtRegDbName.MaxLength = 32;
            this.txtRegDbName.Name = "txtRegDbName";
            this.txtRegDbName.Size = new System.Drawing.Size(162, 23);
            this.txtRegDbName.TabIndex = 4;
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(19, 189);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(85, 22);
            this.label17.TabIndex = 26;
            this.label17.Text = "数据库名称:";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtRegDbPort
            // 
            this.txtRegDbPort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRegDbPort.Location = new System.Drawing.Point(110, 155);
            this.txtRegDbPort.MaxLength = 6;
            this.txtRegDbPort.Name = "txtRegDbPort";
            this.txtRegDbPort.Size = new System.Drawing.Size(162, 23);
            this.txtRegDbPort.TabIndex = 3;
            this.txtRegDbPort.Text = "1433";
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(19, 156);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(85, 22);
            this.label16.TabIndex = 24;
            this.label16.Text = "数据库端口:";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtRegDbIp
            // 
            this.txtRegDbIp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRegDbIp.Location = new System.Drawing.Point(110, 121);
            this.txtRegDbIp.MaxLength = 24;
            this.txtRegDbIp.Name = "txtRegDbIp";
            this.txtRegDbIp.Size = new System.Drawing.Size(162, 23);
            this.txtRegDbIp.TabIndex = 2;
            this.txtRegDbIp.Text = "127.0.0.1";
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(32, 122);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(72, 22);
            this.label15.TabIndex = 22;
            this.label15.Text = "数据库IP:";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(32, 24);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(72, 22);
            this.label14.TabIndex = 21;
            this.label14.Text = "选择产品:";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // regComb
            // 
            this.regComb.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.regComb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.regComb.FormattingEnabled = true;
            this.regComb.ItemHeight = 21;
            this.regComb.Location = new System.Drawing.Point(110, 22);
            this.regComb.Name = "regComb";
            this.regComb.Size = new System.Drawing.Size(162, 27);
            this.regComb.TabIndex = 65;
            // 
            // accGb
            // 
            this.accGb.Controls.Add(this.label13);
            this.accGb.Controls.Add(this.label12);
            this.accGb.Controls.Add(this.label10);
            this.accGb.Controls.Add(this.txtRegCode);
            this.accGb.Controls.Add(this.label8);
            this.accGb.Controls.Add(this.txtRegPwd);
            this.accGb.Controls.Add(this.label7);
            this.accGb.Controls.Add(this.vCodeRegBtn);
            this.accGb.Controls.Add(this.txtRegAcc);
            this.accGb.Controls.Add(this.label2);
            this.accGb.Dock = System.Windows.Forms.DockStyle.Top;
            this.accGb.Location = new System.Drawing.Point(5, 15);
            this.accGb.Name = "accGb";
            this.accGb.Size = new System.Drawing.Size(532, 134);
            this.accGb.TabIndex = 0;
            this.accGb.TabStop = false;
            this.accGb.Text = "--账套信息--";
            // 
            // label13
            // 
            this.label13.ForeColor = System.Drawing.Color.Blue;
            this.label13.Location = new System.Drawing.Point(393, 30);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(115, 22);
            this.label13.TabIndex = 24;
            this.label13.Text = "(请输入手机号码)";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label12
            // 
            this.label12.ForeColor = System.Drawing.Color.Blue;
            this.label12.Location = new System.Drawing.Point(278, 70);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(251, 22);
            this.label12.TabIndex = 23;
            this.label12.Text = "请输入大于6位小于18位英文与数字混合密码";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label10
            // 
            this.label10.ForeColor = System.Drawing.Color.Blue;
            this.label10.Location = new System.Drawing.Point(278, 105);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(161, 22);
            this.label10.TabIndex = 22;
            this.label10.Text = "请输入6位数字";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtRegCode
            // 
            this.txtRegCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRegCode.Location = new System.Drawing.Point(110, 104);
            this.txtRegCode.MaxLength = 6;
            this.txtRegCode.Name = "txtRegCode";
            this.txtRegCode.Size = new System.Drawing.Size(162, 23);
            this.txtRegCode.TabIndex = 3;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(32, 105);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(72, 22);
            this.label8.TabIndex = 20;
            this.label8.Text = "验  证  码:";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtRegPwd
            // 
            this.txtRegPwd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRegPwd.Location = new System.Drawing.Point(110, 69);
            this.txtRegPwd.MaxLength = 18;
            this.txtRegPwd.Name = "txtRegPwd";
            this.txtRegPwd.Size = new System.Drawing.Size(162, 23);
            this.txtRegPwd.TabIndex = 2;
            this.txtRegPwd.UseSystemPasswordChar = true;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(32, 68);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(72, 22);
            this.label7.TabIndex = 18;
            this.label7.Text = "密      码:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // vCodeRegBtn
            // 
            this.vCodeRegBtn.Location = new System.Drawing.Point(277, 31);
            this.vCodeRegBtn.Name = "vCodeRegBtn";
            this.vCodeRegBtn.Size = new System.Drawing.Size(110, 26);
            this.vCodeRegBtn.TabIndex = 17;
            this.vCodeRegBtn.Text = "发送验证码";
            this.vCodeRegBtn.Click += new System.EventHandler(this.vCodeRegBtn_Click);
            // 
            // txtRegAcc
            // 
            this.txtRegAcc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRegAcc.Location = new System.Drawing.Point(110, 32);
            this.txtRegAcc.MaxLength = 18;
            this.txtRegAcc.Name = "txtRegAcc";
            this.txtRegAcc.Size = new System.Drawing.Size(162, 23);
            this.txtRegAcc.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(32, 33);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 22);
            this.label2.TabIndex = 0;
            this.label2.Text = "账      套:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabDataBase
            // 
            this.tabDataBase.BackColor = System.Drawing.Color.White;
            this.tabDataBase.Controls.Add(this.databaseGb);
            this.tabDataBase.Controls.Add(this.shopGb);
            this.tabDataBase.Location = new System.Drawing.Point(4, 5);
            this.tabDataBase.Margin = new System.Windows.Forms.Padding(1);
            this.tabDataBase.Name = "tabDataBase";
            this.tabDataBase.Padding = new System.Windows.Forms.Padding(1);
            this.tabDataBase.Size = new System.Drawing.Size(909, 652);
            this.tabDataBase.TabIndex = 0;
            // 
            // databaseGb
            // 
            this.databaseGb.Controls.Add(this.pnlGrid);
            this.databaseGb.Dock = System.Windows.Forms.DockStyle.Fill;
            this.databaseGb.Location = new System.Drawing.Point(1, 1);
            this.databaseGb.Name = "databaseGb";
            this.databaseGb.Size = new System.Drawing.Size(907, 314);
            this.databaseGb.TabIndex = 1;
            this.databaseGb.TabStop = false;
            this.databaseGb.Text = "商家数据库信息";
            // 
            // pnlGrid
            // 
            this.pnlGrid.BackColor = System.Drawing.SystemColors.Control;
            this.pnlGrid.Controls.Add(this.productDgv);
            this.pnlGrid.Controls.Add(this.pnlTitle);
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.pnlGrid.Location = new System.Drawing.Point(3, 19);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Padding = new System.Windows.Forms.Padding(1);
            this.pnlGrid.Size = new System.Drawing.Size(901, 292);
            this.pnlGrid.TabIndex = 0;
            // 
            // productDgv
            // 
            this.productDgv.AllowUserToAddRows = false;
            this.productDgv.AllowUserToDeleteRows = false;
            this.productDgv.AllowUserToOrderColumns = true;
            this.productDgv.AllowUserToResizeRows = false;
            this.productDgv.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.productDgv.BackgroundColor = System.Drawing.Color.White;
            this.productDgv.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.productDgv.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.productDgv.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.productDgv.ColumnHeadersHeight = 28;
            this.productDgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.productDgv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Ln,
            this.ProductName,
            this.DataBaseInitialCatalog,
            this.DataSource,
            this.DataBasePort,
            this.DataBaseStatus});
            this.productDgv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.productDgv.GridColor = System.Drawing.Color.White;
            this.productDgv.Location = new System.Drawing.Point(1, 33);
            this.productDgv.MultiSelect = false;
            this.productDgv.Name = "productDgv";
            this.productDgv.ReadOnly = true;
            this.productDgv.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.productDgv.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.productDgv.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToDisplayedHeaders;
            this.productDgv.RowTemplate.Height = 23;
            this.productDgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.productDgv.ShowCellErrors = false;
            this.productDgv.ShowCellToolTips = false;
            this.productDgv.ShowEditingIcon = false;
            this.productDgv.ShowRowErrors = false;
            this.productDgv.Size = new System.Drawing.Size(899, 258);
            this.productDgv.TabIndex = 3;
            this.productDgv.VirtualMode = true;
            // 
            // Ln
            // 
            this.Ln.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Ln.DataPropertyName = "Ln";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Ln.DefaultCellStyle = dataGridViewCellStyle3;
            this.Ln.FillWeight = 24F;
            this.Ln.HeaderText = "序号";
            this.Ln.Name = "Ln";
            this.Ln.ReadOnly = true;
            this.Ln.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ProductName
            // 
            this.ProductName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ProductName.DataPropertyName = "ProductName";
            this.ProductName.FillWeight = 64F;
            this.ProductName.HeaderText = "产品类型";
            this.ProductName.Name = "ProductName";
            this.ProductName.ReadOnly = true;
            this.ProductName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // DataBaseInitialCatalog
            // 
            this.DataBaseInitialCatalog.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.DataBaseInitialCatalog.DataPropertyName = "DataBaseInitialCatalog";
            this.DataBaseInitialCatalog.FillWeight = 64F;
            this.DataBaseInitialCatalog.HeaderText = "数据库名称";
            this.DataBaseInitialCatalog.Name = "DataBaseInitialCatalog";
            this.DataBaseInitialCatalog.ReadOnly = true;
            this.DataBaseInitialCatalog.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // DataSource
            // 
            this.DataSource.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.DataSource.DataPropertyName = "DataSource";
            this.DataSource.FillWeight = 64F;
            this.DataSource.HeaderText = "数据库地址";
            this.DataSource.Name = "DataSource";
            this.DataSource.ReadOnly = true;
            this.DataSource.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // DataBasePort
            // 
            this.DataBasePort.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.DataBasePort.DataPropertyName = "DataBasePort";
            this.DataBasePort.FillWeight = 32F;
            this.DataBasePort.HeaderText = "数据库端口";
            this.DataBasePort.Name = "DataBasePort";
            this.DataBasePort.ReadOnly = true;
            this.DataBasePort.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // DataBaseStatus
            // 
            this.DataBaseStatus.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.DataBaseStatus.DataPropertyName = "DataBaseStatus";
            dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.DataBaseStatus.DefaultCellStyle = dataGridViewCellStyle4;
            this.DataBaseStatus.FillWeight = 40F;
            this.DataBaseStatus.HeaderText = "数据库状态";
            this.DataBaseStatus.Name = "DataBaseStatus";
            this.DataBaseStatus.ReadOnly = true;
            this.DataBaseStatus.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // pnlTitle
            // 
            this.pnlTitle.BackColor = System.Drawing.SystemColors.Control;
            this.pnlTitle.Controls.Add(this.pnldgvTitle);
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle.Location = new System.Drawing.Point(1, 1);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.pnlTitle.Size = new System.Drawing.Size(899, 32);
            this.pnlTitle.TabIndex = 2;
            // 
            // pnldgvTitle
            // 
            this.pnldgvTitle.BackColor = System.Drawing.Color.White;
            this.pnldgvTitle.Controls.Add(this.addBtn);
            this.pnldgvTitle.Controls.Add(this.txtDgvSearch);
            this.pnldgvTitle.Controls.Add(this.label37);
            this.pnldgvTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnldgvTitle.Location = new System.Drawing.Point(0, 0);
            this.pnldgvTitle.Name = "pnldgvTitle";
            this.pnldgvTitle.Size = new System.Drawing.Size(899, 31);
            this.pnldgvTitle.TabIndex = 0;
            // 
            // addBtn
            // 
            this.addBtn.Location = new System.Drawing.Point(730, 1);
            this.addBtn.Name = "addBtn";
            this.addBtn.Size = new System.Drawing.Size(162, 28);
            this.addBtn.TabIndex = 20;
            this.addBtn.Text = "新增商家或一机多库";
            this.addBtn.Click += new System.EventHandler(this.addBtn_Click);
            // 
            // txtDgvSearch
            // 
            this.txtDgvSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDgvSearch.Location = new System.Drawing.Point(560, 4);
            this.txtDgvSearch.Name = "txtDgvSearch";
            this.txtDgvSearch.Size = new System.Drawing.Size(164, 23);
            this.txtDgvSearch.TabIndex = 1;
            this.txtDgvSearch.TextChanged += new System.EventHandler(this.txtDgvSearch_TextChanged);
            // 
            // label37
            // 
            this.label37.Location = new System.Drawing.Point(286, 5);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(270, 23);
            this.label37.TabIndex = 0;
            this.label37.Text = "输入关键字(数据库名称或类型)本地过滤:";
            this.label37.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // shopGb
            // 
            this.shopGb.Controls.Add(this.pnlShop);
            this.shopGb.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.shopGb.Location = new System.Drawing.Point(1, 315);
            this.shopGb.Name = "shopGb";
            this.shopGb.Padding = new System.Windows.Forms.Padding(1);
            this.shopGb.Size = new System.Drawing.Size(907, 336);
            this.shopGb.TabIndex = 0;
            this.shopGb.TabStop = false;
            this.shopGb.Text = "商家信息";
            // 
            // pnlShop
            // 
            this.pnlShop.Controls.Add(this.pnlShopInfo);
            this.pnlShop.Controls.Add(this.pnlQrcContainer);
            this.pnlShop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlShop.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.pnlShop.Location = new System.Drawing.Point(1, 17);
            this.pnlShop.Name = "pnlShop";
            this.pnlShop.Padding = new System.Windows.Forms.Padding(3);
            this.pnlShop.Size = new System.Drawing.Size(905, 318);
            this.pnlShop.TabIndex = 0;
            // 
            // pnlShopInfo
            // 
            this.pnlShopInfo.Controls.Add(this.tabShopInfoContainer);
            this.pnlShopInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlShopInfo.Location = new System.Drawing.Point(309, 3);
            this.pnlShopInfo.Name = "pnlShopInfo";
            this.pnlShopInfo.Size = new System.Drawing.Size(593, 312);
            this.pnlShopInfo.TabIndex = 1;
            // 
            // tabShopInfoContainer
            // 
            this.tabShopInfoContainer.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabShopInfoContainer.Controls.Add(this.tabShopinfo);
            this.tabShopInfoContainer.Controls.Add(this.tabShopEditInfo);
            this.tabShopInfoContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabShopInfoContainer.ItemSize = new System.Drawing.Size(96, 5);
            this.tabShopInfoContainer.Location = new System.Drawing.Point(0, 0);
            this.tabShopInfoContainer.Margin = new System.Windows.Forms.Padding(1);
            this.tabShopInfoContainer.Name = "tabShopInfoContainer";
            this.tabShopInfoContainer.SelectedIndex = 0;
            this.tabShopInfoContainer.Size = new System.Drawing.Size(593, 312);
            this.tabShopInfoContainer.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabShopInfoContainer.TabIndex = 0;
            // 
            // tabShopinfo
            // 
            this.tabShopinfo.BackColor = System.Drawing.Color.White;
            this.tabShopinfo.Controls.Add(this.label27);
            this.tabShopinfo.Controls.Add(this.lnkSyncWcfAddress);
            this.tabShopinfo.Controls.Add(this.inviteCodeCopyLnk);
            this.tabShopinfo.Controls.Add(this.viewRemotingAddress);
            this.tabShopinfo.Controls.Add(this.viewShopRemoteAddress);
            this.tabShopinfo.Controls.Add(this.viewAddress);
            this.tabShopinfo.Controls.Add(this.viewCount);
            this.tabShopinfo.Controls.Add(this.viewExpiredTime);
            this.tabShopinfo.Controls.Add(this.viewInviteCode);
            this.tabShopinfo.Controls.Add(this.viewCode);
            this.tabShopinfo.Controls.Add(this.viewShopName);
            this.tabShopinfo.Controls.Add(this.label36);
            this.tabShopinfo.Controls.Add(this.rmShopBtn);
            this.tabShopinfo.Controls.Add(this.label35);
            this.tabShopinfo.Controls.Add(this.btnModify);
            this.tabShopinfo.Controls.Add(this.viewState);
            this.tabShopinfo.Controls.Add(this.label34);
            this.tabShopinfo.Controls.Add(this.label33);
            this.tabShopinfo.Controls.Add(this.label32);
            this.tabShopinfo.Controls.Add(this.label31);
            this.tabShopinfo.Controls.Add(this.label30);
            this.tabShopinfo.Controls.Add(this.label29);
            this.tabShopinfo.Controls.Add(this.label28);
            this.tabShopinfo.Controls.Add(this.viewTitle);
            this.tabShopinfo.Location = new System.Drawing.Point(4, 9);
            this.tabShopinfo.Margin = new System.Windows.Forms.Padding(1);
            this.tabShopinfo.Name = "tabShopinfo";
            this.tabShopinfo.Padding = new System.Windows.Forms.Padding(1);
            this.tabShopinfo.Size = new System.Drawing.Size(585, 299);
            this.tabShopinfo.TabIndex = 0;
            // 
            // label27
            // 
            this.label27.ForeColor = System.Drawing.Color.Red;
            this.label27.Location = new System.Drawing.Point(13, 274);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(567, 19);
            this.label27.TabIndex = 26;
            this.label27.Text = "(注:微信回调地址为恒远老板助手公众号查看数据的调用地址,请保持微信调用地址与本地服务地址一致)";
            this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lnkSyncWcfAddress
            // 
            this.lnkSyncWcfAddress.AutoSize = true;
            this.lnkSyncWcfAddress.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lnkSyncWcfAddress.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lnkSyncWcfAddress.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(160)))), ((int)(((byte)(234)))));
            this.lnkSyncWcfAddress.Location = new System.Drawing.Point(512, 211);
            this.lnkSyncWcfAddress.Name = "lnkSyncWcfAddress";
            this.lnkSyncWcfAddress.Size = new System.Drawing.Size(68, 17);
            this.lnkSyncWcfAddress.TabIndex = 25;
            this.lnkSyncWcfAddress.TabStop = true;
            this.lnkSyncWcfAddress.Text = "同步至云端";
            this.lnkSyncWcfAddress.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSyncWcfAddress_LinkClicked);
            // 
            // inviteCodeCopyLnk
            // 
            this.inviteCodeCopyLnk.AutoSize = true;
            this.inviteCodeCopyLnk.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.inviteCodeCopyLnk.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.inviteCodeCopyLnk.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(160)))), ((int)(((byte)(234)))));
            this.inviteCodeCopyLnk.Location = new System.Drawing.Point(514, 43);
            this.inviteCodeCopyLnk.Name = "inviteCodeCopyLnk";
            this.inviteCodeCopyLnk.Size = new System.Drawing.Size(32, 17);
            this.inviteCodeCopyLnk.TabIndex = 24;
            this.inviteCodeCopyLnk.TabStop = true;
            this.inviteCodeCopyLnk.Text = "复制";
            this.inviteCodeCopyLnk.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.inviteCodeCopyLnk_LinkClicked);
            // 
            // viewRemotingAddress
            // 
            this.viewRemotingAddress.BackColor = System.Drawing.Color.White;
            this.viewRemotingAddress.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.viewRemotingAddress.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.viewRemotingAddress.ForeColor = System.Drawing.Color.DarkGreen;
            this.viewRemotingAddress.Location = new System.Drawing.Point(145, 210);
            this.viewRemotingAddress.Name = "viewRemotingAddress";
            this.viewRemotingAddress.ReadOnly = true;
            this.viewRemotingAddress.Size = new System.Drawing.Size(367, 19);
            this.viewRemotingAddress.TabIndex = 23;
            // 
            // viewShopRemoteAddress
            // 
            this.viewShopRemoteAddress.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.viewShopRemoteAddress.Location = new System.Drawing.Point(143, 113);
            this.viewShopRemoteAddress.Name = "viewShopRemoteAddress";
            this.viewShopRemoteAddress.ReadOnly = true;
            this.viewShopRemoteAddress.Size = new System.Drawing.Size(367, 16);
            this.viewShopRemoteAddress.TabIndex = 18;
            // 
            // viewAddress
            // 
            this.viewAddress.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.viewAddress.Location = new System.Drawing.Point(143, 178);
            this.viewAddress.Name = "viewAddress";
            this.viewAddress.ReadOnly = true;
            this.viewAddress.Size = new System.Drawing.Size(367, 16);
            this.viewAddress.TabIndex = 13;
            // 
            // viewCount
            // 
            this.viewCount.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.viewCount.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.viewCount.ForeColor = System.Drawing.Color.Red;
            this.viewCount.Location = new System.Drawing.Point(361, 78);
            this.viewCount.Name = "viewCount";
            this.viewCount.ReadOnly = true;
            this.viewCount.Size = new System.Drawing.Size(149, 19);
            this.viewCount.TabIndex = 11;
            // 
            // viewExpiredTime
            // 
            this.viewExpiredTime.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.viewExpiredTime.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.viewExpiredTime.ForeColor = System.Drawing.Color.Red;
            this.viewExpiredTime.Location = new System.Drawing.Point(143, 78);
            this.viewExpiredTime.Name = "viewExpiredTime";
            this.viewExpiredTime.ReadOnly = true;
            this.viewExpiredTime.Size = new System.Drawing.Size(149, 19);
            this.viewExpiredTime.TabIndex = 10;
            // 
            // viewInviteCode
            // 
            this.viewInviteCode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.viewInviteCode.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.viewInviteCode.ForeColor = System.Drawing.Color.Red;
            this.viewInviteCode.Location = new System.Drawing.Point(361, 43);
            this.viewInviteCode.Name = "viewInviteCode";
            this.viewInviteCode.ReadOnly = true;
            this.viewInviteCode.Size = new System.Drawing.Size(149, 19);
            this.viewInviteCode.TabIndex = 9;
            // 
            // viewCode
            // 
            this.viewCode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.viewCode.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.viewCode.ForeColor = System.Drawing.Color.Red;
            this.viewCode.Location = new System.Drawing.Point(143, 44);
            this.viewCode.Name = "viewCode";
            this.viewCode.ReadOnly = true;
            this.viewCode.Size = new System.Drawing.Size(149, 19);
            this.viewCode.TabIndex = 8;
            // 
            // viewShopName
            // 
            this.viewShopName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.viewShopName.Location = new System.Drawing.Point(143, 146);
            this.viewShopName.Name = "viewShopName";
            this.viewShopName.ReadOnly = true;
            this.viewShopName.Size = new System.Drawing.Size(367, 16);
            this.viewShopName.TabIndex = 7;
            // 
            // label36
            // 
            this.label36.Location = new System.Drawing.Point(13, 209);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(126, 19);
            this.label36.TabIndex = 22;
            this.label36.Text = "本地运行服务地址:";
            this.label36.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // rmShopBtn
            // 
            this.rmShopBtn.Location = new System.Drawing.Point(352, 241);
            this.rmShopBtn.Name = "rmShopBtn";
            this.rmShopBtn.Size = new System.Drawing.Size(86, 30);
            this.rmShopBtn.TabIndex = 19;
            this.rmShopBtn.Text = "移除商家";
            this.rmShopBtn.Click += new System.EventHandler(this.rmShopBtn_Click);
            // 
            // label35
            // 
            this.label35.Location = new System.Drawing.Point(1, 112);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(136, 19);
            this.label35.TabIndex = 17;
            this.label35.Text = "微信回调地址:";
            this.label35.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnModify
            // 
            this.btnModify.Location = new System.Drawing.Point(464, 241);
            this.btnModify.Name = "btnModify";
            this.btnModify.Size = new System.Drawing.Size(86, 30);
            this.btnModify.TabIndex = 16;
            this.btnModify.Text = "修    改";
            this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
            // 
            // viewState
            // 
            this.viewState.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.viewState.ForeColor = System.Drawing.Color.Red;
            this.viewState.Location = new System.Drawing.Point(143, 246);
            this.viewState.Name = "viewState";
            this.viewState.Size = new System.Drawing.Size(203, 19);
            this.viewState.TabIndex = 15;
            this.viewState.Text = "配置异常";
            this.viewState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label34
            // 
            this.label34.Location = new System.Drawing.Point(33, 245);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(104, 19);
            this.label34.TabIndex = 14;
            this.label34.Text = "商家配置状态:";
            this.label34.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label33
            // 
            this.label33.Location = new System.Drawing.Point(62, 176);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(75, 19);
            this.label33.TabIndex = 12;
            this.label33.Text = "商家地址:";
            this.label33.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label32
            // 
            this.label32.Location = new System.Drawing.Point(62, 145);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(75, 19);
            this.label32.TabIndex = 6;
            this.label32.Text = "商家名称:";
            this.label32.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label31
            // 
            this.label31.Location = new System.Drawing.Point(290, 78);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(67, 19);
            this.label31.TabIndex = 5;
            this.label31.Text = "授权人数:";
            this.label31.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label30
            // 
            this.label30.Location = new System.Drawing.Point(45, 77);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(92, 19);
            this.label30.TabIndex = 4;
            this.label30.Text = "授权有效期:";
            this.label30.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label29
            // 
            this.label29.Location = new System.Drawing.Point(298, 44);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(57, 19);
            this.label29.TabIndex = 3;
            this.label29.Text = "邀请码:";
            this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label28
            // 
            this.label28.Location = new System.Drawing.Point(62, 44);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(75, 19);
            this.label28.TabIndex = 2;
            this.label28.Text = "商家编码:";
            this.label28.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // viewTitle
            // 
            this.viewTitle.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.viewTitle.Location = new System.Drawing.Point(193, 10);
            this.viewTitle.Name = "viewTitle";
            this.viewTitle.Size = new System.Drawing.Size(205, 24);
            this.viewTitle.TabIndex = 1;
            this.viewTitle.Text = "产品名称";
            this.viewTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabShopEditInfo
            // 
            this.tabShopEditInfo.BackColor = System.Drawing.Color.White;
            this.tabShopEditInfo.Controls.Add(this.label47);
            this.tabShopEditInfo.Controls.Add(this.txtEditShopDbName);
            this.tabShopEditInfo.Controls.Add(this.txtEditShopDbPort);
            this.tabShopEditInfo.Controls.Add(this.txtEditShopDbIp);
            this.tabShopEditInfo.Controls.Add(this.txtEditShopAddress);
            this.tabShopEditInfo.Controls.Add(this.txtEditViewLimitCount);
            this.tabShopEditInfo.Controls.Add(this.txtEditViewExpiredTime);
            this.tabShopEditInfo.Controls.Add(this.txtEditViewInviteCode);
            this.tabShopEditInfo.Controls.Add(this.txtEditViewCode);
            this.tabShopEditInfo.Controls.Add(this.txtEditShopName);
            this.tabShopEditInfo.Controls.Add(this.label40);
            this.tabShopEditInfo.Controls.Add(this.editCancelBtn);
            this.tabShopEditInfo.Controls.Add(this.txtEditShopDbPwd);
            this.tabShopEditInfo.Controls.Add(this.label39);
            this.tabShopEditInfo.Controls.Add(this.txtEditShopDbAcc);
            this.tabShopEditInfo.Controls.Add(this.label48);
            this.tabShopEditInfo.Controls.Add(this.label38);
            this.tabShopEditInfo.Controls.Add(this.label26);
            this.tabShopEditInfo.Controls.Add(this.editSaveBtn);
            this.tabShopEditInfo.Controls.Add(this.label41);
            this.tabShopEditInfo.Controls.Add(this.label42);
            this.tabShopEditInfo.Controls.Add(this.label43);
            this.tabShopEditInfo.Controls.Add(this.label44);
            this.tabShopEditInfo.Controls.Add(this.label45);
            this.tabShopEditInfo.Controls.Add(this.label46);
            this.tabShopEditInfo.Controls.Add(this.txtEditViewTitle);
            this.tabShopEditInfo.Location = new System.Drawing.Point(4, 9);
            this.tabShopEditInfo.Margin = new System.Windows.Forms.Padding(1);
            this.tabShopEditInfo.Name = "tabShopEditInfo";
            this.tabShopEditInfo.Padding = new System.Windows.Forms.Padding(1);
            this.tabShopEditInfo.Size = new System.Drawing.Size(585, 299);
            this.tabShopEditInfo.TabIndex = 1;
            // 
            // label47
            // 
            this.label47.ForeColor = System.Drawing.Color.Blue;
            this.label47.Location = new System.Drawing.Point(69, 276);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(299, 17);
            this.label47.TabIndex = 55;
            this.label47.Text = "注:(维护商家信息会同步本地远程调用地址至服务器)";
            // 
            // txtEditShopDbName
            // 
            this.txtEditShopDbName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtEditShopDbName.Location = new System.Drawing.Point(143, 246);
            this.txtEditShopDbName.Name = "txtEditShopDbName";
            this.txtEditShopDbName.Size = new System.Drawing.Size(136, 23);
            this.txtEditShopDbName.TabIndex = 54;
            // 
            // txtEditShopDbPort
            // 
            this.txtEditShopDbPort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtEditShopDbPort.Location = new System.Drawing.Point(361, 175);
            this.txtEditShopDbPort.Name = "txtEditShopDbPort";
            this.txtEditShopDbPort.Size = new System.Drawing.Size(149, 23);
            this.txtEditShopDbPort.TabIndex = 47;
            // 
            // txtEditShopDbIp
            // 
            this.txtEditShopDbIp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtEditShopDbIp.Location = new System.Drawing.Point(143, 174);
            this.txtEditShopDbIp.Name = "txtEditShopDbIp";
            this.txtEditShopDbIp.Size = new System.Drawing.Size(136, 23);
            this.txtEditShopDbIp.TabIndex = 45;
            // 
            // txtEditShopAddress
            // 
            this.txtEditShopAddress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtEditShopAddress.Location = new System.Drawing.Point(143, 141);
            this.txtEditShopAddress.Name = "txtEditShopAddress";
            this.txtEditShopAddress.Size = new System.Drawing.Size(367, 23);
            this.txtEditShopAddress.TabIndex = 37;
            // 
            // txtEditViewLimitCount
            // 
            this.txtEditViewLimitCount.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtEditViewLimitCount.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtEditViewLimitCount.ForeColor = System.Drawing.Color.Red;
            this.txtEditViewLimitCount.Location = new System.Drawing.Point(361, 78);
            this.txtEditViewLimitCount.Name = "txtEditViewLimitCount";
            this.txtEditViewLimitCount.ReadOnly = true;
            this.txtEditViewLimitCount.Size = new System.Drawing.Size(149, 19);
            this.txtEditViewLimitCount.TabIndex = 35;
            // 
            // txtEditViewExpiredTime
            // 
            this.txtEditViewExpiredTime.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtEditViewExpiredTime.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtEditViewExpiredTime.ForeColor = System.Drawing.Color.Red;
            this.txtEditViewExpiredTime.Location = new System.Drawing.Point(143, 78);
            this.txtEditViewExpiredTime.Name = "txtEditViewExpiredTime";
            this.txtEditViewExpiredTime.ReadOnly = true;
            this.txtEditViewExpiredTime.Size = new System.Drawing.Size(149, 19);
            this.txtEditViewExpiredTime.TabIndex = 34;
            // 
            // txtEditViewInviteCode
            // 
            this.txtEditViewInviteCode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtEditViewInviteCode.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtEditViewInviteCode.ForeColor = System.Drawing.Color.Red;
            this.txtEditViewInviteCode.Location = new System.Drawing.Point(361, 43);
            this.txtEditViewInviteCode.Name = "txtEditViewInviteCode";
            this.txtEditViewInviteCode.ReadOnly = true;
            this.txtEditViewInviteCode.Size = new System.Drawing.Size(149, 19);
            this.txtEditViewInviteCode.TabIndex = 33;
            // 
            // txtEditViewCode
            // 
            this.txtEditViewCode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtEditViewCode.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtEditViewCode.ForeColor = System.Drawing.Color.Red;
            this.txtEditViewCode.Location = new System.Drawing.Point(143, 44);
            this.txtEditViewCode.Name = "txtEditViewCode";
            this.txtEditViewCode.ReadOnly = true;
            this.txtEditViewCode.Size = new System.Drawing.Size(149, 19);
            this.txtEditViewCode.TabIndex = 32;
            // 
            // txtEditShopName
            // 
            this.txtEditShopName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtEditShopName.Location = new System.Drawing.Point(143, 107);
            this.txtEditShopName.Name = "txtEditShopName";
            this.txtEditShopName.Size = new System.Drawing.Size(367, 23);
            this.txtEditShopName.TabIndex = 31;
            // 
            // label40
            // 
            this.label40.Location = new System.Drawing.Point(62, 246);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(75, 19);
            this.label40.TabIndex = 53;
            this.label40.Text = "数据库名称:";
            this.label40.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // editCancelBtn
            // 
            this.editCancelBtn.Location = new System.Drawing.Point(361, 243);
            this.editCancelBtn.Name = "editCancelBtn";
            this.editCancelBtn.Size = new System.Drawing.Size(67, 30);
            this.editCancelBtn.TabIndex = 52;
            this.editCancelBtn.Text = "取    消";
            this.editCancelBtn.Click += new System.EventHandler(this.editCancelBtn_Click);
            // 
            // txtEditShopDbPwd
            // 
            this.txtEditShopDbPwd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtEditShopDbPwd.Location = new System.Drawing.Point(361, 209);
            this.txtEditShopDbPwd.Name = "txtEditShopDbPwd";
            this.txtEditShopDbPwd.Size = new System.Drawing.Size(149, 23);
            this.txtEditShopDbPwd.TabIndex = 51;
            this.txtEditShopDbPwd.UseSystemPasswordChar = true;
            // 
            // label39
            // 
            this.label39.Location = new System.Drawing.Point(282, 209);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(75, 23);
            this.label39.TabIndex = 50;
            this.label39.Text = "数据库密码:";
            this.label39.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtEditShopDbAcc
            // 
            this.txtEditShopDbAcc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtEditShopDbAcc.Location = new System.Drawing.Point(143, 209);
            this.txtEditShopDbAcc.Name = "txtEditShopDbAcc";
            this.txtEditShopDbAcc.Size = new System.Drawing.Size(136, 23);
            this.txtEditShopDbAcc.TabIndex = 49;
            this.txtEditShopDbAcc.UseSystemPasswordChar = true;
            // 
            // label48
            // 
            this.label48.Location = new System.Drawing.Point(62, 209);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(75, 19);
            this.label48.TabIndex = 48;
            this.label48.Text = "数据库账套:";
            this.label48.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label38
            // 
            this.label38.Location = new System.Drawing.Point(283, 174);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(75, 23);
            this.label38.TabIndex = 46;
            this.label38.Text = "数据库端口:";
            this.label38.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(62, 178);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(75, 19);
            this.label26.TabIndex = 44;
            this.label26.Text = "数据库地址:";
            this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // editSaveBtn
            // 
            this.editSaveBtn.Location = new System.Drawing.Point(446, 243);
            this.editSaveBtn.Name = "editSaveBtn";
            this.editSaveBtn.Size = new System.Drawing.Size(64, 30);
            this.editSaveBtn.TabIndex = 40;
            this.editSaveBtn.Text = "修    改";
            this.editSaveBtn.Click += new System.EventHandler(this.editSaveBtn_Click);
            // 
            // label41
            // 
            this.label41.Location = new System.Drawing.Point(62, 139);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(75, 19);
            this.label41.TabIndex = 36;
            this.label41.Text = "商家地址:";
            this.label41.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label42
            // 
            this.label42.Location = new System.Drawing.Point(62, 106);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(75, 19);
            this.label42.TabIndex = 30;
            this.label42.Text = "商家名称:";
            this.label42.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label43
            // 
            this.label43.Location = new System.Drawing.Point(290, 78);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(67, 19);
            this.label43.TabIndex = 29;
            this.label43.Text = "授权人数:";
            this.label43.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label44
            // 
            this.label44.Location = new System.Drawing.Point(45, 77);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(92, 19);
            this.label44.TabIndex = 28;
            this.label44.Text = "授权有效期:";
            this.label44.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label45
            // 
            this.label45.Location = new System.Drawing.Point(298, 44);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(57, 19);
            this.label45.TabIndex = 27;
            this.label45.Text = "邀请码:";
            this.label45.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label46
            // 
            this.label46.Location = new System.Drawing.Point(62, 44);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(75, 19);
            this.label46.TabIndex = 26;
            this.label46.Text = "商家编码:";
            this.label46.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtEditViewTitle
            // 
            this.txtEditViewTitle.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtEditViewTitle.Location = new System.Drawing.Point(193, 10);
            this.txtEditViewTitle.Name = "txtEditViewTitle";
            this.txtEditViewTitle.Size = new System.Drawing.Size(205, 24);
            this.txtEditViewTitle.TabIndex = 25;
            this.txtEditViewTitle.Text = "产品名称";
            this.txtEditViewTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlQrcContainer
            // 
            this.pnlQrcContainer.BackColor = System.Drawing.SystemColors.ControlDark;
            this.pnlQrcContainer.Controls.Add(this.pnlQrc);
            this.pnlQrcContainer.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlQrcContainer.Location = new System.Drawing.Point(3, 3);
            this.pnlQrcContainer.Name = "pnlQrcContainer";
            this.pnlQrcContainer.Size = new System.Drawing.Size(306, 312);
            this.pnlQrcContainer.TabIndex = 0;
            // 
            // pnlQrc
            // 
            this.pnlQrc.BackColor = System.Drawing.Color.White;
            this.pnlQrc.Controls.Add(this.lnkCopyQrc);
            this.pnlQrc.Controls.Add(this.refreshInviteQrc);
            this.pnlQrc.Controls.Add(this.picQrc);
            this.pnlQrc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlQrc.Location = new System.Drawing.Point(0, 0);
            this.pnlQrc.Name = "pnlQrc";
            this.pnlQrc.Padding = new System.Windows.Forms.Padding(25, 25, 25, 5);
            this.pnlQrc.Size = new System.Drawing.Size(306, 312);
            this.pnlQrc.TabIndex = 0;
            // 
            // lnkCopyQrc
            // 
            this.lnkCopyQrc.Dock = System.Windows.Forms.DockStyle.Right;
            this.lnkCopyQrc.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lnkCopyQrc.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(160)))), ((int)(((byte)(234)))));
            this.lnkCopyQrc.Location = new System.Drawing.Point(31, 285);
            this.lnkCopyQrc.Name = "lnkCopyQrc";
            this.lnkCopyQrc.Size = new System.Drawing.Size(96, 22);
            this.lnkCopyQrc.TabIndex = 2;
            this.lnkCopyQrc.TabStop = true;
            this.lnkCopyQrc.Text = "复制二维码";
            this.lnkCopyQrc.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lnkCopyQrc.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkCopyQrc_LinkClicked);
            // 
            // refreshInviteQrc
            // 
            this.refreshInviteQrc.Dock = System.Windows.Forms.DockStyle.Right;
            this.refreshInviteQrc.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.refreshInviteQrc.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(160)))), ((int)(((byte)(234)))));
            this.refreshInviteQrc.Location = new System.Drawing.Point(127, 285);
            this.refreshInviteQrc.Name = "refreshInviteQrc";
            this.refreshInviteQrc.Size = new System.Drawing.Size(154, 22);
            this.refreshInviteQrc.TabIndex = 1;
            this.refreshInviteQrc.TabStop = true;
            this.refreshInviteQrc.Text = "刷新邀请二维码";
            this.refreshInviteQrc.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.refreshInviteQrc.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.refreshInviteQrc_LinkClicked);
            // 
            // picQrc
            // 
            this.picQrc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picQrc.Dock = System.Windows.Forms.DockStyle.Top;
            this.picQrc.Image = global::EvmeTor.ClientBoss.SR.noPic;
            this.picQrc.Location = new System.Drawing.Point(25, 25);
            this.picQrc.Name = "picQrc";
            this.picQrc.Size = new System.Drawing.Size(256, 255);
            this.picQrc.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picQrc.TabIndex = 0;
            this.picQrc.TabStop = false;
            // 
            // tabWx
            // 
            this.tabWx.BackColor = System.Drawing.Color.White;
            this.tabWx.Location = new System.Drawing.Point(4, 5);
            this.tabWx.Margin = new System.Windows.Forms.Padding(1);
            this.tabWx.Name = "tabWx";
            this.tabWx.Size = new System.Drawing.Size(909, 652);
            this.tabWx.TabIndex = 1;
            // 
            // tabAcc
            // 
            this.tabAcc.BackColor = System.Drawing.Color.White;
            this.tabAcc.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.tabAcc.Location = new System.Drawing.Point(4, 5);
            this.tabAcc.Name = "tabAcc";
            this.tabAcc.Padding = new System.Windows.Forms.Padding(3);
            this.tabAcc.Size = new System.Drawing.Size(909, 652);
            this.tabAcc.TabIndex = 3;
            // 
            // navLeft
            // 
            this.navLeft.Controls.Add(this.navContainer);
            this.navLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.navLeft.Location = new System.Drawing.Point(0, 0);
            this.navLeft.Name = "navLeft";
            this.navLeft.Padding = new System.Windows.Forms.Padding(5, 12, 10, 5);
            this.navLeft.Size = new System.Drawing.Size(81, 679);
            this.navLeft.TabIndex = 0;
            // 
            // navContainer
            // 
            this.navContainer.BackColor = System.Drawing.SystemColors.Control;
            this.navContainer.Controls.Add(this.nav);
            this.navContainer.Controls.Add(this.navTitle);
            this.navContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navContainer.Location = new System.Drawing.Point(5, 12);
            this.navContainer.Name = "navContainer";
            this.navContainer.Padding = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.navContainer.Size = new System.Drawing.Size(66, 662);
            this.navContainer.TabIndex = 0;
            // 
            // nav
            // 
            this.nav.AutoSize = false;
            this.nav.BackColor = System.Drawing.Color.White;
            this.nav.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nav.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nav.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.nav.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.homeStripBtn,
            this.userStripBtn,
            this.accStripBtn,
            this.netStripBtn,
            this.chkStripBtn,
            this.logoutStripBtn,
            this.aboutStripBtn});
            this.nav.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.nav.Location = new System.Drawing.Point(1, 27);
            this.nav.Name = "nav";
            this.nav.Padding = new System.Windows.Forms.Padding(0, 10, 1, 0);
            this.nav.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.nav.Size = new System.Drawing.Size(64, 635);
            this.nav.TabIndex = 3;
            // 
            // homeStripBtn
            // 
            this.homeStripBtn.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.homeStripBtn.Image = global::EvmeTor.ClientBoss.SR.home;
            this.homeStripBtn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.homeStripBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.homeStripBtn.Name = "homeStripBtn";
            this.homeStripBtn.Size = new System.Drawing.Size(62, 69);
            this.homeStripBtn.Text = "首页";
            this.homeStripBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.homeStripBtn.Click += new System.EventHandler(this.homeStripBtn_Click);
            // 
            // userStripBtn
            // 
            this.userStripBtn.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.userStripBtn.Image = global::EvmeTor.ClientBoss.SR.users;
            this.userStripBtn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.userStripBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.userStripBtn.Name = "userStripBtn";
            this.userStripBtn.Size = new System.Drawing.Size(62, 69);
            this.userStripBtn.Text = "微信用户";
            this.userStripBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.userStripBtn.Click += new System.EventHandler(this.userStripBtn_Click);
            // 
            // accStripBtn
            // 
            this.accStripBtn.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.accStripBtn.Image = global::EvmeTor.ClientBoss.SR.config;
            this.accStripBtn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.accStripBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.accStripBtn.Name = "accStripBtn";
            this.accStripBtn.Size = new System.Drawing.Size(62, 69);
            this.accStripBtn.Text = "账套维护";
            this.accStripBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.accStripBtn.Click += new System.EventHandler(this.accStripBtn_Click);
            // 
            // netStripBtn
            // 
            this.netStripBtn.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.netStripBtn.Image = global::EvmeTor.ClientBoss.SR.web;
            this.netStripBtn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.netStripBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.netStripBtn.Name = "netStripBtn";
            this.netStripBtn.Size = new System.Drawing.Size(62, 69);
            this.netStripBtn.Text = "网络设置";
            this.netStripBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.netStripBtn.Click += new System.EventHandler(this.netStripBtn_Click);
            // 
            // chkStripBtn
            // 
            this.chkStripBtn.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chkStripBtn.Image = global::EvmeTor.ClientBoss.SR.checkDown;
            this.chkStripBtn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.chkStripBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.chkStripBtn.Name = "chkStripBtn";
            this.chkStripBtn.Size = new System.Drawing.Size(62, 69);
            this.chkStripBtn.Text = "检查更新";
            this.chkStripBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.chkStripBtn.Click += new System.EventHandler(this.chkStripBtn_Click);
            // 
            // logoutStripBtn
            // 
            this.logoutStripBtn.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.logoutStripBtn.Image = global::EvmeTor.ClientBoss.SR.power;
            this.logoutStripBtn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.logoutStripBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.logoutStripBtn.Name = "logoutStripBtn";
            this.logoutStripBtn.Size = new System.Drawing.Size(62, 69);
            this.logoutStripBtn.Text = "注销";
            this.logoutStripBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.logoutStripBtn.Click += new System.EventHandler(this.logoutStripBtn_Click);
            // 
            // aboutStripBtn
            // 
            this.aboutStripBtn.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.aboutStripBtn.Image = global::EvmeTor.ClientBoss.SR.question;
            this.aboutStripBtn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.aboutStripBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.aboutStripBtn.Name = "aboutStripBtn";
            this.aboutStripBtn.Size = new System.Drawing.Size(62, 69);
            this.aboutStripBtn.Text = "关于";
            this.aboutStripBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.aboutStripBtn.Click += new System.EventHandler(this.aboutStripBtn_Click);
            // 
            // navTitle
            // 
            this.navTitle.BackColor = System.Drawing.Color.White;
            this.navTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.navTitle.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.navTitle.Location = new System.Drawing.Point(1, 1);
            this.navTitle.Name = "navTitle";
            this.navTitle.Size = new System.Drawing.Size(64, 26);
            this.navTitle.TabIndex = 2;
            this.navTitle.Text = "菜单";
            this.navTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // MainFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1008, 692);
            this.Controls.Add(this.MainTab);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "恒远老板助手";
            this.cmsTray.ResumeLayout(false);
            this.MainTab.ResumeLayout(false);
            this.tabCheck.ResumeLayout(false);
            this.tabConfigContainer.ResumeLayout(false);
            this.tabLoading.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picLoading)).EndInit();
            this.tabServiceConfig.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.aboutPic)).EndInit();
            this.wcfGb.ResumeLayout(false);
            this.wcfGb.PerformLayout();
            this.tabMain.ResumeLayout(false);
            this.mainGb.ResumeLayout(false);
            this.tabBoss.ResumeLayout(false);
            this.tabHome.ResumeLayout(false);
            this.tabRegContainer.ResumeLayout(false);
            this.tabLogin.ResumeLayout(false);
            this.loginLayout.ResumeLayout(false);
            this.loginLayoutPnl.ResumeLayout(false);
            this.loginGb.ResumeLayout(false);
            this.loginGb.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logoPic)).EndInit();
            this.tabRegist.ResumeLayout(false);
            this.regLayoutPnl.ResumeLayout(false);
            this.regPnl.ResumeLayout(false);
            this.registGb.ResumeLayout(false);
            this.regPnlContainer.ResumeLayout(false);
            this.dbGb.ResumeLayout(false);
            this.dbGb.PerformLayout();
            this.pnlSwitchDataBase.ResumeLayout(false);
            this.pnlSwitchDataBase.PerformLayout();
            this.accGb.ResumeLayout(false);
            this.accGb.PerformLayout();
            this.tabDataBase.ResumeLayout(false);
            this.databaseGb.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.productDgv)).EndInit();
            this.pnlTitle.ResumeLayout(false);
            this.pnldgvTitle.ResumeLayout(false);
            this.pnldgvTitle.PerformLayout();
            this.shopGb.ResumeLayout(false);
            this.pnlShop.ResumeLayout(false);
            this.pnlShopInfo.ResumeLayout(false);
            this.tabShopInfoContainer.ResumeLayout(false);
            this.tabShopinfo.ResumeLayout(false);
            this.tabShopinfo.PerformLayout();
            this.tabShopEditInfo.ResumeLayout(false);
            this.tabShopEditInfo.PerformLayout();
            this.pnlQrcContainer.ResumeLayout(false);
            this.pnlQrc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picQrc)).EndInit();
            this.navLeft.ResumeLayout(false);
            this.navContainer.ResumeLayout(false);
            this.nav.ResumeLayout(false);
            this.nav.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
