using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CalcHelper
{
    partial class Form1
    {
        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.components = new Container();
            this.splitContainer1 = new SplitContainer();
            this.menuStrip1 = new MenuStrip();
            this.viewToolStripMenuItem = new ToolStripMenuItem();
            this.firstPageToolStripMenuItem = new ToolStripMenuItem();
            this.previousPageToolStripMenuItem = new ToolStripMenuItem();
            this.nextPageToolStripMenuItem = new ToolStripMenuItem();
            this.lastPageToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator5 = new ToolStripSeparator();
            this.goToPageToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator6 = new ToolStripSeparator();
            this.zoomInToolStripMenuItem = new ToolStripMenuItem();
            this.zoomOutToolStripMenuItem = new ToolStripMenuItem();
            this.zoomResetToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator7 = new ToolStripSeparator();
            this.fullWidthToolStripMenuItem = new ToolStripMenuItem();
            this.fullPageToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator16 = new ToolStripSeparator();
            this.singleScreenToolStripMenuItem = new ToolStripMenuItem();
            this.splitScreenHorizontallyToolStripMenuItem = new ToolStripMenuItem();
            this.splitScreenVerticallyToolStripMenuItem = new ToolStripMenuItem();
            this.toolsToolStripMenuItem = new ToolStripMenuItem();
            this.boxSelToolStripMenuItem = new ToolStripMenuItem();
            this.codeNavToolStripMenuItem = new ToolStripMenuItem();
            this.fcnPickToolStripMenuItem = new ToolStripMenuItem();
            this.snipPickToolStripMenuItem = new ToolStripMenuItem();
            this.settingsToolStripMenuItem = new ToolStripMenuItem();
            this.docBoxSelModeAtStartupToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator11 = new ToolStripSeparator();
            this.exitToolStripMenuItem = new ToolStripMenuItem();
            this.vsCodeIconLbl = new ToolStripLabel();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.toolStrip1 = new ToolStrip();
            this.refreshBtn = new ToolStripButton();
            this.boxSelModeDropDwnBtn = new ToolStripDropDownButton();
            this.docBoxSelToolStripMenuItem = new ToolStripMenuItem();
            this.boxNumMagToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator17 = new ToolStripSeparator();
            this.chkBoxCtrlToolStripMenuItem = new ToolStripMenuItem();
            this.dfRetToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.firstPageBtn = new ToolStripButton();
            this.prevPageBtn = new ToolStripButton();
            this.nextPageBtn = new ToolStripButton();
            this.lastPageBtn = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.pageNavigateModeBtn = new ToolStripDropDownButton();
            this.pageToolStripMenuItem = new ToolStripMenuItem();
            this.boxedPageToolStripMenuItem = new ToolStripMenuItem();
            this.chkboxPageToolStripMenuItem = new ToolStripMenuItem();
            this.code39ToolStripMenuItem = new ToolStripMenuItem();
            this.int2of5ToolStripMenuItem = new ToolStripMenuItem();
            this.pdf417ToolStripMenuItem = new ToolStripMenuItem();
            this.qrCodesToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.zoomInBtn = new ToolStripButton();
            this.zoomOutBtn = new ToolStripButton();
            this.zoomResetBtn = new ToolStripButton();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.fullWidthBtn = new ToolStripButton();
            this.fullPageBtn = new ToolStripButton();
            this.toolStripSeparator15 = new ToolStripSeparator();
            this.singleScrnBtn = new ToolStripButton();
            this.splitHorizBtn = new ToolStripButton();
            this.splitVertBtn = new ToolStripButton();
            this.docLabel = new Label();
            this.panel1 = new Panel();
            this.pictureBox1 = new PictureBox();
            this.pageLabel = new Label();
            this.menuStrip2 = new MenuStrip();
            this.viewToolStripMenuItem2 = new ToolStripMenuItem();
            this.firstPageToolStripMenuItem2 = new ToolStripMenuItem();
            this.previousPageToolStripMenuItem2 = new ToolStripMenuItem();
            this.nextPageToolStripMenuItem2 = new ToolStripMenuItem();
            this.lastPageToolStripMenuItem2 = new ToolStripMenuItem();
            this.toolStripSeparator8 = new ToolStripSeparator();
            this.goToPageToolStripMenuItem2 = new ToolStripMenuItem();
            this.toolStripSeparator9 = new ToolStripSeparator();
            this.zoomInToolStripMenuItem2 = new ToolStripMenuItem();
            this.zoomOutToolStripMenuItem2 = new ToolStripMenuItem();
            this.zoomResetToolStripMenuItem2 = new ToolStripMenuItem();
            this.toolStripSeparator10 = new ToolStripSeparator();
            this.fullWidthToolStripMenuItem2 = new ToolStripMenuItem();
            this.fullPageToolStripMenuItem2 = new ToolStripMenuItem();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.toolStrip2 = new ToolStrip();
            this.firstPageBtn2 = new ToolStripButton();
            this.prevPageBtn2 = new ToolStripButton();
            this.nextPageBtn2 = new ToolStripButton();
            this.lastPageBtn2 = new ToolStripButton();
            this.toolStripSeparator12 = new ToolStripSeparator();
            this.pageNavigateModeBtn2 = new ToolStripDropDownButton();
            this.pageToolStripMenuItem2 = new ToolStripMenuItem();
            this.boxedPageToolStripMenuItem2 = new ToolStripMenuItem();
            this.chkboxToolStripMenuItem2 = new ToolStripMenuItem();
            this.code39ToolStripMenuItem2 = new ToolStripMenuItem();
            this.int2of5ToolStripMenuItem2 = new ToolStripMenuItem();
            this.pdf417ToolStripMenuItem2 = new ToolStripMenuItem();
            this.qrCodesToolStripMenuItem2 = new ToolStripMenuItem();
            this.toolStripSeparator13 = new ToolStripSeparator();
            this.zoomInBtn2 = new ToolStripButton();
            this.zoomOutBtn2 = new ToolStripButton();
            this.zoomResetBtn2 = new ToolStripButton();
            this.toolStripSeparator14 = new ToolStripSeparator();
            this.fullWidthBtn2 = new ToolStripButton();
            this.fullPageBtn2 = new ToolStripButton();
            this.docLabel2 = new Label();
            this.panel2 = new Panel();
            this.pictureBox2 = new PictureBox();
            this.pageLabel2 = new Label();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.menuStrip2.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.tableLayoutPanel1);
            this.splitContainer1.Panel1.Controls.Add(this.menuStrip1);
            this.splitContainer1.Panel2.Controls.Add(this.tableLayoutPanel2);
            this.splitContainer1.Panel2.Controls.Add(this.menuStrip2);
            this.splitContainer1.Size = new Size(1000, 750);
            this.splitContainer1.SplitterDistance = 500;
            this.splitContainer1.SplitterMoving += new SplitterCancelEventHandler(this.splitContainer1_SplitterMoving);
            this.splitContainer1.SplitterMoved += new SplitterEventHandler(this.splitContainer1_SplitterMoved);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.viewToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.settingsToolStripMenuItem,
            this.vsCodeIconLbl});
            this.menuStrip1.Name = "menuStrip1";
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.firstPageToolStripMenuItem,
            this.previousPageToolStripMenuItem,
            this.nextPageToolStripMenuItem,
            this.lastPageToolStripMenuItem,
            this.toolStripSeparator5,
            this.goToPageToolStripMenuItem,
            this.toolStripSeparator6,
            this.zoomInToolStripMenuItem,
            this.zoomOutToolStripMenuItem,
            this.zoomResetToolStripMenuItem,
            this.toolStripSeparator7,
            this.fullWidthToolStripMenuItem,
            this.fullPageToolStripMenuItem,
            this.toolStripSeparator16,
            this.singleScreenToolStripMenuItem,
            this.splitScreenHorizontallyToolStripMenuItem,
            this.splitScreenVerticallyToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Text = "View";
            // 
            // firstPageToolStripMenuItem
            // 
            this.firstPageToolStripMenuItem.Enabled = false;
            this.firstPageToolStripMenuItem.Image = Properties.Resources.FirstPage;
            this.firstPageToolStripMenuItem.Name = "firstPageToolStripMenuItem";
            this.firstPageToolStripMenuItem.Text = "First Page";
            this.firstPageToolStripMenuItem.Click += new EventHandler(this.firstPageToolStripMenuItem_Click);
            // 
            // previousPageToolStripMenuItem
            // 
            this.previousPageToolStripMenuItem.Enabled = false;
            this.previousPageToolStripMenuItem.Image = Properties.Resources.PrevPage;
            this.previousPageToolStripMenuItem.Name = "previousPageToolStripMenuItem";
            this.previousPageToolStripMenuItem.Text = "Previous Page";
            this.previousPageToolStripMenuItem.Click += new EventHandler(this.previousPageToolStripMenuItem_Click);
            // 
            // nextPageToolStripMenuItem
            // 
            this.nextPageToolStripMenuItem.Enabled = false;
            this.nextPageToolStripMenuItem.Image = Properties.Resources.NextPage;
            this.nextPageToolStripMenuItem.Name = "nextPageToolStripMenuItem";
            this.nextPageToolStripMenuItem.Text = "Next Page";
            this.nextPageToolStripMenuItem.Click += new EventHandler(this.nextPageToolStripMenuItem_Click);
            // 
            // lastPageToolStripMenuItem
            // 
            this.lastPageToolStripMenuItem.Enabled = false;
            this.lastPageToolStripMenuItem.Image = Properties.Resources.LastPage;
            this.lastPageToolStripMenuItem.Name = "lastPageToolStripMenuItem";
            this.lastPageToolStripMenuItem.Text = "Last Page";
            this.lastPageToolStripMenuItem.Click += new EventHandler(this.lastPageToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            // 
            // goToPageToolStripMenuItem
            // 
            this.goToPageToolStripMenuItem.Enabled = false;
            this.goToPageToolStripMenuItem.Name = "goToPageToolStripMenuItem";
            this.goToPageToolStripMenuItem.Text = "Go To Page...";
            this.goToPageToolStripMenuItem.Click += new EventHandler(this.goToPageToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            // 
            // zoomInToolStripMenuItem
            // 
            this.zoomInToolStripMenuItem.Enabled = false;
            this.zoomInToolStripMenuItem.Image = Properties.Resources.ZoomIn;
            this.zoomInToolStripMenuItem.Name = "zoomInToolStripMenuItem";
            this.zoomInToolStripMenuItem.Text = "Zoom In";
            this.zoomInToolStripMenuItem.Click += new EventHandler(this.zoomInToolStripMenuItem_Click);
            // 
            // zoomOutToolStripMenuItem
            // 
            this.zoomOutToolStripMenuItem.Enabled = false;
            this.zoomOutToolStripMenuItem.Image = Properties.Resources.ZoomOut;
            this.zoomOutToolStripMenuItem.Name = "zoomOutToolStripMenuItem";
            this.zoomOutToolStripMenuItem.Text = "Zoom Out";
            this.zoomOutToolStripMenuItem.Click += new EventHandler(this.zoomOutToolStripMenuItem_Click);
            // 
            // zoomResetToolStripMenuItem
            // 
            this.zoomResetToolStripMenuItem.Enabled = false;
            this.zoomResetToolStripMenuItem.Image = Properties.Resources.ZoomResetOn;
            this.zoomResetToolStripMenuItem.Name = "zoomResetToolStripMenuItem";
            this.zoomResetToolStripMenuItem.Text = "Zoom Reset";
            this.zoomResetToolStripMenuItem.Click += new EventHandler(this.zoomResetToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            // 
            // fullWidthToolStripMenuItem
            // 
            this.fullWidthToolStripMenuItem.Enabled = false;
            this.fullWidthToolStripMenuItem.Image = Properties.Resources.FullWidth;
            this.fullWidthToolStripMenuItem.Name = "fullWidthToolStripMenuItem";
            this.fullWidthToolStripMenuItem.Text = "Full Width";
            this.fullWidthToolStripMenuItem.Click += new EventHandler(this.fullWidthToolStripMenuItem_Click);
            // 
            // fullPageToolStripMenuItem
            // 
            this.fullPageToolStripMenuItem.Enabled = false;
            this.fullPageToolStripMenuItem.Image = Properties.Resources.FullPage;
            this.fullPageToolStripMenuItem.Name = "fullPageToolStripMenuItem";
            this.fullPageToolStripMenuItem.Text = "Full Page";
            this.fullPageToolStripMenuItem.Click += new EventHandler(this.fitInWindowToolStripMenuItem_Click);
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            // 
            // singleScreenToolStripMenuItem
            // 
            this.singleScreenToolStripMenuItem.Enabled = false;
            this.singleScreenToolStripMenuItem.Image = Properties.Resources.single_9706_24;
            this.singleScreenToolStripMenuItem.Name = "singleScreenToolStripMenuItem";
            this.singleScreenToolStripMenuItem.Text = "Single Screen";
            this.singleScreenToolStripMenuItem.Click += new EventHandler(this.singleScreenToolStripMenuItem_Click);
            // 
            // splitScreenHorizontallyToolStripMenuItem
            // 
            this.splitScreenHorizontallyToolStripMenuItem.Enabled = false;
            this.splitScreenHorizontallyToolStripMenuItem.Image = Properties.Resources.SplitScreenHorizontally_12972_24;
            this.splitScreenHorizontallyToolStripMenuItem.Name = "splitScreenHorizontallyToolStripMenuItem";
            this.splitScreenHorizontallyToolStripMenuItem.Text = "Split Screen Horizontally";
            this.splitScreenHorizontallyToolStripMenuItem.Click += new EventHandler(this.splitScreenHorizontallyToolStripMenuItem_Click);
            // 
            // splitScreenVerticallyToolStripMenuItem
            // 
            this.splitScreenVerticallyToolStripMenuItem.Enabled = false;
            this.splitScreenVerticallyToolStripMenuItem.Image = Properties.Resources.SplitScreenVertically_12973_24;
            this.splitScreenVerticallyToolStripMenuItem.Name = "splitScreenVerticallyToolStripMenuItem";
            this.splitScreenVerticallyToolStripMenuItem.Text = "Split Screen Vertically";
            this.splitScreenVerticallyToolStripMenuItem.Click += new EventHandler(this.splitScreenVerticallyToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.boxSelToolStripMenuItem,
            this.codeNavToolStripMenuItem,
            this.fcnPickToolStripMenuItem,
            this.snipPickToolStripMenuItem});
            this.toolsToolStripMenuItem.Enabled = false;
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Text = "Tools";
            // 
            // boxSelToolStripMenuItem
            // 
            this.boxSelToolStripMenuItem.Name = "boxSelToolStripMenuItem";
            this.boxSelToolStripMenuItem.Text = "Box Selection";
            this.boxSelToolStripMenuItem.Click += new EventHandler(this.boxSelToolStripMenuItem_Click);
            // 
            // codeNavToolStripMenuItem
            // 
            this.codeNavToolStripMenuItem.Name = "codeNavToolStripMenuItem";
            this.codeNavToolStripMenuItem.Text = "Code Navigation";
            this.codeNavToolStripMenuItem.Click += new EventHandler(this.codeNavToolStripMenuItem_Click);
            // 
            // fcnPickToolStripMenuItem
            // 
            this.fcnPickToolStripMenuItem.Name = "fcnPickToolStripMenuItem";
            this.fcnPickToolStripMenuItem.Text = "Function Picker";
            this.fcnPickToolStripMenuItem.Click += new EventHandler(this.fcnPickToolStripMenuItem_Click);
            // 
            // snipPickToolStripMenuItem
            // 
            this.snipPickToolStripMenuItem.Name = "snipPickToolStripMenuItem";
            this.snipPickToolStripMenuItem.Text = "Snippet Picker";
            this.snipPickToolStripMenuItem.Click += new EventHandler(this.snipPickToolStripMenuItem_Click);
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.docBoxSelModeAtStartupToolStripMenuItem,
            this.toolStripSeparator11,
            this.exitToolStripMenuItem});
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Text = "Settings";
            // 
            // docBoxSelModeAtStartupToolStripMenuItem
            // 
            this.docBoxSelModeAtStartupToolStripMenuItem.Name = "docBoxSelModeAtStartupToolStripMenuItem";
            this.docBoxSelModeAtStartupToolStripMenuItem.Text = "Enable 'Document Box Selection Mode' At Startup";
            this.docBoxSelModeAtStartupToolStripMenuItem.Click += new EventHandler(this.docBoxSelModeAtStartupToolStripMenuItem_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // vsCodeIconLbl
            // 
            this.vsCodeIconLbl.Alignment = ToolStripItemAlignment.Right;
            this.vsCodeIconLbl.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.vsCodeIconLbl.Image = Properties.Resources.VscodeRegular;
            this.vsCodeIconLbl.Name = "vsCodeIconLbl";
            this.vsCodeIconLbl.ToolTipText = "Not Connected To Vscode File";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.toolStrip1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.docLabel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.pageLabel, 0, 3);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.refreshBtn,
            this.boxSelModeDropDwnBtn,
            this.toolStripSeparator1,
            this.firstPageBtn,
            this.prevPageBtn,
            this.nextPageBtn,
            this.lastPageBtn,
            this.toolStripSeparator2,
            this.pageNavigateModeBtn,
            this.toolStripSeparator3,
            this.zoomInBtn,
            this.zoomOutBtn,
            this.zoomResetBtn,
            this.toolStripSeparator4,
            this.fullWidthBtn,
            this.fullPageBtn,
            this.toolStripSeparator15,
            this.singleScrnBtn,
            this.splitHorizBtn,
            this.splitVertBtn});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // refreshBtn
            // 
            this.refreshBtn.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.refreshBtn.Enabled = false;
            this.refreshBtn.Image = Properties.Resources.RefreshOff;
            this.refreshBtn.Name = "refreshBtn";
            this.refreshBtn.Text = "Refresh";
            this.refreshBtn.Click += new EventHandler(this.refreshBtn_Click);
            // 
            // boxSelModeDropDwnBtn
            // 
            this.boxSelModeDropDwnBtn.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.boxSelModeDropDwnBtn.DropDownItems.AddRange(new ToolStripItem[] {
            this.docBoxSelToolStripMenuItem,
            this.boxNumMagToolStripMenuItem,
            this.toolStripSeparator17,
            this.chkBoxCtrlToolStripMenuItem,
            this.dfRetToolStripMenuItem});
            this.boxSelModeDropDwnBtn.Image = Properties.Resources.boxSelOff;
            this.boxSelModeDropDwnBtn.Name = "boxSelModeDropDwnBtn";
            this.boxSelModeDropDwnBtn.ToolTipText = "Box Selection Mode: No Selection";
            // 
            // docBoxSelToolStripMenuItem
            // 
            this.docBoxSelToolStripMenuItem.Image = Properties.Resources.boxSelDoc;
            this.docBoxSelToolStripMenuItem.Name = "docBoxSelToolStripMenuItem";
            this.docBoxSelToolStripMenuItem.Text = "Document";
            this.docBoxSelToolStripMenuItem.Click += new EventHandler(this.docBoxSelToolStripMenuItem_Click);
            // 
            // boxNumMagToolStripMenuItem
            // 
            this.boxNumMagToolStripMenuItem.Image = Properties.Resources.boxSelBoxNumMag;
            this.boxNumMagToolStripMenuItem.Name = "boxNumMagToolStripMenuItem";
            this.boxNumMagToolStripMenuItem.Text = "Box Number Magnification";
            this.boxNumMagToolStripMenuItem.Click += new EventHandler(this.boxNumMagToolStripMenuItem_Click);
            // 
            // toolStripSeparator17
            // 
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            // 
            // chkBoxCtrlToolStripMenuItem
            // 
            this.chkBoxCtrlToolStripMenuItem.Enabled = false;
            this.chkBoxCtrlToolStripMenuItem.Image = Properties.Resources.boxSelChkBoxCtrl;
            this.chkBoxCtrlToolStripMenuItem.Name = "chkBoxCtrlToolStripMenuItem";
            this.chkBoxCtrlToolStripMenuItem.Text = "Checkbox Control";
            this.chkBoxCtrlToolStripMenuItem.Click += new EventHandler(this.chkBoxCtrlToolStripMenuItem_Click);
            // 
            // dfRetToolStripMenuItem
            // 
            this.dfRetToolStripMenuItem.Enabled = false;
            this.dfRetToolStripMenuItem.Image = Properties.Resources.boxSelDFRet;
            this.dfRetToolStripMenuItem.Name = "dfRetToolStripMenuItem";
            this.dfRetToolStripMenuItem.Text = "Dataflow Retriever";
            this.dfRetToolStripMenuItem.Click += new EventHandler(this.dfRetToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // firstPageBtn
            // 
            this.firstPageBtn.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.firstPageBtn.Enabled = false;
            this.firstPageBtn.Image = Properties.Resources.FirstPage;
            this.firstPageBtn.Name = "firstPageBtn";
            this.firstPageBtn.Text = "First Page";
            this.firstPageBtn.Click += new EventHandler(this.firstPageBtn_Click);
            // 
            // prevPageBtn
            // 
            this.prevPageBtn.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.prevPageBtn.Enabled = false;
            this.prevPageBtn.Image = Properties.Resources.PrevPage;
            this.prevPageBtn.Name = "prevPageBtn";
            this.prevPageBtn.Text = "Previous Page";
            this.prevPageBtn.Click += new EventHandler(this.prevPageBtn_Click);
            // 
            // nextPageBtn
            // 
            this.nextPageBtn.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.nextPageBtn.Enabled = false;
            this.nextPageBtn.Image = Properties.Resources.NextPage;
            this.nextPageBtn.Name = "nextPageBtn";
            this.nextPageBtn.Text = "Next Page";
            this.nextPageBtn.Click += new EventHandler(this.nextPageBtn_Click);
            // 
            // lastPageBtn
            // 
            this.lastPageBtn.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.lastPageBtn.Enabled = false;
            this.lastPageBtn.Image = Properties.Resources.LastPage;
            this.lastPageBtn.Name = "lastPageBtn";
            this.lastPageBtn.Text = "Last Page";
            this.lastPageBtn.Click += new EventHandler(this.lastPageBtn_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // pageNavigateModeBtn
            // 
            this.pageNavigateModeBtn.DropDownItems.AddRange(new ToolStripItem[] {
            this.pageToolStripMenuItem,
            this.boxedPageToolStripMenuItem,
            this.chkboxPageToolStripMenuItem,
            this.code39ToolStripMenuItem,
            this.int2of5ToolStripMenuItem,
            this.pdf417ToolStripMenuItem,
            this.qrCodesToolStripMenuItem});
            this.pageNavigateModeBtn.Enabled = false;
            this.pageNavigateModeBtn.Name = "pageNavigateModeBtn";
            this.pageNavigateModeBtn.Text = "Page";
            this.pageNavigateModeBtn.ToolTipText = "Navigate: To Any Page";
            // 
            // pageToolStripMenuItem
            // 
            this.pageToolStripMenuItem.Name = "pageToolStripMenuItem";
            this.pageToolStripMenuItem.Text = "Pages";
            this.pageToolStripMenuItem.Click += new EventHandler(this.pageToolStripMenuItem_Click);
            // 
            // boxedPageToolStripMenuItem
            // 
            this.boxedPageToolStripMenuItem.Enabled = false;
            this.boxedPageToolStripMenuItem.Name = "boxedPageToolStripMenuItem";
            this.boxedPageToolStripMenuItem.Text = "Boxed Pages";
            this.boxedPageToolStripMenuItem.Click += new EventHandler(this.boxedPageToolStripMenuItem_Click);
            // 
            // chkboxPageToolStripMenuItem
            // 
            this.chkboxPageToolStripMenuItem.Enabled = false;
            this.chkboxPageToolStripMenuItem.Name = "chkboxPageToolStripMenuItem";
            this.chkboxPageToolStripMenuItem.Text = "Checkbox Pages";
            this.chkboxPageToolStripMenuItem.Click += new EventHandler(this.chkboxPageToolStripMenuItem_Click);
            // 
            // code39ToolStripMenuItem
            // 
            this.code39ToolStripMenuItem.Enabled = false;
            this.code39ToolStripMenuItem.Name = "code39ToolStripMenuItem";
            this.code39ToolStripMenuItem.Text = "Code 39 Pages";
            this.code39ToolStripMenuItem.Click += new EventHandler(this.code39ToolStripMenuItem_Click);
            // 
            // int2of5ToolStripMenuItem
            // 
            this.int2of5ToolStripMenuItem.Enabled = false;
            this.int2of5ToolStripMenuItem.Name = "int2of5ToolStripMenuItem";
            this.int2of5ToolStripMenuItem.Text = "Int 2 of 5 Pages";
            this.int2of5ToolStripMenuItem.Click += new EventHandler(this.int2of5ToolStripMenuItem_Click);
            // 
            // pdf417ToolStripMenuItem
            // 
            this.pdf417ToolStripMenuItem.Enabled = false;
            this.pdf417ToolStripMenuItem.Name = "pdf417ToolStripMenuItem";
            this.pdf417ToolStripMenuItem.Text = "PDF417 Pages";
            this.pdf417ToolStripMenuItem.Click += new EventHandler(this.pdf417ToolStripMenuItem_Click);
            // 
            // qrCodesToolStripMenuItem
            // 
            this.qrCodesToolStripMenuItem.Enabled = false;
            this.qrCodesToolStripMenuItem.Name = "qrCodesToolStripMenuItem";
            this.qrCodesToolStripMenuItem.Text = "QR Code Pages";
            this.qrCodesToolStripMenuItem.Click += new EventHandler(this.qrCodesToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // zoomInBtn
            // 
            this.zoomInBtn.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.zoomInBtn.Enabled = false;
            this.zoomInBtn.Image = Properties.Resources.ZoomIn;
            this.zoomInBtn.Name = "zoomInBtn";
            this.zoomInBtn.Text = "Zoom In";
            this.zoomInBtn.Click += new EventHandler(this.zoomInBtn_Click);
            // 
            // zoomOutBtn
            // 
            this.zoomOutBtn.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.zoomOutBtn.Enabled = false;
            this.zoomOutBtn.Image = Properties.Resources.ZoomOut;
            this.zoomOutBtn.Name = "zoomOutBtn";
            this.zoomOutBtn.Text = "Zoom Out";
            this.zoomOutBtn.Click += new EventHandler(this.zoomOutBtn_Click);
            // 
            // zoomResetBtn
            // 
            this.zoomResetBtn.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.zoomResetBtn.Enabled = false;
            this.zoomResetBtn.Image = Properties.Resources.ZoomResetOff;
            this.zoomResetBtn.Name = "zoomResetBtn";
            this.zoomResetBtn.Text = "Zoom Reset";
            this.zoomResetBtn.Click += new EventHandler(this.zoomResetBtn_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            // 
            // fullWidthBtn
            // 
            this.fullWidthBtn.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.fullWidthBtn.Enabled = false;
            this.fullWidthBtn.Image = Properties.Resources.FullWidth;
            this.fullWidthBtn.Name = "fullWidthBtn";
            this.fullWidthBtn.Text = "Full Width";
            this.fullWidthBtn.Click += new EventHandler(this.fullWidthBtn_Click);
            // 
            // fullPageBtn
            // 
            this.fullPageBtn.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.fullPageBtn.Enabled = false;
            this.fullPageBtn.Image = Properties.Resources.FullPage;
            this.fullPageBtn.Name = "fullPageBtn";
            this.fullPageBtn.Text = "Full Page";
            this.fullPageBtn.Click += new EventHandler(this.fullPageBtn_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            // 
            // singleScrnBtn
            // 
            this.singleScrnBtn.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.singleScrnBtn.Enabled = false;
            this.singleScrnBtn.Image = Properties.Resources.single_9706_24;
            this.singleScrnBtn.Name = "singleScrnBtn";
            this.singleScrnBtn.Text = "Single Screen";
            this.singleScrnBtn.Click += new EventHandler(this.singleScrnBtn_Click);
            // 
            // splitHorizBtn
            // 
            this.splitHorizBtn.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.splitHorizBtn.Enabled = false;
            this.splitHorizBtn.Image = Properties.Resources.SplitScreenHorizontally_12972_24;
            this.splitHorizBtn.Name = "splitHorizBtn";
            this.splitHorizBtn.Text = "Split Screen Horizontally";
            this.splitHorizBtn.Click += new EventHandler(this.splitHorizBtn_Click);
            // 
            // splitVertBtn
            // 
            this.splitVertBtn.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.splitVertBtn.Enabled = false;
            this.splitVertBtn.Image = Properties.Resources.SplitScreenVertically_12973_24;
            this.splitVertBtn.Name = "splitVertBtn";
            this.splitVertBtn.Text = "Split Screen Vertically";
            this.splitVertBtn.Click += new EventHandler(this.splitVertBtn_Click);
            // 
            // docLabel
            // 
            this.docLabel.Dock = DockStyle.Fill;
            this.docLabel.Name = "docLabel";
            this.docLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.BackColor = SystemColors.ControlDark;
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Name = "panel1";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(5, 5);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBox1.MouseClick += new MouseEventHandler(this.pictureBox1_MouseClick);
            this.pictureBox1.MouseDown += new MouseEventHandler(this.pictureBox1_MouseDown);
            this.pictureBox1.MouseEnter += new EventHandler(this.pictureBox1_MouseEnter);
            this.pictureBox1.MouseLeave += new EventHandler(this.pictureBox1_MouseLeave);
            this.pictureBox1.MouseMove += new MouseEventHandler(this.pictureBox1_MouseMove);
            this.pictureBox1.MouseUp += new MouseEventHandler(this.pictureBox1_MouseUp);
            // 
            // pageLabel
            // 
            this.pageLabel.Dock = DockStyle.Fill;
            this.pageLabel.Name = "pageLabel";
            this.pageLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // menuStrip2
            // 
            this.menuStrip2.Items.AddRange(new ToolStripItem[] {
            this.viewToolStripMenuItem2});
            this.menuStrip2.Name = "menuStrip2";
            // 
            // viewToolStripMenuItem2
            // 
            this.viewToolStripMenuItem2.DropDownItems.AddRange(new ToolStripItem[] {
            this.firstPageToolStripMenuItem2,
            this.previousPageToolStripMenuItem2,
            this.nextPageToolStripMenuItem2,
            this.lastPageToolStripMenuItem2,
            this.toolStripSeparator8,
            this.goToPageToolStripMenuItem2,
            this.toolStripSeparator9,
            this.zoomInToolStripMenuItem2,
            this.zoomOutToolStripMenuItem2,
            this.zoomResetToolStripMenuItem2,
            this.toolStripSeparator10,
            this.fullWidthToolStripMenuItem2,
            this.fullPageToolStripMenuItem2});
            this.viewToolStripMenuItem2.Name = "viewToolStripMenuItem2";
            this.viewToolStripMenuItem2.Text = "View";
            // 
            // firstPageToolStripMenuItem2
            // 
            this.firstPageToolStripMenuItem2.Enabled = false;
            this.firstPageToolStripMenuItem2.Image = Properties.Resources.FirstPage;
            this.firstPageToolStripMenuItem2.Name = "firstPageToolStripMenuItem2";
            this.firstPageToolStripMenuItem2.Text = "First Page";
            this.firstPageToolStripMenuItem2.Click += new EventHandler(this.firstPageToolStripMenuItem2_Click);
            // 
            // previousPageToolStripMenuItem2
            // 
            this.previousPageToolStripMenuItem2.Enabled = false;
            this.previousPageToolStripMenuItem2.Image = Properties.Resources.PrevPage;
            this.previousPageToolStripMenuItem2.Name = "previousPageToolStripMenuItem2";
            this.previousPageToolStripMenuItem2.Text = "Previous Page";
            this.previousPageToolStripMenuItem2.Click += new EventHandler(this.previousPageToolStripMenuItem2_Click);
            // 
            // nextPageToolStripMenuItem2
            // 
            this.nextPageToolStripMenuItem2.Enabled = false;
            this.nextPageToolStripMenuItem2.Image = Properties.Resources.NextPage;
            this.nextPageToolStripMenuItem2.Name = "nextPageToolStripMenuItem2";
            this.nextPageToolStripMenuItem2.Text = "Next Page";
            this.nextPageToolStripMenuItem2.Click += new EventHandler(this.nextPageToolStripMenuItem2_Click);
            // 
            // lastPageToolStripMenuItem2
            // 
            this.lastPageToolStripMenuItem2.Enabled = false;
            this.lastPageToolStripMenuItem2.Image = Properties.Resources.LastPage;
            this.lastPageToolStripMenuItem2.Name = "lastPageToolStripMenuItem2";
            this.lastPageToolStripMenuItem2.Text = "Last Page";
            this.lastPageToolStripMenuItem2.Click += new EventHandler(this.lastPageToolStripMenuItem2_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            // 
            // goToPageToolStripMenuItem2
            // 
            this.goToPageToolStripMenuItem2.Enabled = false;
            this.goToPageToolStripMenuItem2.Name = "goToPageToolStripMenuItem2";
            this.goToPageToolStripMenuItem2.Text = "Go To Page...";
            this.goToPageToolStripMenuItem2.Click += new EventHandler(this.goToPageToolStripMenuItem2_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            // 
            // zoomInToolStripMenuItem2
            // 
            this.zoomInToolStripMenuItem2.Enabled = false;
            this.zoomInToolStripMenuItem2.Image = Properties.Resources.ZoomIn;
            this.zoomInToolStripMenuItem2.Name = "zoomInToolStripMenuItem2";
            this.zoomInToolStripMenuItem2.Text = "Zoom In";
            this.zoomInToolStripMenuItem2.Click += new EventHandler(this.zoomInToolStripMenuItem2_Click);
            // 
            // zoomOutToolStripMenuItem2
            // 
            this.zoomOutToolStripMenuItem2.Enabled = false;
            this.zoomOutToolStripMenuItem2.Image = Properties.Resources.ZoomOut;
            this.zoomOutToolStripMenuItem2.Name = "zoomOutToolStripMenuItem2";
            this.zoomOutToolStripMenuItem2.Text = "Zoom Out";
            this.zoomOutToolStripMenuItem2.Click += new EventHandler(this.zoomOutToolStripMenuItem2_Click);
            // 
            // zoomResetToolStripMenuItem2
            // 
            this.zoomResetToolStripMenuItem2.Enabled = false;
            this.zoomResetToolStripMenuItem2.Image = Properties.Resources.ZoomResetOn;
            this.zoomResetToolStripMenuItem2.Name = "zoomResetToolStripMenuItem2";
            this.zoomResetToolStripMenuItem2.Text = "Zoom Reset";
            this.zoomResetToolStripMenuItem2.Click += new EventHandler(this.zoomResetToolStripMenuItem2_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            // 
            // fullWidthToolStripMenuItem2
            // 
            this.fullWidthToolStripMenuItem2.Enabled = false;
            this.fullWidthToolStripMenuItem2.Image = Properties.Resources.FullWidth;
            this.fullWidthToolStripMenuItem2.Name = "fullWidthToolStripMenuItem2";
            this.fullWidthToolStripMenuItem2.Text = "Full Width";
            this.fullWidthToolStripMenuItem2.Click += new EventHandler(this.fullWidthToolStripMenuItem2_Click);
            // 
            // fullPageToolStripMenuItem2
            // 
            this.fullPageToolStripMenuItem2.Enabled = false;
            this.fullPageToolStripMenuItem2.Image = Properties.Resources.FullPage;
            this.fullPageToolStripMenuItem2.Name = "fullPageToolStripMenuItem2";
            this.fullPageToolStripMenuItem2.Text = "Full Page";
            this.fullPageToolStripMenuItem2.Click += new EventHandler(this.fullPageToolStripMenuItem2_Click);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.toolStrip2, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.docLabel2, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.panel2, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.pageLabel2, 0, 3);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 4;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            // 
            // toolStrip2
            // 
            this.toolStrip2.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip2.Items.AddRange(new ToolStripItem[] {
            this.firstPageBtn2,
            this.prevPageBtn2,
            this.nextPageBtn2,
            this.lastPageBtn2,
            this.toolStripSeparator12,
            this.pageNavigateModeBtn2,
            this.toolStripSeparator13,
            this.zoomInBtn2,
            this.zoomOutBtn2,
            this.zoomResetBtn2,
            this.toolStripSeparator14,
            this.fullWidthBtn2,
            this.fullPageBtn2});
            this.toolStrip2.Name = "toolStrip2";
            // 
            // firstPageBtn2
            // 
            this.firstPageBtn2.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.firstPageBtn2.Enabled = false;
            this.firstPageBtn2.Image = Properties.Resources.FirstPage;
            this.firstPageBtn2.Name = "firstPageBtn2";
            this.firstPageBtn2.Text = "First Page";
            this.firstPageBtn2.Click += new EventHandler(this.firstPageBtn2_Click);
            // 
            // prevPageBtn2
            // 
            this.prevPageBtn2.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.prevPageBtn2.Enabled = false;
            this.prevPageBtn2.Image = Properties.Resources.PrevPage;
            this.prevPageBtn2.Name = "prevPageBtn2";
            this.prevPageBtn2.Text = "Previous Page";
            this.prevPageBtn2.Click += new EventHandler(this.prevPageBtn2_Click);
            // 
            // nextPageBtn2
            // 
            this.nextPageBtn2.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.nextPageBtn2.Enabled = false;
            this.nextPageBtn2.Image = Properties.Resources.NextPage;
            this.nextPageBtn2.Name = "nextPageBtn2";
            this.nextPageBtn2.Text = "Next Page";
            this.nextPageBtn2.Click += new EventHandler(this.nextPageBtn2_Click);
            // 
            // lastPageBtn2
            // 
            this.lastPageBtn2.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.lastPageBtn2.Enabled = false;
            this.lastPageBtn2.Image = Properties.Resources.LastPage;
            this.lastPageBtn2.Name = "lastPageBtn2";
            this.lastPageBtn2.Text = "Last Page";
            this.lastPageBtn2.Click += new EventHandler(this.lastPageBtn2_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            // 
            // pageNavigateModeBtn2
            // 
            this.pageNavigateModeBtn2.DropDownItems.AddRange(new ToolStripItem[] {
            this.pageToolStripMenuItem2,
            this.boxedPageToolStripMenuItem2,
            this.chkboxToolStripMenuItem2,
            this.code39ToolStripMenuItem2,
            this.int2of5ToolStripMenuItem2,
            this.pdf417ToolStripMenuItem2,
            this.qrCodesToolStripMenuItem2});
            this.pageNavigateModeBtn2.Enabled = false;
            this.pageNavigateModeBtn2.Name = "pageNavigateModeBtn2";
            this.pageNavigateModeBtn2.Text = "Page";
            this.pageNavigateModeBtn2.ToolTipText = "Navigate: To Any Page";
            // 
            // pageToolStripMenuItem2
            // 
            this.pageToolStripMenuItem2.Name = "pageToolStripMenuItem2";
            this.pageToolStripMenuItem2.Text = "Pages";
            this.pageToolStripMenuItem2.Click += new EventHandler(this.pageToolStripMenuItem2_Click);
            // 
            // boxedPageToolStripMenuItem2
            // 
            this.boxedPageToolStripMenuItem2.Enabled = false;
            this.boxedPageToolStripMenuItem2.Name = "boxedPageToolStripMenuItem2";
            this.boxedPageToolStripMenuItem2.Text = "Boxed Pages";
            this.boxedPageToolStripMenuItem2.Click += new EventHandler(this.boxedPageToolStripMenuItem2_Click);
            // 
            // chkboxToolStripMenuItem2
            // 
            this.chkboxToolStripMenuItem2.Enabled = false;
            this.chkboxToolStripMenuItem2.Name = "chkboxToolStripMenuItem2";
            this.chkboxToolStripMenuItem2.Text = "Checkbox Pages";
            this.chkboxToolStripMenuItem2.Click += new EventHandler(this.chkboxToolStripMenuItem2_Click);
            // 
            // code39ToolStripMenuItem2
            // 
            this.code39ToolStripMenuItem2.Enabled = false;
            this.code39ToolStripMenuItem2.Name = "code39ToolStripMenuItem2";
            this.code39ToolStripMenuItem2.Text = "Code 39 Pages";
            this.code39ToolStripMenuItem2.Click += new EventHandler(this.code39ToolStripMenuItem2_Click);
            // 
            // int2of5ToolStripMenuItem2
            // 
            this.int2of5ToolStripMenuItem2.Enabled = false;
            this.int2of5ToolStripMenuItem2.Name = "int2of5ToolStripMenuItem2";
            this.int2of5ToolStripMenuItem2.Text = "Int 2 of 5 Pages";
            this.int2of5ToolStripMenuItem2.Click += new EventHandler(this.int2of5ToolStripMenuItem2_Click);
            // 
            // pdf417ToolStripMenuItem2
            // 
            this.pdf417ToolStripMenuItem2.Enabled = false;
            this.pdf417ToolStripMenuItem2.Name = "pdf417ToolStripMenuItem2";
            this.pdf417ToolStripMenuItem2.Text = "PDF417 Pages";
            this.pdf417ToolStripMenuItem2.Click += new EventHandler(this.pdf417ToolStripMenuItem2_Click);
            // 
            // qrCodesToolStripMenuItem2
            // 
            this.qrCodesToolStripMenuItem2.Enabled = false;
            this.qrCodesToolStripMenuItem2.Name = "qrCodesToolStripMenuItem2";
            this.qrCodesToolStripMenuItem2.Text = "QR Code Pages";
            this.qrCodesToolStripMenuItem2.Click += new EventHandler(this.qrCodesToolStripMenuItem2_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            // 
            // zoomInBtn2
            // 
            this.zoomInBtn2.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.zoomInBtn2.Enabled = false;
            this.zoomInBtn2.Image = Properties.Resources.ZoomIn;
            this.zoomInBtn2.Name = "zoomInBtn2";
            this.zoomInBtn2.Text = "Zoom In";
            this.zoomInBtn2.Click += new EventHandler(this.zoomInBtn2_Click);
            // 
            // zoomOutBtn2
            // 
            this.zoomOutBtn2.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.zoomOutBtn2.Enabled = false;
            this.zoomOutBtn2.Image = Properties.Resources.ZoomOut;
            this.zoomOutBtn2.Name = "zoomOutBtn2";
            this.zoomOutBtn2.Text = "Zoom Out";
            this.zoomOutBtn2.Click += new EventHandler(this.zoomOutBtn2_Click);
            // 
            // zoomResetBtn2
            // 
            this.zoomResetBtn2.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.zoomResetBtn2.Enabled = false;
            this.zoomResetBtn2.Image = Properties.Resources.ZoomResetOff;
            this.zoomResetBtn2.Name = "zoomResetBtn2";
            this.zoomResetBtn2.Text = "Zoom Reset";
            this.zoomResetBtn2.Click += new EventHandler(this.zoomResetBtn2_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            // 
            // fullWidthBtn2
            // 
            this.fullWidthBtn2.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.fullWidthBtn2.Enabled = false;
            this.fullWidthBtn2.Image = Properties.Resources.FullWidth;
            this.fullWidthBtn2.Name = "fullWidthBtn2";
            this.fullWidthBtn2.Text = "Full Width";
            this.fullWidthBtn2.Click += new EventHandler(this.fullWidthBtn2_Click);
            // 
            // fullPageBtn2
            // 
            this.fullPageBtn2.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.fullPageBtn2.Enabled = false;
            this.fullPageBtn2.Image = Properties.Resources.FullPage;
            this.fullPageBtn2.Name = "fullPageBtn2";
            this.fullPageBtn2.Text = "Full Page";
            this.fullPageBtn2.Click += new EventHandler(this.fullPageBtn2_Click);
            // 
            // docLabel2
            // 
            this.docLabel2.Dock = DockStyle.Fill;
            this.docLabel2.Name = "docLabel2";
            this.docLabel2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // panel2
            // 
            this.panel2.AutoScroll = true;
            this.panel2.BackColor = SystemColors.ControlDark;
            this.panel2.BorderStyle = BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.pictureBox2);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Name = "panel2";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Location = new Point(0, 0);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Size(5, 5);
            this.pictureBox2.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBox2.MouseClick += new MouseEventHandler(this.pictureBox2_MouseClick);
            this.pictureBox2.MouseDown += new MouseEventHandler(this.pictureBox2_MouseDown);
            this.pictureBox2.MouseEnter += new EventHandler(this.pictureBox2_MouseEnter);
            this.pictureBox2.MouseLeave += new EventHandler(this.pictureBox2_MouseLeave);
            this.pictureBox2.MouseMove += new MouseEventHandler(this.pictureBox2_MouseMove);
            this.pictureBox2.MouseUp += new MouseEventHandler(this.pictureBox2_MouseUp);
            // 
            // pageLabel2
            // 
            this.pageLabel2.Dock = DockStyle.Fill;
            this.pageLabel2.Name = "pageLabel2";
            this.pageLabel2.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1000, 750);
            this.Controls.Add(this.splitContainer1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.Text = "Calc Helper 1.0";
            this.FormClosing += new FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new EventHandler(this.Form1_Load);
            this.Resize += new EventHandler(this.Form1_Resize);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.menuStrip2.ResumeLayout(false);
            this.menuStrip2.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion Windows Form Designer generated code
    }
}
