/*
 * Lets the user browse the organizational units of Active Directory in a tree. The constructor
 * builds the controls, binds the workstation's domain, reads its default naming context and adds
 * one root node; that node's Tag holds the DirectoryEntry for the context. Selecting a node
 * rebuilds its children from that entry's children and adds nodes only for organizational units.
 * Each new node is tagged with its own entry, so later selections descend further. Directory
 * errors appear in a message box.
 */
using System;
using System.ComponentModel;
using System.DirectoryServices;
using System.Drawing;
using System.Windows.Forms;

namespace PrinoVex.ExportMigration
{
    public class FrmAD : Form
    {
        private IContainer components = null;
        private TreeView treeView1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.Location = new System.Drawing.Point(0, 0);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(292, 273);
            this.treeView1.TabIndex = 0;
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // FrmAD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Controls.Add(this.treeView1);
            this.Name = "FrmAD";
            this.Text = "FrmADcs";
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// InitializeComponent must run first because LoadDomainRoot adds a node to treeView1.
        /// </summary>
        public FrmAD()
        {
            InitializeComponent();
            LoadDomainRoot();
        }
        private void LoadDomainRoot()
        {
            // A directory failure leaves the tree empty and is shown, as in treeView1_AfterSelect.
            try
            {

                // Mono cannot bind serverless paths: the workstation's domain is bound instead.
                string domain = new DomainBrowsing.DomainHelper().GetDomainName();
                DirectoryEntry rootDse = new DirectoryEntry("LDAP://" + domain);
                DirectoryEntry domainEntry = new DirectoryEntry("LDAP://" + domain + "/" + (string)rootDse.Properties["defaultNamingContext"].Value);

                // The root node's text is the naming-context string itself.
                TreeNode node = new TreeNode((string)rootDse.Properties["defaultNamingContext"].Value);
                node.Tag = domainEntry;
                treeView1.Nodes.Add(node);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            DirectoryEntry entry;
            // A node with no DirectoryEntry tag is ignored.
            entry = (DirectoryEntry)e.Node.Tag;
            if (entry == null)
            {
                return;
            }
            try
            {
                TreeNode node;
                // The children are listed anew each time the node is selected.
                e.Node.Nodes.Clear();
                foreach (DirectoryEntry child in entry.Children)
                {
                    node = null;
                    // Lower-casing makes the class-name match ignore case; users and every other
                    // class get no node.
                    switch (child.SchemaClassName.ToLower())
                    {
                        case ("organizationalunit"):
                            node = new TreeNode((string)child.Properties["name"].Value);
                            node.Tag = child;


                            e.Node.Nodes.Add(node);

                            break;
                        case ("user"):
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            // Runs even after an error, so any children added before the failure are still shown.
            e.Node.Expand();
        }
    }
}
