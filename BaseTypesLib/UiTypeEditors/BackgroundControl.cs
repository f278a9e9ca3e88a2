using System;
using System.Windows.Forms;
using BaseTypesLib.Model.Backgrounds;

namespace BaseTypesLib.UiTypeEditors
{
    /// <summary>
    /// Drop-down content for editing a background: the kind is picked from a list, no background
    /// among them, and the values of that kind are set in the grid below it.
    /// </summary>
    public class BackgroundControl : UserControl
    {
        private ComboBox cbKind;
        private PropertyGrid pgValues;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public BackgroundControl(Background background)
            : base()
        {
            InitializeComponent();
            InitWithBackground(background);
        }

        private void InitWithBackground(Background background)
        {
            // Every kind is offered as a new background, listed under its ToString name.
            this.cbKind.Items.AddRange(new object[] {
            "None",
            new SolidColorBackground(),
            new TransparentColorBackground(),
            new LinearGradientBackground(),
            new ImageBackground()});
            this.cbKind.SelectedIndex = 0;

            if (background == null)
                return;

            // The edited background is copied through its XML into the slot of its kind, so the
            // result is a new object and the property grid sees the value change.
            var copy = Background.FromXml(background.GetXml());
            for (int i = 0; i < this.cbKind.Items.Count; i++)
            {
                if (this.cbKind.Items[i].GetType() == copy.GetType())
                {
                    this.cbKind.Items[i] = copy;
                    this.cbKind.SelectedIndex = i;
                }
            }
        }

        /// <summary>
        /// Returns null when None is picked.
        /// </summary>
        public Background GetBackground()
        {
            return this.cbKind.SelectedItem as Background;
        }

        private void cbKind_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.pgValues.SelectedObject = this.cbKind.SelectedItem as Background;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed;otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cbKind = new System.Windows.Forms.ComboBox();
            this.pgValues = new System.Windows.Forms.PropertyGrid();
            this.SuspendLayout();
            // 
            // cbKind
            // 
            this.cbKind.Dock = System.Windows.Forms.DockStyle.Top;
            this.cbKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbKind.Name = "cbKind";
            this.cbKind.TabIndex = 0;
            this.cbKind.SelectedIndexChanged += new System.EventHandler(this.cbKind_SelectedIndexChanged);
            // 
            // pgValues
            // 
            this.pgValues.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pgValues.HelpVisible = false;
            this.pgValues.Name = "pgValues";
            this.pgValues.TabIndex = 1;
            this.pgValues.ToolbarVisible = false;
            // 
            // BackgroundControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pgValues);
            this.Controls.Add(this.cbKind);
            this.Name = "BackgroundControl";
            this.Size = new System.Drawing.Size(240, 180);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
