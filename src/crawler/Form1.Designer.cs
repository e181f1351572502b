namespace crawler
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.crawlButton = new System.Windows.Forms.Button();
            this.tabs = new System.Windows.Forms.TabControl();
            this.threadsTab = new System.Windows.Forms.TabPage();
            this.threadsGrid = new System.Windows.Forms.DataGridView();
            this.threadsTypeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.threadsUriColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.requestsTab = new System.Windows.Forms.TabPage();
            this.requestsGrid = new System.Windows.Forms.DataGridView();
            this.resultsTab = new System.Windows.Forms.TabPage();
            this.resultsGrid = new System.Windows.Forms.DataGridView();
            this.resultsTypeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.resultsInfoColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.frontierTab = new System.Windows.Forms.TabPage();
            this.frontierGrid = new System.Windows.Forms.DataGridView();
            this.frontierTypeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.frontierUriColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.visitedTab = new System.Windows.Forms.TabPage();
            this.visitedGrid = new System.Windows.Forms.DataGridView();
            this.visitedTypeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.visitedUriColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pageUri = new System.Windows.Forms.ComboBox();
            this.stopButton = new System.Windows.Forms.Button();
            this.resetButton = new System.Windows.Forms.Button();
            this.requestsTypeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.requestsUriColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.requestsAgentColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabs.SuspendLayout();
            this.threadsTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.threadsGrid)).BeginInit();
            this.requestsTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.requestsGrid)).BeginInit();
            this.resultsTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.resultsGrid)).BeginInit();
            this.frontierTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.frontierGrid)).BeginInit();
            this.visitedTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.visitedGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // crawlButton
            // 
            this.crawlButton.Location = new System.Drawing.Point(10, 39);
            this.crawlButton.Name = "crawlButton";
            this.crawlButton.Size = new System.Drawing.Size(75, 23);
            this.crawlButton.TabIndex = 0;
            this.crawlButton.Text = "Crawl";
            this.crawlButton.UseVisualStyleBackColor = true;
            this.crawlButton.Click += new System.EventHandler(this.crawlButton_Click);
            // 
            // tabs
            // 
            this.tabs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabs.Controls.Add(this.threadsTab);
            this.tabs.Controls.Add(this.requestsTab);
            this.tabs.Controls.Add(this.resultsTab);
            this.tabs.Controls.Add(this.frontierTab);
            this.tabs.Controls.Add(this.visitedTab);
            this.tabs.Location = new System.Drawing.Point(0, 77);
            this.tabs.Name = "tabs";
            this.tabs.SelectedIndex = 0;
            this.tabs.Size = new System.Drawing.Size(492, 466);
            this.tabs.TabIndex = 2;
            // 
            // threadsTab
            // 
            this.threadsTab.Controls.Add(this.threadsGrid);
            this.threadsTab.Location = new System.Drawing.Point(4, 22);
            this.threadsTab.Name = "threadsTab";
            this.threadsTab.Padding = new System.Windows.Forms.Padding(3);
            this.threadsTab.Size = new System.Drawing.Size(484, 440);
            this.threadsTab.TabIndex = 0;
            this.threadsTab.Text = "Threads";
            this.threadsTab.UseVisualStyleBackColor = true;
            // 
            // threadsGrid
            // 
            this.threadsGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.threadsGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.threadsGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.threadsTypeColumn,
            this.threadsUriColumn});
            this.threadsGrid.Location = new System.Drawing.Point(8, 6);
            this.threadsGrid.Name = "threadsGrid";
            this.threadsGrid.Size = new System.Drawing.Size(468, 426);
            this.threadsGrid.TabIndex = 0;
            // 
            // threadsTypeColumn
            // 
            this.threadsTypeColumn.HeaderText = "Type";
            this.threadsTypeColumn.Name = "threadsTypeColumn";
            // 
            // threadsUriColumn
            // 
            this.threadsUriColumn.HeaderText = "Uri";
            this.threadsUriColumn.Name = "threadsUriColumn";
            this.threadsUriColumn.Width = 200;
            // 
            // requestsTab
            // 
            this.requestsTab.Controls.Add(this.requestsGrid);
            this.requestsTab.Location = new System.Drawing.Point(4, 22);
            this.requestsTab.Name = "requestsTab";
            this.requestsTab.Padding = new System.Windows.Forms.Padding(3);
            this.requestsTab.Size = new System.Drawing.Size(484, 440);
            this.requestsTab.TabIndex = 1;
            this.requestsTab.Text = "Requests";
            this.requestsTab.UseVisualStyleBackColor = true;
            // 
            // requestsGrid
            // 
            this.requestsGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.requestsGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.requestsGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.requestsTypeColumn,
            this.requestsUriColumn,
            this.requestsAgentColumn});
            this.requestsGrid.Location = new System.Drawing.Point(8, 6);
            this.requestsGrid.Name = "requestsGrid";
            this.requestsGrid.Size = new System.Drawing.Size(468, 426);
            this.requestsGrid.TabIndex = 0;
            // 
            // resultsTab
            // 
            this.resultsTab.Controls.Add(this.resultsGrid);
            this.resultsTab.Location = new System.Drawing.Point(4, 22);
            this.resultsTab.Name = "resultsTab";
            this.resultsTab.Size = new System.Drawing.Size(484, 440);
            this.resultsTab.TabIndex = 2;
            this.resultsTab.Text = "Results";
            this.resultsTab.UseVisualStyleBackColor = true;
            // 
            // resultsGrid
            // 
            this.resultsGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.resultsGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.resultsGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.resultsTypeColumn,
            this.resultsInfoColumn});
            this.resultsGrid.Location = new System.Drawing.Point(8, 6);
            this.resultsGrid.Name = "resultsGrid";
            this.resultsGrid.Size = new System.Drawing.Size(468, 426);
            this.resultsGrid.TabIndex = 0;
            // 
            // resultsTypeColumn
            // 
            this.resultsTypeColumn.HeaderText = "Type";
            this.resultsTypeColumn.Name = "resultsTypeColumn";
            // 
            // resultsInfoColumn
            // 
            this.resultsInfoColumn.HeaderText = "Info";
            this.resultsInfoColumn.Name = "resultsInfoColumn";
            this.resultsInfoColumn.Width = 200;
            // 
            // frontierTab
            // 
            this.frontierTab.Controls.Add(this.frontierGrid);
            this.frontierTab.Location = new System.Drawing.Point(4, 22);
            this.frontierTab.Name = "frontierTab";
            this.frontierTab.Padding = new System.Windows.Forms.Padding(3);
            this.frontierTab.Size = new System.Drawing.Size(484, 440);
            this.frontierTab.TabIndex = 3;
            this.frontierTab.Text = "Frontier";
            this.frontierTab.UseVisualStyleBackColor = true;
            // 
            // frontierGrid
            // 
            this.frontierGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.frontierGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.frontierGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.frontierTypeColumn,
            this.frontierUriColumn});
            this.frontierGrid.Location = new System.Drawing.Point(8, 6);
            this.frontierGrid.Name = "frontierGrid";
            this.frontierGrid.Size = new System.Drawing.Size(468, 426);
            this.frontierGrid.TabIndex = 0;
            // 
            // frontierTypeColumn
            // 
            this.frontierTypeColumn.HeaderText = "Type";
            this.frontierTypeColumn.Name = "frontierTypeColumn";
            // 
            // frontierUriColumn
            // 
            this.frontierUriColumn.HeaderText = "Uri";
            this.frontierUriColumn.Name = "frontierUriColumn";
            this.frontierUriColumn.Width = 200;
            // 
            // visitedTab
            // 
            this.visitedTab.Controls.Add(this.visitedGrid);
            this.visitedTab.Location = new System.Drawing.Point(4, 22);
            this.visitedTab.Name = "visitedTab";
            this.visitedTab.Padding = new System.Windows.Forms.Padding(3);
            this.visitedTab.Size = new System.Drawing.Size(484, 440);
            this.visitedTab.TabIndex = 4;
            this.visitedTab.Text = "Visited";
            this.visitedTab.UseVisualStyleBackColor = true;
            // 
            // visitedGrid
            // 
            this.visitedGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.visitedGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.visitedGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.visitedTypeColumn,
            this.visitedUriColumn});
            this.visitedGrid.Location = new System.Drawing.Point(8, 6);
            this.visitedGrid.Name = "visitedGrid";
            this.visitedGrid.Size = new System.Drawing.Size(468, 426);
            this.visitedGrid.TabIndex = 1;
            // 
            // visitedTypeColumn
            // 
            this.visitedTypeColumn.HeaderText = "Type";
            this.visitedTypeColumn.Name = "visitedTypeColumn";
            // 
            // visitedUriColumn
            // 
            this.visitedUriColumn.HeaderText = "Uri";
            this.visitedUriColumn.Name = "visitedUriColumn";
            this.visitedUriColumn.Width = 200;
            // 
            // pageUri
            // 
            this.pageUri.FormattingEnabled = true;
            this.pageUri.Items.AddRange(new object[] {
            "http://localsite.example/",
            "http://projectsite.example/",
            "http://homesite.example/"});
            this.pageUri.Location = new System.Drawing.Point(10, 12);
            this.pageUri.Name = "pageUri";
            this.pageUri.Size = new System.Drawing.Size(470, 21);
            this.pageUri.TabIndex = 3;
            this.pageUri.Text = "http://localsite.example/";
            // 
            // stopButton
            // 
            this.stopButton.Location = new System.Drawing.Point(91, 39);
            this.stopButton.Name = "stopButton";
            this.stopButton.Size = new System.Drawing.Size(75, 23);
            this.stopButton.TabIndex = 4;
            this.stopButton.Text = "Stop";
            this.stopButton.UseVisualStyleBackColor = true;
            this.stopButton.Click += new System.EventHandler(this.stopButton_Click);
            // 
            // resetButton
            // 
            this.resetButton.Location = new System.Drawing.Point(405, 39);
            this.resetButton.Name = "resetButton";
            this.resetButton.Size = new System.Drawing.Size(75, 23);
            this.resetButton.TabIndex = 5;
            this.resetButton.Text = "Reset";
            this.resetButton.UseVisualStyleBackColor = true;
            this.resetButton.Click += new System.EventHandler(this.resetButton_Click);
            // 
            // requestsTypeColumn
            // 
            this.requestsTypeColumn.HeaderText = "Type";
            this.requestsTypeColumn.Name = "requestsTypeColumn";
            // 
            // requestsUriColumn
            // 
            this.requestsUriColumn.HeaderText = "Uri";
            this.requestsUriColumn.Name = "requestsUriColumn";
            this.requestsUriColumn.Width = 200;
            // 
            // requestsAgentColumn
            // 
            this.requestsAgentColumn.HeaderText = "Agent";
            this.requestsAgentColumn.Name = "requestsAgentColumn";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(492, 543);
            this.Controls.Add(this.resetButton);
            this.Controls.Add(this.stopButton);
            this.Controls.Add(this.pageUri);
            this.Controls.Add(this.tabs);
            this.Controls.Add(this.crawlButton);
            this.Name = "Form1";
            this.Text = "Crawler";
            this.tabs.ResumeLayout(false);
            this.threadsTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.threadsGrid)).EndInit();
            this.requestsTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.requestsGrid)).EndInit();
            this.resultsTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.resultsGrid)).EndInit();
            this.frontierTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.frontierGrid)).EndInit();
            this.visitedTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.visitedGrid)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button crawlButton;
        private System.Windows.Forms.TabControl tabs;
        private System.Windows.Forms.TabPage threadsTab;
        private System.Windows.Forms.TabPage requestsTab;
        private System.Windows.Forms.DataGridView threadsGrid;
        private System.Windows.Forms.ComboBox pageUri;
        private System.Windows.Forms.Button stopButton;
        private System.Windows.Forms.DataGridView requestsGrid;
        private System.Windows.Forms.TabPage resultsTab;
        private System.Windows.Forms.Button resetButton;
        private System.Windows.Forms.DataGridViewTextBoxColumn threadsTypeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn threadsUriColumn;
        private System.Windows.Forms.DataGridView resultsGrid;
        private System.Windows.Forms.DataGridViewTextBoxColumn resultsTypeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn resultsInfoColumn;
        private System.Windows.Forms.TabPage frontierTab;
        private System.Windows.Forms.DataGridView frontierGrid;
        private System.Windows.Forms.TabPage visitedTab;
        private System.Windows.Forms.DataGridView visitedGrid;
        private System.Windows.Forms.DataGridViewTextBoxColumn frontierTypeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn frontierUriColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn visitedTypeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn visitedUriColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn requestsTypeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn requestsUriColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn requestsAgentColumn;
    }
}
