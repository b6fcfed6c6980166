namespace Overlay2ShapeFile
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxInputLoc = new System.Windows.Forms.TextBox();
            this.buttonBrowseInput = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxOutputLoc = new System.Windows.Forms.TextBox();
            this.buttonBrowseOutput = new System.Windows.Forms.Button();
            this.checkBoxCreateOutputFolder = new System.Windows.Forms.CheckBox();
            this.checkBoxOverwriteFiles = new System.Windows.Forms.CheckBox();
            this.textBoxStatus = new System.Windows.Forms.TextBox();
            this.buttonGo = new System.Windows.Forms.Button();
            this.buttonExit = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButtonConvertFolder = new System.Windows.Forms.RadioButton();
            this.radioButtonConvertFiles = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.checkBoxUseDos83 = new System.Windows.Forms.CheckBox();
            this.checkBoxZipResults = new System.Windows.Forms.CheckBox();
            this.checkBoxCombineFeatures = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.radioButtonNoCompression = new System.Windows.Forms.RadioButton();
            this.radioButtonMaxCompression = new System.Windows.Forms.RadioButton();
            this.radioButtonNormalCompression = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 56);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(106, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Input File(s)/Folder(s)";
            // 
            // textBoxInputLoc
            // 
            this.textBoxInputLoc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxInputLoc.Location = new System.Drawing.Point(16, 84);
            this.textBoxInputLoc.Multiline = true;
            this.textBoxInputLoc.Name = "textBoxInputLoc";
            this.textBoxInputLoc.Size = new System.Drawing.Size(555, 87);
            this.textBoxInputLoc.TabIndex = 1;
            this.textBoxInputLoc.WordWrap = false;
            // 
            // buttonBrowseInput
            // 
            this.buttonBrowseInput.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonBrowseInput.Location = new System.Drawing.Point(496, 51);
            this.buttonBrowseInput.Name = "buttonBrowseInput";
            this.buttonBrowseInput.Size = new System.Drawing.Size(75, 23);
            this.buttonBrowseInput.TabIndex = 2;
            this.buttonBrowseInput.Text = "Browse...";
            this.buttonBrowseInput.UseVisualStyleBackColor = true;
            this.buttonBrowseInput.Click += new System.EventHandler(this.buttonBrowseInput_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 74);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(71, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Output Folder";
            // 
            // textBoxOutputLoc
            // 
            this.textBoxOutputLoc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxOutputLoc.Location = new System.Drawing.Point(98, 71);
            this.textBoxOutputLoc.Name = "textBoxOutputLoc";
            this.textBoxOutputLoc.Size = new System.Drawing.Size(314, 20);
            this.textBoxOutputLoc.TabIndex = 4;
            this.textBoxOutputLoc.WordWrap = false;
            // 
            // buttonBrowseOutput
            // 
            this.buttonBrowseOutput.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonBrowseOutput.Location = new System.Drawing.Point(446, 64);
            this.buttonBrowseOutput.Name = "buttonBrowseOutput";
            this.buttonBrowseOutput.Size = new System.Drawing.Size(75, 23);
            this.buttonBrowseOutput.TabIndex = 5;
            this.buttonBrowseOutput.Text = "Browse...";
            this.buttonBrowseOutput.UseVisualStyleBackColor = true;
            this.buttonBrowseOutput.Click += new System.EventHandler(this.buttonBrowseOutput_Click);
            // 
            // checkBoxCreateOutputFolder
            // 
            this.checkBoxCreateOutputFolder.AutoSize = true;
            this.checkBoxCreateOutputFolder.Checked = true;
            this.checkBoxCreateOutputFolder.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxCreateOutputFolder.Location = new System.Drawing.Point(11, 19);
            this.checkBoxCreateOutputFolder.Name = "checkBoxCreateOutputFolder";
            this.checkBoxCreateOutputFolder.Size = new System.Drawing.Size(185, 17);
            this.checkBoxCreateOutputFolder.TabIndex = 6;
            this.checkBoxCreateOutputFolder.Text = "Create Output Folder if Necessary";
            this.checkBoxCreateOutputFolder.UseVisualStyleBackColor = true;
            // 
            // checkBoxOverwriteFiles
            // 
            this.checkBoxOverwriteFiles.AutoSize = true;
            this.checkBoxOverwriteFiles.Location = new System.Drawing.Point(11, 42);
            this.checkBoxOverwriteFiles.Name = "checkBoxOverwriteFiles";
            this.checkBoxOverwriteFiles.Size = new System.Drawing.Size(134, 17);
            this.checkBoxOverwriteFiles.TabIndex = 7;
            this.checkBoxOverwriteFiles.Text = "Overwrite Existing Files";
            this.checkBoxOverwriteFiles.UseVisualStyleBackColor = true;
            // 
            // textBoxStatus
            // 
            this.textBoxStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxStatus.Location = new System.Drawing.Point(13, 406);
            this.textBoxStatus.MaxLength = 2000000;
            this.textBoxStatus.Multiline = true;
            this.textBoxStatus.Name = "textBoxStatus";
            this.textBoxStatus.ReadOnly = true;
            this.textBoxStatus.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxStatus.Size = new System.Drawing.Size(608, 129);
            this.textBoxStatus.TabIndex = 8;
            // 
            // buttonGo
            // 
            this.buttonGo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonGo.Location = new System.Drawing.Point(467, 541);
            this.buttonGo.Name = "buttonGo";
            this.buttonGo.Size = new System.Drawing.Size(75, 23);
            this.buttonGo.TabIndex = 9;
            this.buttonGo.Text = "Convert";
            this.buttonGo.UseVisualStyleBackColor = true;
            this.buttonGo.Click += new System.EventHandler(this.buttonGo_Click);
            // 
            // buttonExit
            // 
            this.buttonExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonExit.Location = new System.Drawing.Point(548, 541);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(75, 23);
            this.buttonExit.TabIndex = 11;
            this.buttonExit.Text = "Exit";
            this.buttonExit.UseVisualStyleBackColor = true;
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.radioButtonConvertFolder);
            this.groupBox1.Controls.Add(this.radioButtonConvertFiles);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.textBoxInputLoc);
            this.groupBox1.Controls.Add(this.buttonBrowseInput);
            this.groupBox1.Location = new System.Drawing.Point(13, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(607, 190);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Input Information";
            // 
            // radioButtonConvertFolder
            // 
            this.radioButtonConvertFolder.AutoSize = true;
            this.radioButtonConvertFolder.Location = new System.Drawing.Point(110, 27);
            this.radioButtonConvertFolder.Name = "radioButtonConvertFolder";
            this.radioButtonConvertFolder.Size = new System.Drawing.Size(124, 17);
            this.radioButtonConvertFolder.TabIndex = 1;
            this.radioButtonConvertFolder.Text = "Convert Entire Folder";
            this.toolTip1.SetToolTip(this.radioButtonConvertFolder, "Specifying this will cause all the files in an entire folder to be processed.");
            this.radioButtonConvertFolder.UseVisualStyleBackColor = true;
            this.radioButtonConvertFolder.CheckedChanged += new System.EventHandler(this.radioButtonConvertFolder_CheckedChanged);
            // 
            // radioButtonConvertFiles
            // 
            this.radioButtonConvertFiles.AutoSize = true;
            this.radioButtonConvertFiles.Checked = true;
            this.radioButtonConvertFiles.Location = new System.Drawing.Point(7, 27);
            this.radioButtonConvertFiles.Name = "radioButtonConvertFiles";
            this.radioButtonConvertFiles.Size = new System.Drawing.Size(92, 17);
            this.radioButtonConvertFiles.TabIndex = 0;
            this.radioButtonConvertFiles.TabStop = true;
            this.radioButtonConvertFiles.Text = "Convert File(s)";
            this.toolTip1.SetToolTip(this.radioButtonConvertFiles, "This selection causes matching files in the specified location to be processed. Wildcards * and ? can be used.to specify filenames.");
            this.radioButtonConvertFiles.UseVisualStyleBackColor = true;
            this.radioButtonConvertFiles.CheckedChanged += new System.EventHandler(this.radioButtonConvertFiles_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.radioButtonNormalCompression);
            this.groupBox2.Controls.Add(this.radioButtonMaxCompression);
            this.groupBox2.Controls.Add(this.radioButtonNoCompression);
            this.groupBox2.Controls.Add(this.checkBoxUseDos83);
            this.groupBox2.Controls.Add(this.checkBoxZipResults);
            this.groupBox2.Controls.Add(this.checkBoxCombineFeatures);
            this.groupBox2.Controls.Add(this.checkBoxCreateOutputFolder);
            this.groupBox2.Controls.Add(this.checkBoxOverwriteFiles);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.buttonBrowseOutput);
            this.groupBox2.Controls.Add(this.textBoxOutputLoc);
            this.groupBox2.Location = new System.Drawing.Point(11, 208);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(607, 192);
            this.groupBox2.TabIndex = 13;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Output Information";
            // 
            // checkBoxUseDos83
            // 
            this.checkBoxUseDos83.AutoSize = true;
            this.checkBoxUseDos83.Location = new System.Drawing.Point(11, 166);
            this.checkBoxUseDos83.Name = "checkBoxUseDos83";
            this.checkBoxUseDos83.Size = new System.Drawing.Size(430, 17);
            this.checkBoxUseDos83.TabIndex = 10;
            this.checkBoxUseDos83.Text = "Create DOS 8.3 Compatible Filenames (Useful for editing DBF using Microsoft Access)";
            this.toolTip1.SetToolTip(this.checkBoxUseDos83, "Microsoft Access cannot edit DBF files unless they conform to the DOS 8.3 file format.");
            this.checkBoxUseDos83.UseVisualStyleBackColor = true;
            // 
            // checkBoxZipResults
            // 
            this.checkBoxZipResults.AutoSize = true;
            this.checkBoxZipResults.Location = new System.Drawing.Point(11, 136);
            this.checkBoxZipResults.Name = "checkBoxZipResults";
            this.checkBoxZipResults.Size = new System.Drawing.Size(144, 17);
            this.checkBoxZipResults.TabIndex = 9;
            this.checkBoxZipResults.Text = "Zip Resultant ShapeFiles";
            this.toolTip1.SetToolTip(this.checkBoxZipResults, "Creating ShapeFiles from an overlay file can result in many files being created. Checking this will cause a zipfile to be generated for each overlay file processed.");
            this.checkBoxZipResults.UseVisualStyleBackColor = true;
            // 
            // checkBoxCombineFeatures
            // 
            this.checkBoxCombineFeatures.AutoSize = true;
            this.checkBoxCombineFeatures.Checked = true;
            this.checkBoxCombineFeatures.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxCombineFeatures.Location = new System.Drawing.Point(11, 107);
            this.checkBoxCombineFeatures.Name = "checkBoxCombineFeatures";
            this.checkBoxCombineFeatures.Size = new System.Drawing.Size(237, 17);
            this.checkBoxCombineFeatures.TabIndex = 8;
            this.checkBoxCombineFeatures.Text = "Combine Like Features Into Single ShapeFile";
            this.toolTip1.SetToolTip(this.checkBoxCombineFeatures, resources.GetString("checkBoxCombineFeatures.ToolTip"));
            this.checkBoxCombineFeatures.UseVisualStyleBackColor = true;
            // 
            // radioButtonNoCompression
            // 
            this.radioButtonNoCompression.AutoSize = true;
            this.radioButtonNoCompression.Location = new System.Drawing.Point(195, 136);
            this.radioButtonNoCompression.Name = "radioButtonNoCompression";
            this.radioButtonNoCompression.Size = new System.Drawing.Size(102, 17);
            this.radioButtonNoCompression.TabIndex = 11;
            this.radioButtonNoCompression.Text = "No Compression";
            this.toolTip1.SetToolTip(this.radioButtonNoCompression, "This just uses the zip file as a container with no compression. ");
            this.radioButtonNoCompression.UseVisualStyleBackColor = true;
            // 
            // radioButtonMaxCompression
            // 
            this.radioButtonMaxCompression.AutoSize = true;
            this.radioButtonMaxCompression.Location = new System.Drawing.Point(388, 136);
            this.radioButtonMaxCompression.Name = "radioButtonMaxCompression";
            this.radioButtonMaxCompression.Size = new System.Drawing.Size(132, 17);
            this.radioButtonMaxCompression.TabIndex = 12;
            this.radioButtonMaxCompression.Text = "Maximum Compression";
            this.toolTip1.SetToolTip(this.radioButtonMaxCompression, "Zips the file for maximum disk space savings which may incur a performance cost");
            this.radioButtonMaxCompression.UseVisualStyleBackColor = true;
            // 
            // radioButtonNormalCompression
            // 
            this.radioButtonNormalCompression.AutoSize = true;
            this.radioButtonNormalCompression.Checked = true;
            this.radioButtonNormalCompression.Location = new System.Drawing.Point(314, 136);
            this.radioButtonNormalCompression.Name = "radioButtonNormalCompression";
            this.radioButtonNormalCompression.Size = new System.Drawing.Size(58, 17);
            this.radioButtonNormalCompression.TabIndex = 13;
            this.radioButtonNormalCompression.TabStop = true;
            this.radioButtonNormalCompression.Text = "Normal";
            this.toolTip1.SetToolTip(this.radioButtonNormalCompression, "Compresses the file(s) with bias toward performance as opposed to saving disk space.");
            this.radioButtonNormalCompression.UseVisualStyleBackColor = true;
            // 
            // Form1
            // 
            this.AcceptButton = this.buttonGo;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonExit;
            this.ClientSize = new System.Drawing.Size(633, 576);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonExit);
            this.Controls.Add(this.buttonGo);
            this.Controls.Add(this.textBoxStatus);
            this.Name = "Form1";
            this.Text = "Convert Overlay Files to Shape Files";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxInputLoc;
        private System.Windows.Forms.Button buttonBrowseInput;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxOutputLoc;
        private System.Windows.Forms.Button buttonBrowseOutput;
        private System.Windows.Forms.CheckBox checkBoxCreateOutputFolder;
        private System.Windows.Forms.CheckBox checkBoxOverwriteFiles;
        private System.Windows.Forms.TextBox textBoxStatus;
        private System.Windows.Forms.Button buttonGo;
        private System.Windows.Forms.Button buttonExit;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioButtonConvertFiles;
        private System.Windows.Forms.RadioButton radioButtonConvertFolder;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox checkBoxCombineFeatures;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.CheckBox checkBoxZipResults;
        private System.Windows.Forms.CheckBox checkBoxUseDos83;
        private System.Windows.Forms.RadioButton radioButtonNormalCompression;
        private System.Windows.Forms.RadioButton radioButtonMaxCompression;
        private System.Windows.Forms.RadioButton radioButtonNoCompression;
    }
}
