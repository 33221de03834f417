namespace New_Menu_Editor
{
    partial class FormMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBoxSearch = new System.Windows.Forms.TextBox();
            this.listBoxItems = new System.Windows.Forms.ListBox();
            this.listBoxNewMenu = new System.Windows.Forms.ListBox();
            this.buttonAddEmpty = new System.Windows.Forms.Button();
            this.buttonAddTemplate = new System.Windows.Forms.Button();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.buttonExport = new System.Windows.Forms.Button();
            this.buttonExportAll = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textBoxSearch
            // 
            this.textBoxSearch.Location = new System.Drawing.Point(12, 12);
            this.textBoxSearch.Name = "textBoxSearch";
            this.textBoxSearch.Size = new System.Drawing.Size(260, 20);
            this.textBoxSearch.TabIndex = 0;
            this.textBoxSearch.TextChanged += new System.EventHandler(this.textBoxSearch_TextChanged);
            // 
            // listBoxItems
            // 
            this.listBoxItems.FormattingEnabled = true;
            this.listBoxItems.Location = new System.Drawing.Point(12, 38);
            this.listBoxItems.Name = "listBoxItems";
            this.listBoxItems.Size = new System.Drawing.Size(260, 290);
            this.listBoxItems.TabIndex = 1;
            // 
            // listBoxNewMenu
            // 
            this.listBoxNewMenu.FormattingEnabled = true;
            this.listBoxNewMenu.Location = new System.Drawing.Point(402, 38);
            this.listBoxNewMenu.Name = "listBoxNewMenu";
            this.listBoxNewMenu.Size = new System.Drawing.Size(260, 290);
            this.listBoxNewMenu.TabIndex = 7;
            // 
            // buttonAddEmpty
            // 
            this.buttonAddEmpty.Location = new System.Drawing.Point(282, 38);
            this.buttonAddEmpty.Name = "buttonAddEmpty";
            this.buttonAddEmpty.Size = new System.Drawing.Size(110, 23);
            this.buttonAddEmpty.TabIndex = 2;
            this.buttonAddEmpty.Text = "Add empty file";
            this.buttonAddEmpty.UseVisualStyleBackColor = true;
            this.buttonAddEmpty.Click += new System.EventHandler(this.buttonAddEmpty_Click);
            // 
            // buttonAddTemplate
            // 
            this.buttonAddTemplate.Location = new System.Drawing.Point(282, 67);
            this.buttonAddTemplate.Name = "buttonAddTemplate";
            this.buttonAddTemplate.Size = new System.Drawing.Size(110, 23);
            this.buttonAddTemplate.TabIndex = 3;
            this.buttonAddTemplate.Text = "Add template...";
            this.buttonAddTemplate.UseVisualStyleBackColor = true;
            this.buttonAddTemplate.Click += new System.EventHandler(this.buttonAddTemplate_Click);
            // 
            // buttonRemove
            // 
            this.buttonRemove.Location = new System.Drawing.Point(282, 96);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(110, 23);
            this.buttonRemove.TabIndex = 4;
            this.buttonRemove.Text = "Remove";
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // buttonExport
            // 
            this.buttonExport.Location = new System.Drawing.Point(282, 125);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Size = new System.Drawing.Size(110, 23);
            this.buttonExport.TabIndex = 5;
            this.buttonExport.Text = "Export...";
            this.buttonExport.UseVisualStyleBackColor = true;
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // buttonExportAll
            // 
            this.buttonExportAll.Location = new System.Drawing.Point(282, 154);
            this.buttonExportAll.Name = "buttonExportAll";
            this.buttonExportAll.Size = new System.Drawing.Size(110, 23);
            this.buttonExportAll.TabIndex = 6;
            this.buttonExportAll.Text = "Export all...";
            this.buttonExportAll.UseVisualStyleBackColor = true;
            this.buttonExportAll.Click += new System.EventHandler(this.buttonExportAll_Click);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(674, 340);
            this.Controls.Add(this.textBoxSearch);
            this.Controls.Add(this.listBoxItems);
            this.Controls.Add(this.buttonAddEmpty);
            this.Controls.Add(this.buttonAddTemplate);
            this.Controls.Add(this.buttonRemove);
            this.Controls.Add(this.buttonExport);
            this.Controls.Add(this.buttonExportAll);
            this.Controls.Add(this.listBoxNewMenu);
            this.Name = "FormMain";
            this.Text = "New Menu Editor";
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        internal System.Windows.Forms.TextBox textBoxSearch;
        internal System.Windows.Forms.ListBox listBoxItems;
        internal System.Windows.Forms.ListBox listBoxNewMenu;
        internal System.Windows.Forms.Button buttonAddEmpty;
        internal System.Windows.Forms.Button buttonAddTemplate;
        internal System.Windows.Forms.Button buttonRemove;
        internal System.Windows.Forms.Button buttonExport;
        internal System.Windows.Forms.Button buttonExportAll;
    }
}
