/*
 * Drop-down panel for picking a font style and size, seeded from an existing font or, when there
 * is none, from the project-wide size. GetFont turns the current choices into a new font. When
 * Clear Font is ticked it returns null instead, so the caller can remove the font altogether.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ExplorerInfrastructure;

namespace BaseTypesLib.UiTypeEditors
{
    public class FontControl : UserControl
    {
        private Label label1;
        private Label label2;
        private ComboBox cbStyle;
        private NumericUpDown nudSize;
        private CheckBox chkClear;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public FontControl(BaseTypesLib.Model.Fonts.Font font)
            : base()
        {
            InitializeComponent();
            InitWithFont(font);
        }

        private void InitWithFont(BaseTypesLib.Model.Fonts.Font font)
        {
            // With no font, the first listed style is picked and the project size is used. The
            // size box accepts 8 through 50, and a value outside that range makes the Value setter
            // throw.
            if (font == null)
            {
                this.cbStyle.SelectedIndex = 0;
                var projInfo = ProjectInfo.GetInstance();
                this.nudSize.Value = (decimal)projInfo.FontSize;
            }
            else
            {
                this.nudSize.Value = (decimal)font.Height;
                // The style is matched by its name against the listed strings.
                this.cbStyle.SelectedItem = font.Style.ToString();
            }
        }

        public BaseTypesLib.Model.Fonts.Font GetFont()
        {
            // A ticked Clear Font overrides whatever the other controls show.
            if (chkClear.Checked)
                return null;
            // The family is not set, so the returned font carries none; the style is parsed back
            // from the selected string.
            return new BaseTypesLib.Model.Fonts.Font()
            {
                Height = (int)nudSize.Value,
                Style = (BaseTypesLib.Model.Fonts.FieldFontStyle)Enum.Parse(typeof(BaseTypesLib.Model.Fonts.FieldFontStyle), cbStyle.SelectedItem.ToString())
            };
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
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cbStyle = new System.Windows.Forms.ComboBox();
            this.nudSize = new System.Windows.Forms.NumericUpDown();
            this.chkClear = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.nudSize)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(30, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Style";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(27, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Size";
            // 
            // cbStyle
            // 
            this.cbStyle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cbStyle.FormattingEnabled = true;
            this.cbStyle.Items.AddRange(new object[] {
            "Plain",
            "Bold",
            "Italic",
            "Underlined"});
            this.cbStyle.Location = new System.Drawing.Point(39, 3);
            this.cbStyle.Name = "cbStyle";
            this.cbStyle.Size = new System.Drawing.Size(121, 21);
            this.cbStyle.TabIndex = 2;
            // 
            // nudSize
            // 
            this.nudSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.nudSize.Location = new System.Drawing.Point(39, 30);
            this.nudSize.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.nudSize.Minimum = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.nudSize.Name = "nudSize";
            this.nudSize.Size = new System.Drawing.Size(120, 20);
            this.nudSize.TabIndex = 3;
            this.nudSize.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            // 
            // chkClear
            // 
            this.chkClear.AutoSize = true;
            this.chkClear.Location = new System.Drawing.Point(39, 57);
            this.chkClear.Name = "chkClear";
            this.chkClear.Size = new System.Drawing.Size(74, 17);
            this.chkClear.TabIndex = 4;
            this.chkClear.Text = "Clear Font";
            this.chkClear.UseVisualStyleBackColor = true;
            // 
            // FontControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlDark;
            this.Controls.Add(this.chkClear);
            this.Controls.Add(this.nudSize);
            this.Controls.Add(this.cbStyle);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "FontControl";
            this.Size = new System.Drawing.Size(164, 79);
            ((System.ComponentModel.ISupportInitialize)(this.nudSize)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
