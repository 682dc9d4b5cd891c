/*
 * Shows, one list at a time, a document's table-of-contents entries, its text and index fields, or
 * its hyperlinks and linked pictures, in a small semi-transparent pop-up beside the main editor
 * window. Each *_Activate method hides the other two lists and rebuilds its own from tx's text
 * fields, chosen by ID range. It stores each field ID, or each picture's position, in the item's
 * IndentCount, then sizes the window to the widest entry and the number of entries. Activating an
 * item selects that entry in tx, and the shared context menu renames, removes or rebuilds entries
 * in whichever list is visible. SetIndexList and SetTOCList hand the current list contents to
 * callers, so the matching Activate must run first.
 */
using System;
using System.Resources;
using TXTextControl;
using TXTextControl.Windows.Forms;
using System.Drawing.Printing;
using System.Runtime.CompilerServices;

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace RichTextEdiN

{
	public partial class PopUp_Win : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListView listViewTC;

		private System.Windows.Forms.ListView listViewTF;

		private System.Windows.Forms.ListView listViewHP;

		private System.Windows.Forms.ContextMenuStrip contextMenuStripLists;

		private System.Windows.Forms.ToolStripMenuItem renameToolStripMenuItem;

		private System.Windows.Forms.ToolStripMenuItem removeToolStripMenuItem;

		private System.Windows.Forms.Panel panelFieldName;

		private System.Windows.Forms.Button buttonCancelFN;

		private System.Windows.Forms.Label labelFieldName;

		private System.Windows.Forms.Button buttonFieldName;

		private System.Windows.Forms.TextBox textBoxFieldName;

		private System.Windows.Forms.ToolStripMenuItem refreshToolStripMenuItem;

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The editor whose text fields and images fill the lists; it must be assigned before any
		/// Activate, rename, remove or item click, since each of these reads it directly.
		/// </summary>
		public TXTextControl.TextControl tx;

        private System.Windows.Forms.MessageBox AboutBoxL;

        public static System.Drawing.Color Fields_BKGColor;
        public static System.Drawing.Color Fields_TextColor;
        public static System.Drawing.Color Fields_ButActColor;
        public static System.Drawing.Color Fields_ButDownColor;

		/// <summary>
		/// Main window height from the constructor; each Activate stops growing this window once
		/// its height reaches this value minus 120.
		/// </summary>
		private int ValidMainWinWidth;

		private int ValidMainWinHeight;

		private int ValidLocX;

		private int ValidLocY;

		/// <summary>
		/// Window size minus list size as laid out by the designer; the Activate methods add the
		/// width back on, so the measured width goes to the list and not to the frame.
		/// </summary>
		private int DiffWidth;

		private int DiffHeight;

		/// <summary>
		/// The field being renamed: set by renameToolStripMenuItem_Click and read when OK is
		/// clicked on the name panel.
		/// </summary>
		private TXTextControl.TextField ActTextfield1;

		/// <summary>
		/// Length in characters of the longest entry SetIndexList returned, or 0 when it found
		/// none.
		/// </summary>
		public int PassWidth;

		/// <summary>
		/// Takes the main window's size and place. The lists grow at most to the main window's
		/// height minus 120, so the window opens 100 below the main window's top, under its menu.
		/// DiffWidth/DiffHeight are what the window adds around its lists.
		/// </summary>
		public PopUp_Win(System.Drawing.Size MainWinSize, System.Drawing.Point MainWinLocation)
		{
			InitializeComponent();
			ValidMainWinWidth = MainWinSize.Width;
			ValidMainWinHeight = MainWinSize.Height;
			ValidLocX = MainWinLocation.X;
			ValidLocY = MainWinLocation.Y;
			DiffWidth = this.Width - listViewTC.Width;
			DiffHeight = this.Height - listViewTC.Height;
			this.Location = new System.Drawing.Point(ValidLocX + 20, ValidLocY + 100);
		}

		/// <summary>
		/// Runs from Dispose: sets Module1.DoDeactivate unless Module1.DisableDeactivation is set,
		/// then disposes the designer components, such as the context menu.
		/// </summary>
		private void ReleaseComponents()
		{
			if ((!Module1.DisableDeactivation))
			{
				Module1.DoDeactivate = true;
			}

            if ((components != null))
            {
                components.Dispose();
            }

		}

		/// <summary>
		/// The finally makes base.Dispose(true) run even when ReleaseComponents throws.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					ReleaseComponents();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}

		
		/// <summary>
		/// Designer layout: the three lists share one place and size, are anchored on all sides,
		/// use Tile view and share one context menu, so only their visibility tells which list is
		/// in use. Their sample items are replaced by the Activate methods, and the name panel
		/// starts hidden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PopUp_Win));
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem(new string[] {
            "Title 1"}, -1, System.Drawing.Color.Olive, System.Drawing.Color.Yellow, new System.Drawing.Font("Microsoft Sans Serif", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic)))));
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem(new string[] {
            "Title2"}, -1, System.Drawing.Color.Olive, System.Drawing.Color.Yellow, new System.Drawing.Font("Microsoft Sans Serif", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic)))));
            System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem(new string[] {
            "Title3"}, -1, System.Drawing.Color.Olive, System.Drawing.Color.Yellow, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic)))));
            System.Windows.Forms.ListViewGroup listViewGroup1 = new System.Windows.Forms.ListViewGroup("Table Of Contents", System.Windows.Forms.HorizontalAlignment.Center);
            System.Windows.Forms.ListViewGroup listViewGroup2 = new System.Windows.Forms.ListViewGroup("Text Fields", System.Windows.Forms.HorizontalAlignment.Center);
            System.Windows.Forms.ListViewGroup listViewGroup3 = new System.Windows.Forms.ListViewGroup("Index", System.Windows.Forms.HorizontalAlignment.Center);
            System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem(new string[] {
            "Field1"}, -1, System.Drawing.Color.Olive, System.Drawing.Color.Yellow, new System.Drawing.Font("Microsoft Sans Serif", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic)))));
            System.Windows.Forms.ListViewItem listViewItem5 = new System.Windows.Forms.ListViewItem(new string[] {
            "Index A",
            ""}, -1, System.Drawing.Color.Olive, System.Drawing.Color.Yellow, new System.Drawing.Font("Microsoft Sans Serif", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic)))));
            System.Windows.Forms.ListViewGroup listViewGroup4 = new System.Windows.Forms.ListViewGroup("List Of All Hyperlinks", System.Windows.Forms.HorizontalAlignment.Center);
            System.Windows.Forms.ListViewItem listViewItem6 = new System.Windows.Forms.ListViewItem(new string[] {
            "Title 1"}, -1, System.Drawing.Color.Olive, System.Drawing.Color.Yellow, new System.Drawing.Font("Microsoft Sans Serif", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic)))));
            System.Windows.Forms.ListViewItem listViewItem7 = new System.Windows.Forms.ListViewItem(new string[] {
            "Title2"}, -1, System.Drawing.Color.Olive, System.Drawing.Color.Yellow, new System.Drawing.Font("Microsoft Sans Serif", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic)))));
            System.Windows.Forms.ListViewItem listViewItem8 = new System.Windows.Forms.ListViewItem(new string[] {
            "Title3"}, -1, System.Drawing.Color.Olive, System.Drawing.Color.Yellow, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic)))));
            this.listViewTC = new System.Windows.Forms.ListView();
            this.contextMenuStripLists = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.renameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.refreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.listViewTF = new System.Windows.Forms.ListView();
            this.listViewHP = new System.Windows.Forms.ListView();
            this.panelFieldName = new System.Windows.Forms.Panel();
            this.buttonCancelFN = new System.Windows.Forms.Button();
            this.labelFieldName = new System.Windows.Forms.Label();
            this.buttonFieldName = new System.Windows.Forms.Button();
            this.textBoxFieldName = new System.Windows.Forms.TextBox();
            this.contextMenuStripLists.SuspendLayout();
            this.panelFieldName.SuspendLayout();
            this.SuspendLayout();
            // 
            // listViewTC
            // 
            this.listViewTC.AccessibleDescription = "";
            this.listViewTC.AccessibleName = "";
            this.listViewTC.AccessibleRole = System.Windows.Forms.AccessibleRole.List;
            this.listViewTC.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.listViewTC.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewTC.BackColor = System.Drawing.Color.Yellow;
            this.listViewTC.ContextMenuStrip = this.contextMenuStripLists;
            this.listViewTC.Cursor = System.Windows.Forms.Cursors.Hand;
            this.listViewTC.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listViewTC.ForeColor = System.Drawing.Color.Olive;
            this.listViewTC.FullRowSelect = true;
            this.listViewTC.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewTC.HideSelection = false;
            this.listViewTC.ImeMode = System.Windows.Forms.ImeMode.On;
            this.listViewTC.LabelWrap = false;
            listViewGroup1.Header = "Table Of Contents";
            listViewGroup1.HeaderAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            listViewGroup1.Name = "TableOfContents";
            this.listViewTC.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            listViewGroup1});
            listViewItem1.Group = listViewGroup1;
            listViewItem2.Group = listViewGroup1;
            listViewItem3.Group = listViewGroup1;
            this.listViewTC.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2,
            listViewItem3});
            this.listViewTC.Location = new System.Drawing.Point(12, 12);
            this.listViewTC.Margin = new System.Windows.Forms.Padding(0);
            this.listViewTC.MultiSelect = false;
            this.listViewTC.Name = "listViewTC";
            this.listViewTC.ShowItemToolTips = true;
            this.listViewTC.Size = new System.Drawing.Size(960, 78);
            this.listViewTC.TabIndex = 33;
            this.listViewTC.TileSize = new System.Drawing.Size(248, 15);
            this.listViewTC.UseCompatibleStateImageBehavior = false;
            this.listViewTC.View = System.Windows.Forms.View.Tile;
            this.listViewTC.ItemActivate += new System.EventHandler(this.listViewTC_ItemActivate);
            // 
            // contextMenuStripLists
            // 
            this.contextMenuStripLists.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.renameToolStripMenuItem,
            this.removeToolStripMenuItem,
            this.refreshToolStripMenuItem});
            this.contextMenuStripLists.Name = "contextMenuStripLists";
            this.contextMenuStripLists.Size = new System.Drawing.Size(118, 70);
            // 
            // renameToolStripMenuItem
            // 
            this.renameToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("renameToolStripMenuItem.Image")));
            this.renameToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Black;
            this.renameToolStripMenuItem.Name = "renameToolStripMenuItem";
            this.renameToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.renameToolStripMenuItem.Text = "Rename";
            this.renameToolStripMenuItem.Click += new System.EventHandler(this.renameToolStripMenuItem_Click);
            // 
            // removeToolStripMenuItem
            // 
            this.removeToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("removeToolStripMenuItem.Image")));
            this.removeToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Black;
            this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
            this.removeToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.removeToolStripMenuItem.Text = "Remove";
            this.removeToolStripMenuItem.Click += new System.EventHandler(this.removeToolStripMenuItem_Click);
            // 
            // refreshToolStripMenuItem
            // 
            this.refreshToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("refreshToolStripMenuItem.Image")));
            this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            this.refreshToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.refreshToolStripMenuItem.Text = "Refresh";
            this.refreshToolStripMenuItem.Click += new System.EventHandler(this.refreshToolStripMenuItem_Click);
            // 
            // listViewTF
            // 
            this.listViewTF.AccessibleDescription = "List of Templates";
            this.listViewTF.AccessibleName = "TemplatesList";
            this.listViewTF.AccessibleRole = System.Windows.Forms.AccessibleRole.List;
            this.listViewTF.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.listViewTF.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewTF.BackColor = System.Drawing.Color.Yellow;
            this.listViewTF.ContextMenuStrip = this.contextMenuStripLists;
            this.listViewTF.Cursor = System.Windows.Forms.Cursors.Hand;
            this.listViewTF.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))));
            this.listViewTF.ForeColor = System.Drawing.Color.Olive;
            this.listViewTF.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewTF.HideSelection = false;
            this.listViewTF.HoverSelection = true;
            this.listViewTF.ImeMode = System.Windows.Forms.ImeMode.On;
            this.listViewTF.LabelWrap = false;
            listViewGroup2.Header = "Text Fields";
            listViewGroup2.HeaderAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            listViewGroup2.Name = "TextFields";
            listViewGroup3.Header = "Index";
            listViewGroup3.HeaderAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            listViewGroup3.Name = "Index";
            this.listViewTF.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            listViewGroup2,
            listViewGroup3});
            listViewItem4.Group = listViewGroup2;
            listViewItem5.Group = listViewGroup3;
            this.listViewTF.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem4,
            listViewItem5});
            this.listViewTF.Location = new System.Drawing.Point(12, 12);
            this.listViewTF.Margin = new System.Windows.Forms.Padding(0);
            this.listViewTF.MultiSelect = false;
            this.listViewTF.Name = "listViewTF";
            this.listViewTF.ShowItemToolTips = true;
            this.listViewTF.Size = new System.Drawing.Size(960, 78);
            this.listViewTF.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listViewTF.TabIndex = 34;
            this.listViewTF.TileSize = new System.Drawing.Size(248, 15);
            this.listViewTF.UseCompatibleStateImageBehavior = false;
            this.listViewTF.View = System.Windows.Forms.View.Tile;
            this.listViewTF.ItemActivate += new System.EventHandler(this.listViewTF_ItemActivate);
            // 
            // listViewHP
            // 
            this.listViewHP.AccessibleDescription = "";
            this.listViewHP.AccessibleName = "";
            this.listViewHP.AccessibleRole = System.Windows.Forms.AccessibleRole.List;
            this.listViewHP.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.listViewHP.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewHP.BackColor = System.Drawing.Color.Yellow;
            this.listViewHP.ContextMenuStrip = this.contextMenuStripLists;
            this.listViewHP.Cursor = System.Windows.Forms.Cursors.Hand;
            this.listViewHP.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listViewHP.ForeColor = System.Drawing.Color.Olive;
            this.listViewHP.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewHP.HideSelection = false;
            this.listViewHP.HoverSelection = true;
            this.listViewHP.ImeMode = System.Windows.Forms.ImeMode.On;
            this.listViewHP.LabelWrap = false;
            listViewGroup4.Header = "List Of All Hyperlinks";
            listViewGroup4.HeaderAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            listViewGroup4.Name = "TableOfContents";
            this.listViewHP.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            listViewGroup4});
            listViewItem6.Group = listViewGroup4;
            listViewItem7.Group = listViewGroup4;
            listViewItem8.Checked = true;
            listViewItem8.Group = listViewGroup4;
            listViewItem8.StateImageIndex = 1;
            this.listViewHP.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem6,
            listViewItem7,
            listViewItem8});
            this.listViewHP.Location = new System.Drawing.Point(12, 12);
            this.listViewHP.Margin = new System.Windows.Forms.Padding(0);
            this.listViewHP.MultiSelect = false;
            this.listViewHP.Name = "listViewHP";
            this.listViewHP.ShowItemToolTips = true;
            this.listViewHP.Size = new System.Drawing.Size(960, 78);
            this.listViewHP.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listViewHP.TabIndex = 35;
            this.listViewHP.TileSize = new System.Drawing.Size(600, 15);
            this.listViewHP.UseCompatibleStateImageBehavior = false;
            this.listViewHP.View = System.Windows.Forms.View.Tile;
            this.listViewHP.ItemActivate += new System.EventHandler(this.listViewHP_ItemActivate);
            // 
            // panelFieldName
            // 
            this.panelFieldName.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panelFieldName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelFieldName.Controls.Add(this.buttonCancelFN);
            this.panelFieldName.Controls.Add(this.labelFieldName);
            this.panelFieldName.Controls.Add(this.buttonFieldName);
            this.panelFieldName.Controls.Add(this.textBoxFieldName);
            this.panelFieldName.Location = new System.Drawing.Point(363, -5);
            this.panelFieldName.Name = "panelFieldName";
            this.panelFieldName.Size = new System.Drawing.Size(259, 111);
            this.panelFieldName.TabIndex = 36;
            this.panelFieldName.Visible = false;
            // 
            // buttonCancelFN
            // 
            this.buttonCancelFN.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancelFN.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonCancelFN.BackgroundImage")));
            this.buttonCancelFN.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonCancelFN.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonCancelFN.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.buttonCancelFN.ImeMode = System.Windows.Forms.ImeMode.AlphaFull;
            this.buttonCancelFN.Location = new System.Drawing.Point(98, 70);
            this.buttonCancelFN.Name = "buttonCancelFN";
            this.buttonCancelFN.Size = new System.Drawing.Size(30, 30);
            this.buttonCancelFN.TabIndex = 3;
            this.buttonCancelFN.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonCancelFN.UseVisualStyleBackColor = true;
            this.buttonCancelFN.Click += new System.EventHandler(this.buttonCancelFN_Click);
            // 
            // labelFieldName
            // 
            this.labelFieldName.AutoSize = true;
            this.labelFieldName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))));
            this.labelFieldName.ImeMode = System.Windows.Forms.ImeMode.AlphaFull;
            this.labelFieldName.Location = new System.Drawing.Point(9, 10);
            this.labelFieldName.Name = "labelFieldName";
            this.labelFieldName.Size = new System.Drawing.Size(242, 16);
            this.labelFieldName.TabIndex = 30;
            this.labelFieldName.Text = "Please input a name for the field:  ";
            // 
            // buttonFieldName
            // 
            this.buttonFieldName.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonFieldName.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonFieldName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.buttonFieldName.ImeMode = System.Windows.Forms.ImeMode.AlphaFull;
            this.buttonFieldName.Location = new System.Drawing.Point(30, 70);
            this.buttonFieldName.Name = "buttonFieldName";
            this.buttonFieldName.Size = new System.Drawing.Size(44, 30);
            this.buttonFieldName.TabIndex = 2;
            this.buttonFieldName.Text = "OK";
            this.buttonFieldName.UseVisualStyleBackColor = true;
            this.buttonFieldName.Click += new System.EventHandler(this.buttonFieldName_Click);
            // 
            // textBoxFieldName
            // 
            this.textBoxFieldName.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxFieldName.Location = new System.Drawing.Point(13, 35);
            this.textBoxFieldName.MaxLength = 100;
            this.textBoxFieldName.Name = "textBoxFieldName";
            this.textBoxFieldName.Size = new System.Drawing.Size(229, 26);
            this.textBoxFieldName.TabIndex = 1;
            this.textBoxFieldName.WordWrap = false;
            // 
            // PopUp_Win
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.BackColor = System.Drawing.Color.Yellow;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(984, 101);
            this.Controls.Add(this.panelFieldName);
            this.Controls.Add(this.listViewHP);
            this.Controls.Add(this.listViewTF);
            this.Controls.Add(this.listViewTC);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PopUp_Win";
            this.Opacity = 0.90000000000000002D;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "PopUp_Win";
            this.TransparencyKey = System.Drawing.Color.Purple;
            this.contextMenuStripLists.ResumeLayout(false);
            this.panelFieldName.ResumeLayout(false);
            this.panelFieldName.PerformLayout();
            this.ResumeLayout(false);
		}
		
		/// <summary>
		/// Fills the table of contents from fields with IDs 2000000 to 2999999, in tx's field
		/// order. The field Name holds the heading level; a Name that is not a byte falls back to
		/// level 2, and any number outside 1 to 6 takes the default branch, which matches level 2.
		/// Each deeper level gets two more leading spaces and, every second level, a smaller font.
		/// </summary>
		public void listViewTC_Activate()
		{
			System.Windows.Forms.ListViewItem tocItem;
			int widest;
			TXTextControl.TextField ftf;
			int width = default(int);
			TXTextControl.TextFieldCollectionBase.TextFieldEnumerator rf = tx.TextFields.GetEnumerator();
			widest = 0;
			
			int cc;
			byte lev;
			string st;
			
			bool moreFields;
			int listWidth = listViewTC.Width;
			
			
			listViewHP.Visible = false;
			listViewTF.Visible = false;
			listViewTC.Visible = true;
			
			this.Text = "TABLE OF CONTENTS";
			renameToolStripMenuItem.Enabled = false;
			removeToolStripMenuItem.Enabled = true;
			
			System.Windows.Forms.ListViewGroup lg;
			// Items go first: Mono lays the list out again on Groups.Add and fails on items of a removed group.
			listViewTC.Items.Clear();
			listViewTC.Groups.Clear();
			lg = new System.Windows.Forms.ListViewGroup("Table Of Contents", System.Windows.Forms.HorizontalAlignment.Center);
			listViewTC.Groups.Add(lg);
			
			rf.Reset();
			
			moreFields = true;
			
			// Each added entry grows the window by 20 until it reaches this cap; for a main window
			// 700 high, the cap is 580.
			int maxheight = ValidMainWinHeight - 120;
			// A tile as wide as the list puts each entry on a row of its own.
			listViewTC.TileSize = new System.Drawing.Size(listViewTC.Width, 20);
			while (moreFields)
			{
				ftf = rf.Current;
				
				
				if (ftf.ID >= 2000000 && ftf.ID < 3000000)
				{
					st = " ";
					tocItem = new System.Windows.Forms.ListViewItem(ftf.Text + st, st, lg);
					tocItem.ToolTipText = "";
					// IndentCount stores the field ID, not an indent; rename, remove and
					// SelectEntry look the field up by it.
					tocItem.IndentCount = ftf.ID;
					try
					{
						lev = Convert.ToByte(ftf.Name);
					}
					catch (System.Exception)
					{
						lev = 2;
					}
					switch (lev)
					{
						case 1: 
							tocItem.Font = new System.Drawing.Font(tocItem.Font.Name, 12, tocItem.Font.Style);
							tocItem.ForeColor = System.Drawing.Color.Blue;
							
							break;
						case 2: 
							tocItem.Font = new System.Drawing.Font(tocItem.Font.Name, 12, tocItem.Font.Style);
							tocItem.Text = "  " + tocItem.Text;
							break;
						case 3: 
							tocItem.Font = new System.Drawing.Font(tocItem.Font.Name, 10, tocItem.Font.Style);
							tocItem.Text = "    " + tocItem.Text;
							break;
						case 4: 
							tocItem.Font = new System.Drawing.Font(tocItem.Font.Name, 10, tocItem.Font.Style);
							tocItem.Text = "      " + tocItem.Text;
							break;
						case 5: 
							tocItem.Font = new System.Drawing.Font(tocItem.Font.Name, 8, tocItem.Font.Style);
							tocItem.Text = "        " + tocItem.Text;
							break;
						case 6: 
							tocItem.Font = new System.Drawing.Font(tocItem.Font.Name, 8, tocItem.Font.Style);
							tocItem.Text = "          " + tocItem.Text;
							break;
						default: 
							tocItem.Font = new System.Drawing.Font(tocItem.Font.Name, 12, tocItem.Font.Style);
							tocItem.Text = "  " + tocItem.Text;
							break;
					}
					
					width = tocItem.Text.Length;
					
					// Estimated pixel width per character by font size. At 12 pt, (12-7.6)*-0.5 =
					// -2.2 truncates to -2, giving 8 per character; 10 pt gives -1.2, then -1, so
					// 7; 8 pt gives -0.2, then 0, so 6. A level-3 title of 20 characters plus 4
					// spaces gives 24*7+7 = 175.
					width = (6 -((int) ((tocItem.Font.Size - 7.6f) * -0.5)))*width + 7;
					// widest keeps the width of the widest entry so far.
					if (width > widest)
					{
						widest = width;
					}
					listViewTC.Items.Add(tocItem);
					
					if (this.Height < maxheight)
					{
						this.Height = this.Height + 20;
					}
					
				}
				
				
				moreFields = rf.MoveNext();
			}
			
			
			// If the widest entry is at most 300-DiffWidth, the width is 300; if it lies between
			// that and the list width taken at the start of this call, the width is the measured
			// value; otherwise it is that list width. With DiffWidth 40 and widest 175, nfh is
			// 260, so Width becomes 40+300+40 = 380.
			int nfh = 300 - DiffWidth;
			if (widest > nfh && widest < listWidth)
			{
				this.Width = widest;
			}
			else if (widest <= nfh)
			{
				this.Width = 300;
			}
			else
			{
				this.Width = listWidth;
			}
			
			this.Width = DiffWidth + this.Width + 40;
			
			// The maximum is set before the 15-pixel shrink, so the user can drag the window back
			// 15 taller and up to 20 wider.
			this.MaximumSize = new System.Drawing.Size(this.Width + 20, this.Height);
			
			this.Height = this.Height - 15;
			// Set again because the anchored list has changed width along with the window.
			listViewTC.TileSize = new System.Drawing.Size(listViewTC.Width, 20);
		}
		
		/// <summary>
		/// Index entries (IDs 3000000 to 3999999) show the field text in the Index group, and
		/// fields with IDs 4000000 and up show their Name in the Text Fields group, both with the
		/// field text as tooltip. The designer sets Sorting to Ascending, so entries appear in
		/// alphabetical order rather than document order.
		/// </summary>
		public void listViewTF_Activate()
		{
			TXTextControl.TextField ftf;
			int width, widest;
			System.Windows.Forms.ListViewItem tfItem;
			
			string sd;
			TXTextControl.TextFieldCollectionBase.TextFieldEnumerator rf = tx.TextFields.GetEnumerator();
			
			widest = 0;
			
			int listWidth = listViewTF.Width;
			
			
			listViewHP.Visible = false;
			listViewTC.Visible = false;
			listViewTF.Visible = true;
			
			renameToolStripMenuItem.Enabled = true;
			removeToolStripMenuItem.Enabled = true;
			
			this.Text = "TEXT FIELDS AND INDEX";
			
			System.Windows.Forms.ListViewGroup lg;
			System.Windows.Forms.ListViewGroup lih;
			// Items go first: Mono lays the list out again on Groups.Add and fails on items of a removed group.
			listViewTF.Items.Clear();
			listViewTF.Groups.Clear();
			lg = new System.Windows.Forms.ListViewGroup("Text Fields", System.Windows.Forms.HorizontalAlignment.Center);
			lih = new System.Windows.Forms.ListViewGroup("Index", System.Windows.Forms.HorizontalAlignment.Center);
			listViewTF.Groups.Add(lg);
			listViewTF.Groups.Add(lih);
			
			rf.Reset();
			
			
			
			int maxheight = ValidMainWinHeight - 120;
			do
			{
				ftf = rf.Current;
				if (ftf.ID >= 3000000 && ftf.ID < 4000000)
				{
					sd = " ";
					tfItem = new System.Windows.Forms.ListViewItem(ftf.Text + sd, sd, lih);
					tfItem.ToolTipText = ftf.Text + " ";
					width = ftf.Text.Length;
				}
				else if (ftf.ID >= 4000000)
				{
					sd = " ";
					tfItem = new System.Windows.Forms.ListViewItem(ftf.Name + sd, sd, lg);
					tfItem.ToolTipText = ftf.Text + " ";
					width = ftf.Name.Length;
				}
				else
				{
					// In a do-while loop, continue jumps to the rf.MoveNext() test, so skipped
					// fields still advance the enumerator.
					continue;
				}
				// (len+1)*7 plus a quarter of len: a 20-character name gives 21*7+5 = 152.
				width = (width + 1) * 7 + (width >> 2);
				
				if (width > widest)
				{
					widest = width;
				}
				
				tfItem.IndentCount = ftf.ID;
				listViewTF.Items.Add(tfItem);
				
				if (this.Height < maxheight)
				{
					this.Height = this.Height + 15;
				}
			}
			while (rf.MoveNext());
			
			
			int nfh = 300 - DiffWidth;
			if (widest > nfh && widest < listWidth)
			{
				this.Width = widest;
			}
			else if (widest <= nfh)
			{
				this.Width = 300;
			}
			else
			{
				this.Width = listWidth;
			}
			
			// This view adds a margin of 80 rather than 40, and its height gains 15 here instead
			// of losing it.
			this.Width = DiffWidth + this.Width + 80;
			this.Height = this.Height + 15;
			
			
			this.MaximumSize = new System.Drawing.Size(this.Width + 20, this.Height + 15);
			
			listViewTF.TileSize = new System.Drawing.Size(listViewTF.Width, 15);
		}
		
		/// <summary>
		/// Lists hyperlink fields (IDs 100000 to 1999999), showing their text with the Name as
		/// tooltip and measuring width from the Name. It then adds a "Picture n" entry for each
		/// image found in tx.Images, all in one group.
		/// </summary>
		public void listViewHP_Activate()
		{
			int widest;
			TXTextControl.TextField ftf;
			int width, pict;
			System.Windows.Forms.ListViewItem ts;
			int counter;
			
			string sd;
			TXTextControl.TextFieldCollectionBase.TextFieldEnumerator rf = tx.TextFields.GetEnumerator();
			widest = 0;
			
			int listWidth = listViewHP.Width;
			
			
			listViewTF.Visible = false;
			listViewTC.Visible = false;
			listViewHP.Visible = true;
			
			renameToolStripMenuItem.Enabled = false;
			removeToolStripMenuItem.Enabled = false;
			
			this.Text = "HYPERLINKS";
			
			
			System.Windows.Forms.ListViewGroup lg;
			// Items go first: Mono lays the list out again on Groups.Add and fails on items of a removed group.
			listViewHP.Items.Clear();
			listViewHP.Groups.Clear();
			lg = new System.Windows.Forms.ListViewGroup("List Of All Hyperlinks", System.Windows.Forms.HorizontalAlignment.Center);
			listViewHP.Groups.Add(lg);
			
			rf.Reset();
			
			
			int maxheight = ValidMainWinHeight - 120;
			do
			{
				ftf = rf.Current;
				if (ftf.ID >= 100000 && ftf.ID < 2000000)
				{
					sd = " ";
					ts = new System.Windows.Forms.ListViewItem(ftf.Text + sd, sd, lg);
					ts.ToolTipText = ftf.Name + " ";
					ts.IndentCount = ftf.ID;
					
					width = ftf.Name.Length;
					width = (width + 1) * 7 + (width >> 2);
					
					if (width > widest)
					{
						widest = width;
					}
					listViewHP.Items.Add(ts);
					if (this.Height < maxheight)
					{
						this.Height = this.Height + 15;
					}
				}
			}
			while (rf.MoveNext());
			
			// The enumerator is disposed once the field loop ends, if it implements IDisposable.
			System.IDisposable xGarbage = ((object) rf) as System.IDisposable;
			if (xGarbage != null)
			{
				xGarbage.Dispose();
			}
			
			counter = 1;
			pict = 0;
			TXTextControl.Image imagein;
			
			if (0 <= tx.Images.Count)
			{
				// Images are looked up by ID from 100000 upward, with pict running from 0 through
				// tx.Images.Count inclusive. IDs with no image are skipped and do not advance
				// counter, so pictures are numbered 1, 2, 3 in lookup order.
				do
				{
					imagein = tx.Images.GetItem(pict + 100000);
					if ((imagein != null))
					{
						sd = " ";
						ts = new System.Windows.Forms.ListViewItem("Picture " + counter + sd, sd, lg);
						// The tooltip shows the image Name without the L___LINK___L marker, but
						// the width below still counts the full Name.
						ts.ToolTipText = imagein.Name.Replace("L___LINK___L","") + " ";
						// For pictures, IndentCount holds the text position minus one, and
						// SelectEntry selects one character from there.
						ts.IndentCount = imagein.TextPosition - 1;
						width = imagein.Name.Length;
						width = (width + 1) * 7 + (width >> 2);
						if (width > widest)
						{
							widest = width;
						}
						listViewHP.Items.Add(ts);
						if (this.Height < maxheight)
						{
							this.Height = this.Height + 15;
						}
						counter = counter + 1;
					}
					
					pict = pict + 1;
				}
				while (pict <= tx.Images.Count);
			}
			
			
			int nfh = 300 - DiffWidth;
			if (widest > nfh && widest < listWidth)
			{
				this.Width = widest;
			}
			else if (widest <= nfh)
			{
				this.Width = 300;
			}
			else
			{
				this.Width = listWidth;
			}
			
			this.Width = DiffWidth + this.Width + 40;
			
			this.MaximumSize = new System.Drawing.Size(this.Width + 20, this.Height);
			
			this.Height = this.Height - 15;
			listViewHP.TileSize = new System.Drawing.Size(listViewHP.Width, 15);
			
		}
		
		/// <summary>
		/// Acts on the single selected item of the visible list. No selection, several selected
		/// items, no visible list or an index field throws, and the catch then shows one "cannot do
		/// this" box. The Activate methods enable this menu item only for the text-field view.
		/// </summary>
		private void renameToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				bool flagl = true;
				
				
				if (listViewTF.Visible == flagl)
				{
					
					if (listViewTF.SelectedIndices.Count != 1)
					{
                        throw new System.InvalidOperationException();
					}
					
                    ActTextfield1 = tx.TextFields.GetItem(listViewTF.SelectedItems[0].IndentCount);
					textBoxFieldName.Text = listViewTF.SelectedItems[0].Text;
					
				}
				
				else if (listViewTC.Visible == flagl)
				{
					if (listViewTC.SelectedIndices.Count != 1)
					{
                        throw new System.InvalidOperationException();
					}
					
                    ActTextfield1 = tx.TextFields.GetItem(listViewTC.SelectedItems[0].IndentCount);
					textBoxFieldName.Text = listViewTC.SelectedItems[0].Text;
				}
				
				else
				{
                    throw new System.InvalidOperationException();
				}
				
				if (ActTextfield1.ID >= 3000000 && ActTextfield1.ID < 4000000)
				{
                    throw new System.InvalidOperationException();
				}
				// centred as its Anchor None keeps it in the resized window (Mono doesn't move the hidden panel)
				panelFieldName.Location = new System.Drawing.Point((ClientSize.Width - panelFieldName.Width) / 2, (ClientSize.Height - panelFieldName.Height) / 2);
				panelFieldName.Visible = true;
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Sorry cannot do this! ", "Rename Field Entry", System.Windows.Forms.MessageBoxButtons.OK, 
					System.Windows.Forms.MessageBoxIcon.Hand);
			}
		}
		
		/// <summary>
		/// Removes the selected item from the visible list, then its field from tx. The hyperlink
		/// view disables this menu item, and any exception ends in the message box.
		/// </summary>
		private void removeToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				bool flagl = true;
				
				TXTextControl.TextField ftf;
				
				if (listViewTF.Visible == flagl)
				{
					
					if (listViewTF.SelectedIndices.Count != 1)
					{
                        throw new System.InvalidOperationException();
					}
					
                    ftf = tx.TextFields.GetItem(listViewTF.SelectedItems[0].IndentCount);
					listViewTF.SelectedItems[0].Remove();
					tx.TextFields.Remove(ftf, true);
					
				}
				
				else if (listViewTC.Visible == flagl)
				{
					
					if (listViewTC.SelectedIndices.Count != 1)
					{
                        throw new System.InvalidOperationException();
					}
					
                    ftf = tx.TextFields.GetItem(listViewTC.SelectedItems[0].IndentCount);
					listViewTC.SelectedItems[0].Remove();
					tx.TextFields.Remove(ftf, true);
				}
				else
				{
                    throw new System.InvalidOperationException();
				}
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Sorry cannot do this! ", "Remove Field Entry", System.Windows.Forms.MessageBoxButtons.OK, 
					System.Windows.Forms.MessageBoxIcon.Hand);
			}
		}
		
		/// <summary>
		/// Names shorter than two characters are refused and the panel stays open. Otherwise the
		/// new name goes to the field picked in renameToolStripMenuItem_Click and replaces the
		/// selected item's text in the visible list.
		/// </summary>
		private void buttonFieldName_Click(object sender, System.EventArgs e)
		{
			bool flag = true;
			if (textBoxFieldName.Text.Length < 2)
			{
				System.Windows.Forms.MessageBox.Show("The length of input was wrong!", "Field Name / marked field too short! ", System.Windows.Forms.MessageBoxButtons.OK, 
					System.Windows.Forms.MessageBoxIcon.Hand);
			}
			else
			{
				panelFieldName.Visible = false;
				ActTextfield1.Name = textBoxFieldName.Text;
				ActTextfield1.Dispose();
				if (listViewTF.Visible == flag)
				{
					listViewTF.SelectedItems[0].Text = textBoxFieldName.Text;
				}
				else if (listViewTC.Visible == flag)
				{
					listViewTC.SelectedItems[0].Text = textBoxFieldName.Text;
				}
			}
		}
		
		private void buttonCancelFN_Click(object sender, System.EventArgs e)
		{
			panelFieldName.Visible = false;
		}

		private void listViewTC_ItemActivate(object sender, System.EventArgs e)
		{
			SelectEntry(listViewTC);
		}

		private void listViewTF_ItemActivate(object sender, System.EventArgs e)
		{
			SelectEntry(listViewTF);
		}

		private void listViewHP_ItemActivate(object sender, System.EventArgs e)
		{
			SelectEntry(listViewHP);
		}

		/// <summary>
		/// Selects in the editor the entry of the activated item: the text field whose ID is the
		/// item's IndentCount, or for a "Picture n" item the picture at that text position.
		/// </summary>
		private void SelectEntry(System.Windows.Forms.ListView lv)
		{
			// An activation with no selected item, or with several, does nothing.
			if (lv.SelectedItems.Count != 1)
			{
				return;
			}
			System.Windows.Forms.ListViewItem item = lv.SelectedItems[0];
			// Picture entries are told apart by their text prefix; only the hyperlink list holds
			// them.
			if (lv == listViewHP && item.Text.StartsWith("Picture "))
			{
				tx.Select(item.IndentCount, 1);
				return;
			}
			TXTextControl.TextField ftf = tx.TextFields.GetItem(item.IndentCount);
			// The selection starts one before the field's Start, the same shift that picture
			// entries store.
			tx.Select(ftf.Start - 1, ftf.Length);
		}
		
		/// <summary>
		/// Returns the texts of the listViewTF items in the Index group, in list order and with the
		/// trailing space Activate adds; PassWidth gets the longest length, so "Alpha " gives 6.
		/// Returns null when there are none. It reads the list as it stands, so listViewTF_Activate
		/// must have run for the data to be current.
		/// </summary>
		public string[] SetIndexList()
		{
			int j, d;
			
			int indexCount = 0;
			
			PassWidth = 0;
			
			
			for (j = 0; j < listViewTF.Items.Count; j++)
			{
				if (listViewTF.Items[j].Group.Header == "Index")
				{
					indexCount++;
				}
			}
			if (indexCount > 0)
			{
				string[] returnString = new string[indexCount];
				
				d = 0;
				for (j = 0; j < listViewTF.Items.Count; j++)
				{
					if (listViewTF.Items[j].Group.Header == "Index")
					{
						returnString[d] = listViewTF.Items[j].Text;
						
						int nlen = returnString[d].Length;
						if (nlen > PassWidth)
						{
							PassWidth = nlen;
						}
						d++;
					}
				}
				
				return returnString;
			}
			else
			{
				return null;
			}
		}
		
		/// <summary>
		/// Copies references to the table-of-contents items, with their indentation and fonts, in
		/// list order; returns null when the list is empty.
		/// </summary>
		public System.Windows.Forms.ListViewItem[] SetTOCList()
		{
			int j;
			
			int ilen = listViewTC.Items.Count;
			
			if (ilen > 0)
			{
				System.Windows.Forms.ListViewItem[] items = new System.Windows.Forms.ListViewItem[ilen];
				
				for (j = 0; j < ilen; j++)
				{
					items[j] = listViewTC.Items[j];
				}
				
				return items;
			}
			else
			{
				return null;
			}
		}
		
		/// <summary>
		/// Rebuilds whichever list is visible, checking the lists in the same order as rename and
		/// remove.
		/// </summary>
		private void refreshToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if (listViewTF.Visible)
			{
				listViewTF_Activate();
			}
			else if (listViewTC.Visible)
			{
				listViewTC_Activate();
			}
			else if (listViewHP.Visible)
			{
				listViewHP_Activate();
			}
		}
	}
}
