namespace ElleTra
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.miFile = new System.Windows.Forms.ToolStripMenuItem();
            this.miOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.miSave = new System.Windows.Forms.ToolStripMenuItem();
            this.miDefault = new System.Windows.Forms.ToolStripMenuItem();
            this.miExit = new System.Windows.Forms.ToolStripMenuItem();
            this.miHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.miAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.miToggleConnectionPanel = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.pLed = new ElleTra.LedConfigurationPanel();
            this.pTouch = new ElleTra.TouchConfigurationPanel();
            this.pMimic = new ElleTra.MimicConfigurationPanel();
            this.pView = new ElleTra.ViewPanel();
            this.pConnection = new ElleTra.ConnectionPanel();
            this.lStatus = new SolvoZa.StatusLabel();
            System.Windows.Forms.ToolStripSeparator toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new System.Drawing.Size(159, 6);
            // 
            // menuStrip
            // 
            this.menuStrip.BackColor = System.Drawing.Color.Transparent;
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miFile,
            this.miHelp,
            this.miToggleConnectionPanel});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Padding = new System.Windows.Forms.Padding(6, 2, 6, 2);
            this.menuStrip.ShowItemToolTips = true;
            this.menuStrip.Size = new System.Drawing.Size(751, 24);
            this.menuStrip.TabIndex = 0;
            this.menuStrip.Text = "menuStrip1";
            // 
            // miFile
            // 
            this.miFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miOpen,
            this.miSave,
            this.miDefault,
            toolStripSeparator1,
            this.miExit});
            this.miFile.Name = "miFile";
            this.miFile.Size = new System.Drawing.Size(48, 20);
            this.miFile.Text = "Файл";
            // 
            // miOpen
            // 
            this.miOpen.Name = "miOpen";
            this.miOpen.Size = new System.Drawing.Size(162, 22);
            this.miOpen.Text = "Открыть...";
            // 
            // miSave
            // 
            this.miSave.Name = "miSave";
            this.miSave.Size = new System.Drawing.Size(162, 22);
            this.miSave.Text = "Сохранить как...";
            // 
            // miDefault
            // 
            this.miDefault.Name = "miDefault";
            this.miDefault.Size = new System.Drawing.Size(162, 22);
            this.miDefault.Text = "По умолчанию";
            // 
            // miExit
            // 
            this.miExit.Name = "miExit";
            this.miExit.Size = new System.Drawing.Size(162, 22);
            this.miExit.Text = "Выход";
            // 
            // miHelp
            // 
            this.miHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miAbout});
            this.miHelp.Name = "miHelp";
            this.miHelp.Size = new System.Drawing.Size(65, 20);
            this.miHelp.Text = "Справка";
            // 
            // miAbout
            // 
            this.miAbout.Name = "miAbout";
            this.miAbout.Size = new System.Drawing.Size(158, 22);
            this.miAbout.Text = "О программе...";
            // 
            // miToggleConnectionPanel
            // 
            this.miToggleConnectionPanel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.miToggleConnectionPanel.Font = new System.Drawing.Font("Marlett", 7F);
            this.miToggleConnectionPanel.Name = "miToggleConnectionPanel";
            this.miToggleConnectionPanel.Padding = new System.Windows.Forms.Padding(2);
            this.miToggleConnectionPanel.Size = new System.Drawing.Size(23, 20);
            this.miToggleConnectionPanel.Text = "5";
            this.miToggleConnectionPanel.ToolTipText = "Панель подключения";
            // 
            // statusStrip
            // 
            this.statusStrip.BackColor = System.Drawing.Color.Transparent;
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lStatus});
            this.statusStrip.Location = new System.Drawing.Point(0, 621);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.statusStrip.Size = new System.Drawing.Size(751, 22);
            this.statusStrip.TabIndex = 4;
            this.statusStrip.Text = "statusStrip1";
            // 
            // pLed
            // 
            this.pLed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pLed.IndicatorVersionNumber = 0;
            this.pLed.Location = new System.Drawing.Point(0, 182);
            this.pLed.Name = "pLed";
            this.pLed.Size = new System.Drawing.Size(751, 439);
            this.pLed.TabIndex = 3;
            this.pLed.Visible = false;
            // 
            // pTouch
            // 
            this.pTouch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pTouch.Location = new System.Drawing.Point(0, 182);
            this.pTouch.Name = "pTouch";
            this.pTouch.Size = new System.Drawing.Size(751, 439);
            this.pTouch.TabIndex = 3;
            this.pTouch.Visible = false;
            // 
            // pMimic
            // 
            this.pMimic.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pMimic.IndicatorVersionNumber = 0;
            this.pMimic.Location = new System.Drawing.Point(0, 182);
            this.pMimic.Name = "pMimic";
            this.pMimic.Size = new System.Drawing.Size(751, 439);
            this.pMimic.TabIndex = 3;
            // 
            // pView
            // 
            this.pView.BackColor = System.Drawing.SystemColors.Control;
            this.pView.Dock = System.Windows.Forms.DockStyle.Top;
            this.pView.Location = new System.Drawing.Point(0, 149);
            this.pView.Name = "pView";
            this.pView.Size = new System.Drawing.Size(751, 33);
            this.pView.TabIndex = 2;
            this.pView.View = IED.IndicatorModel.Full2;
            // 
            // pConnection
            // 
            this.pConnection.AutoConnect = false;
            this.pConnection.Dock = System.Windows.Forms.DockStyle.Top;
            this.pConnection.Location = new System.Drawing.Point(0, 24);
            this.pConnection.MinimumSize = new System.Drawing.Size(592, 125);
            this.pConnection.Name = "pConnection";
            this.pConnection.Size = new System.Drawing.Size(751, 125);
            this.pConnection.TabIndex = 1;
            // 
            // lStatus
            // 
            this.lStatus.Name = "lStatus";
            this.lStatus.Size = new System.Drawing.Size(20, 0);
            // 
            // MainForm
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(751, 643);
            this.Controls.Add(this.pLed);
            this.Controls.Add(this.pTouch);
            this.Controls.Add(this.pMimic);
            this.Controls.Add(this.pView);
            this.Controls.Add(this.pConnection);
            this.Controls.Add(this.menuStrip);
            this.Controls.Add(this.statusStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "MainForm";
            this.Text = "Конфигуратор МИ";
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem miFile;
        private System.Windows.Forms.ToolStripMenuItem miExit;
        private System.Windows.Forms.ToolStripMenuItem miHelp;
        private System.Windows.Forms.ToolStripMenuItem miAbout;
        private ConnectionPanel pConnection;
        private LedConfigurationPanel pLed;
        private TouchConfigurationPanel pTouch;
        private MimicConfigurationPanel pMimic;
        private System.Windows.Forms.StatusStrip statusStrip;
        private SolvoZa.StatusLabel lStatus;
        private ViewPanel pView;
        private System.Windows.Forms.ToolStripMenuItem miOpen;
        private System.Windows.Forms.ToolStripMenuItem miSave;
        private System.Windows.Forms.ToolStripMenuItem miDefault;
        private System.Windows.Forms.ToolStripMenuItem miToggleConnectionPanel;
    }
}
