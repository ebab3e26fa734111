namespace Aladdin.EMS.SnsConnector.ServerAgent
{
    partial class SnsServerAgentExtensionControl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnRegProfile = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnRegProfile
            // 
            this.btnRegProfile.Location = new System.Drawing.Point(21, 26);
            this.btnRegProfile.Name = "btnRegProfile";
            this.btnRegProfile.Size = new System.Drawing.Size(182, 31);
            this.btnRegProfile.TabIndex = 0;
            this.btnRegProfile.Text = "Регистрация профиля SNS";
            this.btnRegProfile.UseVisualStyleBackColor = true;
            this.btnRegProfile.Click += new System.EventHandler(this.btnRegProfile_Click);
            // 
            // SnsServerAgentExtensionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnRegProfile);
            this.Name = "SnsServerAgentExtensionControl";
            this.Size = new System.Drawing.Size(263, 182);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnRegProfile;
    }
}
