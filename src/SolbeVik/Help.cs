/*
 * A centred, fixed tool window whose label and own properties are loaded from its resources.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace SolbeVik
{
    /// <summary>
    /// Technical-support window opened from the main menu; its title and text come from its
    /// resources.
    /// </summary>
    public class Help : Form
    {
        private Label label1;

        public Help()
        {
            this.InitializeComponent();
            // Set after the resources are applied, so these two override whatever the resources
            // gave.
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.StartPosition = FormStartPosition.CenterScreen;
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Help));
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // Help
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.label1);
            this.Name = "Help";
            this.ResumeLayout(false);
        }
    }
}
