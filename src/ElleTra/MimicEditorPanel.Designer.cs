namespace ElleTra
{
    partial class MimicEditorPanel
    {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lWarning = new System.Windows.Forms.Label();
            this.pbWarning = new System.Windows.Forms.PictureBox();
            this.cmsPicture = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.pPaddingRight = new System.Windows.Forms.Panel();
            this.pBorderRight = new System.Windows.Forms.Panel();
            this.flpElements = new System.Windows.Forms.FlowLayoutPanel();
            this.pPaddingLeft = new System.Windows.Forms.Panel();
            this.pBorderLeft = new System.Windows.Forms.Panel();
            this.pSplitter = new System.Windows.Forms.Panel();
            this.pLabels = new System.Windows.Forms.Panel();
            this.pTop = new System.Windows.Forms.Panel();
            this.pSettings = new System.Windows.Forms.Panel();
            this.pWarning = new System.Windows.Forms.Panel();
            this.pStates = new System.Windows.Forms.Panel();
            this.pBorderStates = new System.Windows.Forms.Panel();
            this.flpStates = new System.Windows.Forms.FlowLayoutPanel();
            this.pLabelEdit = new System.Windows.Forms.Panel();
            this.tbName1 = new System.Windows.Forms.TextBox();
            this.tbName2 = new System.Windows.Forms.TextBox();
            this.tbName3 = new System.Windows.Forms.TextBox();
            this.pDebug = new System.Windows.Forms.Panel();
            this.tbDebugInfo = new System.Windows.Forms.TextBox();
            this.chbDiscrete8 = new DiscreteBox();
            this.pbState1 = new MovablePictureBox();
            this.pbState2 = new MovablePictureBox();
            this.pbState3 = new MovablePictureBox();
            this.pbState4 = new MovablePictureBox();
            this.pbState5 = new MovablePictureBox();
            this.chbDiscrete7 = new DiscreteBox();
            this.chbDiscrete1 = new DiscreteBox();
            this.chbDiscrete6 = new DiscreteBox();
            this.chbDiscrete5 = new DiscreteBox();
            this.chbDiscrete4 = new DiscreteBox();
            this.chbDiscrete2 = new DiscreteBox();
            this.chbDiscrete3 = new DiscreteBox();
            this.pDraw = new MovablePictureBoxContainer();
            System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lIgnoredDiscrete = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lInactiveDiscrete = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lActiveDiscrete = new System.Windows.Forms.Label();
            System.Windows.Forms.PictureBox pbActiveDiscrete = new System.Windows.Forms.PictureBox();
            System.Windows.Forms.PictureBox pbInactiveDiscrete = new System.Windows.Forms.PictureBox();
            System.Windows.Forms.PictureBox pbIgnoredDiscrete = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbWarning)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pbActiveDiscrete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pbInactiveDiscrete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pbIgnoredDiscrete)).BeginInit();
            this.cmsPicture.SuspendLayout();
            this.pPaddingRight.SuspendLayout();
            this.pBorderRight.SuspendLayout();
            this.pPaddingLeft.SuspendLayout();
            this.pBorderLeft.SuspendLayout();
            this.pSplitter.SuspendLayout();
            this.pTop.SuspendLayout();
            this.pSettings.SuspendLayout();
            this.pWarning.SuspendLayout();
            this.pStates.SuspendLayout();
            this.pBorderStates.SuspendLayout();
            this.flpStates.SuspendLayout();
            this.pLabelEdit.SuspendLayout();
            this.pDebug.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(6, 13);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(82, 13);
            label2.TabIndex = 4;
            label2.Text = "Настройка ТС:";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(12, 13);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(54, 13);
            label1.TabIndex = 0;
            label1.Text = "Подписи:";
            // 
            // lIgnoredDiscrete
            // 
            lIgnoredDiscrete.AutoSize = true;
            lIgnoredDiscrete.Location = new System.Drawing.Point(420, 31);
            lIgnoredDiscrete.Name = "lIgnoredDiscrete";
            lIgnoredDiscrete.Size = new System.Drawing.Size(78, 13);
            lIgnoredDiscrete.TabIndex = 4;
            lIgnoredDiscrete.Text = "Игнорируется";
            // 
            // lInactiveDiscrete
            // 
            lInactiveDiscrete.AutoSize = true;
            lInactiveDiscrete.Location = new System.Drawing.Point(420, 53);
            lInactiveDiscrete.Name = "lInactiveDiscrete";
            lInactiveDiscrete.Size = new System.Drawing.Size(62, 13);
            lInactiveDiscrete.TabIndex = 4;
            lInactiveDiscrete.Text = "Разомкнут";
            // 
            // lActiveDiscrete
            // 
            lActiveDiscrete.AutoSize = true;
            lActiveDiscrete.Location = new System.Drawing.Point(420, 75);
            lActiveDiscrete.Name = "lActiveDiscrete";
            lActiveDiscrete.Size = new System.Drawing.Size(50, 13);
            lActiveDiscrete.TabIndex = 4;
            lActiveDiscrete.Text = "Замкнут";
            // 
            // lWarning
            // 
            this.lWarning.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lWarning.Location = new System.Drawing.Point(28, 0);
            this.lWarning.Name = "lWarning";
            this.lWarning.Size = new System.Drawing.Size(90, 50);
            this.lWarning.TabIndex = 4;
            this.lWarning.Text = "Состояния ТС не должны повторяться";
            this.lWarning.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pbWarning
            // 
            this.pbWarning.BackColor = System.Drawing.Color.Transparent;
            this.pbWarning.Dock = System.Windows.Forms.DockStyle.Left;
            this.pbWarning.Image = global::ElleTra.Properties.Resources.bullet_error;
            this.pbWarning.Location = new System.Drawing.Point(0, 0);
            this.pbWarning.Name = "pbWarning";
            this.pbWarning.Size = new System.Drawing.Size(28, 50);
            this.pbWarning.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbWarning.TabIndex = 27;
            this.pbWarning.TabStop = false;
            // 
            // pbActiveDiscrete
            // 
            pbActiveDiscrete.BackColor = System.Drawing.Color.Transparent;
            pbActiveDiscrete.Image = global::ElleTra.Properties.Resources.discrete_active;
            pbActiveDiscrete.Location = new System.Drawing.Point(398, 73);
            pbActiveDiscrete.Name = "pbActiveDiscrete";
            pbActiveDiscrete.Size = new System.Drawing.Size(16, 16);
            pbActiveDiscrete.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            pbActiveDiscrete.TabIndex = 27;
            pbActiveDiscrete.TabStop = false;
            // 
            // pbInactiveDiscrete
            // 
            pbInactiveDiscrete.BackColor = System.Drawing.Color.Transparent;
            pbInactiveDiscrete.Image = global::ElleTra.Properties.Resources.discrete_normal;
            pbInactiveDiscrete.Location = new System.Drawing.Point(398, 51);
            pbInactiveDiscrete.Name = "pbInactiveDiscrete";
            pbInactiveDiscrete.Size = new System.Drawing.Size(16, 16);
            pbInactiveDiscrete.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            pbInactiveDiscrete.TabIndex = 27;
            pbInactiveDiscrete.TabStop = false;
            // 
            // pbIgnoredDiscrete
            // 
            pbIgnoredDiscrete.BackColor = System.Drawing.Color.Transparent;
            pbIgnoredDiscrete.Image = global::ElleTra.Properties.Resources.discrete_na;
            pbIgnoredDiscrete.Location = new System.Drawing.Point(398, 29);
            pbIgnoredDiscrete.Name = "pbIgnoredDiscrete";
            pbIgnoredDiscrete.Size = new System.Drawing.Size(16, 16);
            pbIgnoredDiscrete.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            pbIgnoredDiscrete.TabIndex = 27;
            pbIgnoredDiscrete.TabStop = false;
            // 
            // cmsPicture
            // 
            this.cmsPicture.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miDelete});
            this.cmsPicture.Name = "cmsPicture";
            this.cmsPicture.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.cmsPicture.Size = new System.Drawing.Size(119, 26);
            // 
            // miDelete
            // 
            this.miDelete.Name = "miDelete";
            this.miDelete.Size = new System.Drawing.Size(118, 22);
            this.miDelete.Text = "Удалить";
            // 
            // pPaddingRight
            // 
            this.pPaddingRight.AllowDrop = true;
            this.pPaddingRight.Controls.Add(this.pBorderRight);
            this.pPaddingRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pPaddingRight.Location = new System.Drawing.Point(170, 0);
            this.pPaddingRight.Name = "pPaddingRight";
            this.pPaddingRight.Padding = new System.Windows.Forms.Padding(0, 3, 4, 0);
            this.pPaddingRight.Size = new System.Drawing.Size(340, 261);
            this.pPaddingRight.TabIndex = 1;
            // 
            // pBorderRight
            // 
            this.pBorderRight.AllowDrop = true;
            this.pBorderRight.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.pBorderRight.Controls.Add(this.flpElements);
            this.pBorderRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pBorderRight.Location = new System.Drawing.Point(0, 3);
            this.pBorderRight.Name = "pBorderRight";
            this.pBorderRight.Padding = new System.Windows.Forms.Padding(1);
            this.pBorderRight.Size = new System.Drawing.Size(336, 258);
            this.pBorderRight.TabIndex = 0;
            // 
            // flpElements
            // 
            this.flpElements.AllowDrop = true;
            this.flpElements.AutoScroll = true;
            this.flpElements.BackColor = System.Drawing.Color.White;
            this.flpElements.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpElements.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flpElements.Location = new System.Drawing.Point(1, 1);
            this.flpElements.Name = "flpElements";
            this.flpElements.Padding = new System.Windows.Forms.Padding(5);
            this.flpElements.Size = new System.Drawing.Size(334, 256);
            this.flpElements.TabIndex = 0;
            this.flpElements.TabStop = true;
            // 
            // pPaddingLeft
            // 
            this.pPaddingLeft.AllowDrop = true;
            this.pPaddingLeft.Controls.Add(this.pBorderLeft);
            this.pPaddingLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pPaddingLeft.Location = new System.Drawing.Point(0, 0);
            this.pPaddingLeft.Margin = new System.Windows.Forms.Padding(0);
            this.pPaddingLeft.Name = "pPaddingLeft";
            this.pPaddingLeft.Padding = new System.Windows.Forms.Padding(4, 3, 4, 0);
            this.pPaddingLeft.Size = new System.Drawing.Size(170, 261);
            this.pPaddingLeft.TabIndex = 0;
            // 
            // pBorderLeft
            // 
            this.pBorderLeft.AllowDrop = true;
            this.pBorderLeft.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.pBorderLeft.Controls.Add(this.pSplitter);
            this.pBorderLeft.Controls.Add(this.pLabels);
            this.pBorderLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pBorderLeft.Location = new System.Drawing.Point(4, 3);
            this.pBorderLeft.Margin = new System.Windows.Forms.Padding(0);
            this.pBorderLeft.MaximumSize = new System.Drawing.Size(162, 258);
            this.pBorderLeft.MinimumSize = new System.Drawing.Size(162, 258);
            this.pBorderLeft.Name = "pBorderLeft";
            this.pBorderLeft.Padding = new System.Windows.Forms.Padding(1);
            this.pBorderLeft.Size = new System.Drawing.Size(162, 258);
            this.pBorderLeft.TabIndex = 0;
            // 
            // pSplitter
            // 
            this.pSplitter.BackColor = System.Drawing.SystemColors.Control;
            this.pSplitter.Controls.Add(this.pDraw);
            this.pSplitter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pSplitter.Location = new System.Drawing.Point(75, 1);
            this.pSplitter.Name = "pSplitter";
            this.pSplitter.Size = new System.Drawing.Size(86, 256);
            this.pSplitter.TabIndex = 1;
            // 
            // pLabels
            // 
            this.pLabels.AllowDrop = true;
            this.pLabels.BackColor = System.Drawing.SystemColors.Control;
            this.pLabels.Dock = System.Windows.Forms.DockStyle.Left;
            this.pLabels.Location = new System.Drawing.Point(1, 1);
            this.pLabels.Name = "pLabels";
            this.pLabels.Size = new System.Drawing.Size(74, 256);
            this.pLabels.TabIndex = 0;
            // 
            // pTop
            // 
            this.pTop.AllowDrop = true;
            this.pTop.Controls.Add(this.pPaddingRight);
            this.pTop.Controls.Add(this.pPaddingLeft);
            this.pTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pTop.Location = new System.Drawing.Point(0, 0);
            this.pTop.Name = "pTop";
            this.pTop.Size = new System.Drawing.Size(510, 261);
            this.pTop.TabIndex = 0;
            // 
            // pSettings
            // 
            this.pSettings.Controls.Add(this.pWarning);
            this.pSettings.Controls.Add(lActiveDiscrete);
            this.pSettings.Controls.Add(lInactiveDiscrete);
            this.pSettings.Controls.Add(lIgnoredDiscrete);
            this.pSettings.Controls.Add(pbActiveDiscrete);
            this.pSettings.Controls.Add(pbInactiveDiscrete);
            this.pSettings.Controls.Add(pbIgnoredDiscrete);
            this.pSettings.Controls.Add(this.pStates);
            this.pSettings.Controls.Add(this.pLabelEdit);
            this.pSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.pSettings.Location = new System.Drawing.Point(0, 261);
            this.pSettings.Name = "pSettings";
            this.pSettings.Size = new System.Drawing.Size(510, 145);
            this.pSettings.TabIndex = 17;
            // 
            // pWarning
            // 
            this.pWarning.Controls.Add(this.lWarning);
            this.pWarning.Controls.Add(this.pbWarning);
            this.pWarning.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pWarning.Location = new System.Drawing.Point(392, 95);
            this.pWarning.MinimumSize = new System.Drawing.Size(118, 50);
            this.pWarning.Name = "pWarning";
            this.pWarning.Size = new System.Drawing.Size(118, 50);
            this.pWarning.TabIndex = 28;
            // 
            // pStates
            // 
            this.pStates.Controls.Add(label2);
            this.pStates.Controls.Add(this.chbDiscrete8);
            this.pStates.Controls.Add(this.pBorderStates);
            this.pStates.Controls.Add(this.chbDiscrete7);
            this.pStates.Controls.Add(this.chbDiscrete1);
            this.pStates.Controls.Add(this.chbDiscrete6);
            this.pStates.Controls.Add(this.chbDiscrete5);
            this.pStates.Controls.Add(this.chbDiscrete4);
            this.pStates.Controls.Add(this.chbDiscrete2);
            this.pStates.Controls.Add(this.chbDiscrete3);
            this.pStates.Dock = System.Windows.Forms.DockStyle.Left;
            this.pStates.Location = new System.Drawing.Point(170, 0);
            this.pStates.Name = "pStates";
            this.pStates.Size = new System.Drawing.Size(222, 145);
            this.pStates.TabIndex = 18;
            // 
            // pBorderStates
            // 
            this.pBorderStates.AllowDrop = true;
            this.pBorderStates.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.pBorderStates.Controls.Add(this.flpStates);
            this.pBorderStates.Location = new System.Drawing.Point(8, 29);
            this.pBorderStates.Name = "pBorderStates";
            this.pBorderStates.Padding = new System.Windows.Forms.Padding(1);
            this.pBorderStates.Size = new System.Drawing.Size(202, 54);
            this.pBorderStates.TabIndex = 5;
            // 
            // flpStates
            // 
            this.flpStates.AllowDrop = true;
            this.flpStates.AutoScroll = true;
            this.flpStates.BackColor = System.Drawing.Color.White;
            this.flpStates.Controls.Add(this.pbState1);
            this.flpStates.Controls.Add(this.pbState2);
            this.flpStates.Controls.Add(this.pbState3);
            this.flpStates.Controls.Add(this.pbState4);
            this.flpStates.Controls.Add(this.pbState5);
            this.flpStates.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpStates.Location = new System.Drawing.Point(1, 1);
            this.flpStates.Name = "flpStates";
            this.flpStates.Padding = new System.Windows.Forms.Padding(5);
            this.flpStates.Size = new System.Drawing.Size(200, 52);
            this.flpStates.TabIndex = 0;
            this.flpStates.TabStop = true;
            // 
            // pLabelEdit
            // 
            this.pLabelEdit.Controls.Add(label1);
            this.pLabelEdit.Controls.Add(this.tbName1);
            this.pLabelEdit.Controls.Add(this.tbName2);
            this.pLabelEdit.Controls.Add(this.tbName3);
            this.pLabelEdit.Dock = System.Windows.Forms.DockStyle.Left;
            this.pLabelEdit.Location = new System.Drawing.Point(0, 0);
            this.pLabelEdit.Name = "pLabelEdit";
            this.pLabelEdit.Size = new System.Drawing.Size(170, 145);
            this.pLabelEdit.TabIndex = 17;
            // 
            // tbName1
            // 
            this.tbName1.Enabled = false;
            this.tbName1.Location = new System.Drawing.Point(15, 29);
            this.tbName1.MaxLength = 10;
            this.tbName1.Name = "tbName1";
            this.tbName1.Size = new System.Drawing.Size(141, 20);
            this.tbName1.TabIndex = 1;
            // 
            // tbName2
            // 
            this.tbName2.Enabled = false;
            this.tbName2.Location = new System.Drawing.Point(15, 55);
            this.tbName2.MaxLength = 10;
            this.tbName2.Name = "tbName2";
            this.tbName2.Size = new System.Drawing.Size(141, 20);
            this.tbName2.TabIndex = 2;
            // 
            // tbName3
            // 
            this.tbName3.Enabled = false;
            this.tbName3.Location = new System.Drawing.Point(15, 81);
            this.tbName3.MaxLength = 10;
            this.tbName3.Name = "tbName3";
            this.tbName3.Size = new System.Drawing.Size(141, 20);
            this.tbName3.TabIndex = 3;
            // 
            // pDebug
            // 
            this.pDebug.Controls.Add(this.tbDebugInfo);
            this.pDebug.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pDebug.Location = new System.Drawing.Point(0, 406);
            this.pDebug.Name = "pDebug";
            this.pDebug.Size = new System.Drawing.Size(510, 93);
            this.pDebug.TabIndex = 17;
            // 
            // tbDebugInfo
            // 
            this.tbDebugInfo.BackColor = System.Drawing.SystemColors.Window;
            this.tbDebugInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbDebugInfo.Location = new System.Drawing.Point(0, 0);
            this.tbDebugInfo.Multiline = true;
            this.tbDebugInfo.Name = "tbDebugInfo";
            this.tbDebugInfo.ReadOnly = true;
            this.tbDebugInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbDebugInfo.Size = new System.Drawing.Size(510, 93);
            this.tbDebugInfo.TabIndex = 1;
            // 
            // chbDiscrete8
            // 
            this.chbDiscrete8.Checked = false;
            this.chbDiscrete8.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.chbDiscrete8.Location = new System.Drawing.Point(164, 117);
            this.chbDiscrete8.Name = "chbDiscrete8";
            this.chbDiscrete8.Number = 8;
            this.chbDiscrete8.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chbDiscrete8.Size = new System.Drawing.Size(49, 21);
            this.chbDiscrete8.TabIndex = 13;
            // 
            // pbState1
            // 
            this.pbState1.AutoSize = false;
            this.pbState1.Image = null;
            this.pbState1.Location = new System.Drawing.Point(8, 8);
            this.pbState1.Movable = false;
            this.pbState1.Name = "pbState1";
            this.pbState1.SelectionStyle = SelectionStyle.System;
            this.pbState1.Size = new System.Drawing.Size(32, 34);
            this.pbState1.TabIndex = 0;
            this.pbState1.TabStop = true;
            this.pbState1.Visible = false;
            this.pbState1.ZoomFactor = 1;
            // 
            // pbState2
            // 
            this.pbState2.AutoSize = false;
            this.pbState2.Image = null;
            this.pbState2.Location = new System.Drawing.Point(46, 8);
            this.pbState2.Movable = false;
            this.pbState2.Name = "pbState2";
            this.pbState2.SelectionStyle = SelectionStyle.System;
            this.pbState2.Size = new System.Drawing.Size(32, 34);
            this.pbState2.TabIndex = 1;
            this.pbState2.Visible = false;
            this.pbState2.ZoomFactor = 1;
            // 
            // pbState3
            // 
            this.pbState3.AutoSize = false;
            this.pbState3.Image = null;
            this.pbState3.Location = new System.Drawing.Point(84, 8);
            this.pbState3.Movable = false;
            this.pbState3.Name = "pbState3";
            this.pbState3.SelectionStyle = SelectionStyle.System;
            this.pbState3.Size = new System.Drawing.Size(32, 34);
            this.pbState3.TabIndex = 2;
            this.pbState3.Visible = false;
            this.pbState3.ZoomFactor = 1;
            // 
            // pbState4
            // 
            this.pbState4.AutoSize = false;
            this.pbState4.Image = null;
            this.pbState4.Location = new System.Drawing.Point(122, 8);
            this.pbState4.Movable = false;
            this.pbState4.Name = "pbState4";
            this.pbState4.SelectionStyle = SelectionStyle.System;
            this.pbState4.Size = new System.Drawing.Size(32, 34);
            this.pbState4.TabIndex = 3;
            this.pbState4.Visible = false;
            this.pbState4.ZoomFactor = 1;
            // 
            // pbState5
            // 
            this.pbState5.AutoSize = false;
            this.pbState5.Image = null;
            this.pbState5.Location = new System.Drawing.Point(160, 8);
            this.pbState5.Movable = false;
            this.pbState5.Name = "pbState5";
            this.pbState5.SelectionStyle = SelectionStyle.System;
            this.pbState5.Size = new System.Drawing.Size(32, 34);
            this.pbState5.TabIndex = 4;
            this.pbState5.Visible = false;
            this.pbState5.ZoomFactor = 1;
            // 
            // chbDiscrete7
            // 
            this.chbDiscrete7.Checked = false;
            this.chbDiscrete7.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.chbDiscrete7.Location = new System.Drawing.Point(112, 117);
            this.chbDiscrete7.Name = "chbDiscrete7";
            this.chbDiscrete7.Number = 7;
            this.chbDiscrete7.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chbDiscrete7.Size = new System.Drawing.Size(49, 21);
            this.chbDiscrete7.TabIndex = 12;
            // 
            // chbDiscrete1
            // 
            this.chbDiscrete1.Checked = false;
            this.chbDiscrete1.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.chbDiscrete1.Location = new System.Drawing.Point(8, 90);
            this.chbDiscrete1.Name = "chbDiscrete1";
            this.chbDiscrete1.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chbDiscrete1.Size = new System.Drawing.Size(49, 21);
            this.chbDiscrete1.TabIndex = 6;
            // 
            // chbDiscrete6
            // 
            this.chbDiscrete6.Checked = false;
            this.chbDiscrete6.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.chbDiscrete6.Location = new System.Drawing.Point(60, 117);
            this.chbDiscrete6.Name = "chbDiscrete6";
            this.chbDiscrete6.Number = 6;
            this.chbDiscrete6.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chbDiscrete6.Size = new System.Drawing.Size(49, 21);
            this.chbDiscrete6.TabIndex = 11;
            // 
            // chbDiscrete5
            // 
            this.chbDiscrete5.Checked = false;
            this.chbDiscrete5.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.chbDiscrete5.Location = new System.Drawing.Point(8, 117);
            this.chbDiscrete5.Name = "chbDiscrete5";
            this.chbDiscrete5.Number = 5;
            this.chbDiscrete5.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chbDiscrete5.Size = new System.Drawing.Size(49, 21);
            this.chbDiscrete5.TabIndex = 10;
            // 
            // chbDiscrete4
            // 
            this.chbDiscrete4.Checked = false;
            this.chbDiscrete4.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.chbDiscrete4.Location = new System.Drawing.Point(164, 90);
            this.chbDiscrete4.Name = "chbDiscrete4";
            this.chbDiscrete4.Number = 4;
            this.chbDiscrete4.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chbDiscrete4.Size = new System.Drawing.Size(49, 21);
            this.chbDiscrete4.TabIndex = 9;
            // 
            // chbDiscrete2
            // 
            this.chbDiscrete2.Checked = false;
            this.chbDiscrete2.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.chbDiscrete2.Location = new System.Drawing.Point(60, 90);
            this.chbDiscrete2.Name = "chbDiscrete2";
            this.chbDiscrete2.Number = 2;
            this.chbDiscrete2.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chbDiscrete2.Size = new System.Drawing.Size(49, 21);
            this.chbDiscrete2.TabIndex = 7;
            // 
            // chbDiscrete3
            // 
            this.chbDiscrete3.Checked = false;
            this.chbDiscrete3.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.chbDiscrete3.Location = new System.Drawing.Point(112, 90);
            this.chbDiscrete3.Name = "chbDiscrete3";
            this.chbDiscrete3.Number = 3;
            this.chbDiscrete3.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chbDiscrete3.Size = new System.Drawing.Size(49, 21);
            this.chbDiscrete3.TabIndex = 8;
            // 
            // pDraw
            // 
            this.pDraw.AllowDrop = true;
            this.pDraw.BackColor = System.Drawing.Color.White;
            this.pDraw.Dock = System.Windows.Forms.DockStyle.Right;
            this.pDraw.Location = new System.Drawing.Point(0, 0);
            this.pDraw.Name = "pDraw";
            this.pDraw.OnlyOneItemPerRow = true;
            this.pDraw.Size = new System.Drawing.Size(86, 256);
            this.pDraw.TabIndex = 1;
            // 
            // MimicEditorPanel
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pDebug);
            this.Controls.Add(this.pSettings);
            this.Controls.Add(this.pTop);
            this.Name = "MimicEditorPanel";
            this.Size = new System.Drawing.Size(510, 499);
            ((System.ComponentModel.ISupportInitialize)(this.pbWarning)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pbActiveDiscrete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pbInactiveDiscrete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pbIgnoredDiscrete)).EndInit();
            this.cmsPicture.ResumeLayout(false);
            this.pPaddingRight.ResumeLayout(false);
            this.pBorderRight.ResumeLayout(false);
            this.pPaddingLeft.ResumeLayout(false);
            this.pBorderLeft.ResumeLayout(false);
            this.pSplitter.ResumeLayout(false);
            this.pTop.ResumeLayout(false);
            this.pSettings.ResumeLayout(false);
            this.pSettings.PerformLayout();
            this.pWarning.ResumeLayout(false);
            this.pStates.ResumeLayout(false);
            this.pStates.PerformLayout();
            this.pBorderStates.ResumeLayout(false);
            this.flpStates.ResumeLayout(false);
            this.pLabelEdit.ResumeLayout(false);
            this.pLabelEdit.PerformLayout();
            this.pDebug.ResumeLayout(false);
            this.pDebug.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip cmsPicture;
        private System.Windows.Forms.ToolStripMenuItem miDelete;
        private System.Windows.Forms.Panel pPaddingRight;
        private System.Windows.Forms.Panel pBorderRight;
        private System.Windows.Forms.FlowLayoutPanel flpElements;
        private System.Windows.Forms.Panel pPaddingLeft;
        private System.Windows.Forms.Panel pTop;
        private System.Windows.Forms.Panel pBorderLeft;
        private System.Windows.Forms.Panel pSplitter;
        private MovablePictureBoxContainer pDraw;
        private System.Windows.Forms.Panel pLabels;
        private System.Windows.Forms.Panel pSettings;
        private System.Windows.Forms.Panel pDebug;
        private System.Windows.Forms.TextBox tbDebugInfo;
        private System.Windows.Forms.Panel pStates;
        private DiscreteBox chbDiscrete8;
        private System.Windows.Forms.Panel pBorderStates;
        private System.Windows.Forms.FlowLayoutPanel flpStates;
        private MovablePictureBox pbState1;
        private MovablePictureBox pbState2;
        private MovablePictureBox pbState3;
        private MovablePictureBox pbState4;
        private MovablePictureBox pbState5;
        private DiscreteBox chbDiscrete7;
        private DiscreteBox chbDiscrete1;
        private DiscreteBox chbDiscrete6;
        private DiscreteBox chbDiscrete5;
        private DiscreteBox chbDiscrete4;
        private DiscreteBox chbDiscrete2;
        private DiscreteBox chbDiscrete3;
        private System.Windows.Forms.Panel pLabelEdit;
        private System.Windows.Forms.TextBox tbName1;
        private System.Windows.Forms.TextBox tbName2;
        private System.Windows.Forms.TextBox tbName3;
        private System.Windows.Forms.Panel pWarning;
        private System.Windows.Forms.Label lWarning;
        private System.Windows.Forms.PictureBox pbWarning;
    }
}
