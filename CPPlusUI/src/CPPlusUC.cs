using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CPPlus;
using CustomDataGrid;
using System.Data;
using System.Diagnostics;

namespace CPPlusUI
{
	/// <summary>
	/// Summary description for CPPlusUC.
	/// </summary>
	public class CPPlusUC : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.TabControl tabMain;
		private System.Windows.Forms.TabPage tabpgArticles;
		private CustomDataGrid.DataGridHand dgArticles;
		private System.Windows.Forms.TabPage tabpgLoungePosts;
		private System.Windows.Forms.ImageList imglstIcons;
		private System.Windows.Forms.TabPage tabpgActivityLog;
		private System.Windows.Forms.DataGridTableStyle dgtblstylArticleBrief;
		/// <summary>
		/// Both grids bind to these instances; the table names passed here match the MappingName of
		/// each grid's table style and the member names used in SetDataBinding.
		/// </summary>
		private CPBrief cpArticles = new CPBrief("ArticleBrief");
		private CPBrief cpLoungePosts = new CPBrief("MessageBrief");
		private CustomDataGrid.DataGridHand dgLoungePosts;
		private System.Windows.Forms.DataGridTableStyle dgtblstylMessageBrief;
		private System.Windows.Forms.ListBox lstActivityLog;
		private System.Windows.Forms.ToolBar tbarMain;
		private System.Windows.Forms.ToolBarButton tbarcmdUpdateArticles;
		private System.Windows.Forms.ToolBarButton tbarcmdUpdateLoungePosts;
		private System.Windows.Forms.ToolBarButton tbarcmdSettings;
		private System.Windows.Forms.Timer timUpdateArticles;
		private System.Windows.Forms.Timer timUpdatePosts;
		/// <summary>
		/// Width 0 hides the URL column while keeping it as column 0, which the click handlers read
		/// to find the link for a row.
		/// </summary>
		private System.Windows.Forms.DataGridTextBoxColumn dgtxtcolstylArticleURL;
		private CustomDataGrid.DataGridColoredTextBoxColumn dgtxtcolstylArticleTitle;
		private System.Windows.Forms.DataGridTextBoxColumn dgtxtcolstylArticleDescription;
		private System.Windows.Forms.DataGridTextBoxColumn dgtxtcolstylArticleAuthor;
		private System.Windows.Forms.DataGridTextBoxColumn dgtxtcolstylLoungePostURL;
		private CustomDataGrid.DataGridColoredTextBoxColumn dgtxtcolstylLoungePostSubject;
		private System.Windows.Forms.DataGridTextBoxColumn dgtxtcolstylLoungePostAuthor;
		private System.Windows.Forms.DataGridTextBoxColumn dgtxtcolstylLoungePostReplies;
		private System.ComponentModel.IContainer components;

		public CPPlusUC()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CPPlusUC));
			this.tabMain = new System.Windows.Forms.TabControl();
			this.tabpgArticles = new System.Windows.Forms.TabPage();
			this.dgArticles = new CustomDataGrid.DataGridHand();
			this.dgtblstylArticleBrief = new System.Windows.Forms.DataGridTableStyle();
			this.dgtxtcolstylArticleURL = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dgtxtcolstylArticleTitle = new CustomDataGrid.DataGridColoredTextBoxColumn();
			this.dgtxtcolstylArticleDescription = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dgtxtcolstylArticleAuthor = new System.Windows.Forms.DataGridTextBoxColumn();
			this.tabpgLoungePosts = new System.Windows.Forms.TabPage();
			this.dgLoungePosts = new CustomDataGrid.DataGridHand();
			this.dgtblstylMessageBrief = new System.Windows.Forms.DataGridTableStyle();
			this.dgtxtcolstylLoungePostURL = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dgtxtcolstylLoungePostSubject = new CustomDataGrid.DataGridColoredTextBoxColumn();
			this.dgtxtcolstylLoungePostAuthor = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dgtxtcolstylLoungePostReplies = new System.Windows.Forms.DataGridTextBoxColumn();
			this.tabpgActivityLog = new System.Windows.Forms.TabPage();
			this.lstActivityLog = new System.Windows.Forms.ListBox();
			this.imglstIcons = new System.Windows.Forms.ImageList(this.components);
			this.tbarMain = new System.Windows.Forms.ToolBar();
			this.tbarcmdUpdateArticles = new System.Windows.Forms.ToolBarButton();
			this.tbarcmdUpdateLoungePosts = new System.Windows.Forms.ToolBarButton();
			this.tbarcmdSettings = new System.Windows.Forms.ToolBarButton();
			this.timUpdateArticles = new System.Windows.Forms.Timer(this.components);
			this.timUpdatePosts = new System.Windows.Forms.Timer(this.components);
			this.tabMain.SuspendLayout();
			this.tabpgArticles.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgArticles)).BeginInit();
			this.tabpgLoungePosts.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgLoungePosts)).BeginInit();
			this.tabpgActivityLog.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabMain
			// 
			this.tabMain.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
			this.tabMain.Controls.AddRange(new System.Windows.Forms.Control[] {
																				  this.tabpgArticles,
																				  this.tabpgLoungePosts,
																				  this.tabpgActivityLog});
			this.tabMain.Dock = System.Windows.Forms.DockStyle.Top;
			this.tabMain.ImageList = this.imglstIcons;
			this.tabMain.Multiline = true;
			this.tabMain.Name = "tabMain";
			this.tabMain.SelectedIndex = 0;
			this.tabMain.ShowToolTips = true;
			this.tabMain.Size = new System.Drawing.Size(528, 336);
			this.tabMain.TabIndex = 0;
			// 
			// tabpgArticles
			// 
			this.tabpgArticles.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.dgArticles});
			this.tabpgArticles.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tabpgArticles.ImageIndex = 4;
			this.tabpgArticles.Location = new System.Drawing.Point(4, 26);
			this.tabpgArticles.Name = "tabpgArticles";
			this.tabpgArticles.Size = new System.Drawing.Size(520, 306);
			this.tabpgArticles.TabIndex = 0;
			this.tabpgArticles.Text = "Articles";
			// 
			// dgArticles
			// 
			this.dgArticles.CaptionVisible = false;
			this.dgArticles.DataMember = "";
			this.dgArticles.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgArticles.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.dgArticles.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgArticles.Name = "dgArticles";
			this.dgArticles.Size = new System.Drawing.Size(520, 306);
			this.dgArticles.TabIndex = 0;
			this.dgArticles.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																									this.dgtblstylArticleBrief});
			this.dgArticles.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgArticles_MouseDown);
			// 
			// dgtblstylArticleBrief
			// 
			this.dgtblstylArticleBrief.DataGrid = this.dgArticles;
			this.dgtblstylArticleBrief.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																													this.dgtxtcolstylArticleURL,
																													this.dgtxtcolstylArticleTitle,
																													this.dgtxtcolstylArticleDescription,
																													this.dgtxtcolstylArticleAuthor});
			this.dgtblstylArticleBrief.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgtblstylArticleBrief.MappingName = "ArticleBrief";
			this.dgtblstylArticleBrief.RowHeadersVisible = false;
			// 
			// dgtxtcolstylArticleURL
			// 
			this.dgtxtcolstylArticleURL.Format = "";
			this.dgtxtcolstylArticleURL.FormatInfo = null;
			this.dgtxtcolstylArticleURL.MappingName = "URL";
			this.dgtxtcolstylArticleURL.ReadOnly = true;
			this.dgtxtcolstylArticleURL.Width = 0;
			// 
			// dgtxtcolstylArticleTitle
			// 
			this.dgtxtcolstylArticleTitle.Format = "";
			this.dgtxtcolstylArticleTitle.FormatInfo = null;
			this.dgtxtcolstylArticleTitle.HeaderText = "Title";
			this.dgtxtcolstylArticleTitle.MappingName = "Title";
			this.dgtxtcolstylArticleTitle.Width = 180;
			// 
			// dgtxtcolstylArticleDescription
			// 
			this.dgtxtcolstylArticleDescription.Format = "";
			this.dgtxtcolstylArticleDescription.FormatInfo = null;
			this.dgtxtcolstylArticleDescription.HeaderText = "Description";
			this.dgtxtcolstylArticleDescription.MappingName = "Description";
			this.dgtxtcolstylArticleDescription.ReadOnly = true;
			this.dgtxtcolstylArticleDescription.Width = 220;
			// 
			// dgtxtcolstylArticleAuthor
			// 
			this.dgtxtcolstylArticleAuthor.Format = "";
			this.dgtxtcolstylArticleAuthor.FormatInfo = null;
			this.dgtxtcolstylArticleAuthor.HeaderText = "Author";
			this.dgtxtcolstylArticleAuthor.MappingName = "Author";
			this.dgtxtcolstylArticleAuthor.ReadOnly = true;
			this.dgtxtcolstylArticleAuthor.Width = 120;
			// 
			// tabpgLoungePosts
			// 
			this.tabpgLoungePosts.Controls.AddRange(new System.Windows.Forms.Control[] {
																						   this.dgLoungePosts});
			this.tabpgLoungePosts.ImageIndex = 1;
			this.tabpgLoungePosts.Location = new System.Drawing.Point(4, 26);
			this.tabpgLoungePosts.Name = "tabpgLoungePosts";
			this.tabpgLoungePosts.Size = new System.Drawing.Size(520, 306);
			this.tabpgLoungePosts.TabIndex = 1;
			this.tabpgLoungePosts.Text = "Lounge Posts";
			// 
			// dgLoungePosts
			// 
			this.dgLoungePosts.CaptionVisible = false;
			this.dgLoungePosts.DataMember = "";
			this.dgLoungePosts.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgLoungePosts.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgLoungePosts.Name = "dgLoungePosts";
			this.dgLoungePosts.RowHeadersVisible = false;
			this.dgLoungePosts.Size = new System.Drawing.Size(520, 306);
			this.dgLoungePosts.TabIndex = 0;
			this.dgLoungePosts.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																									  this.dgtblstylMessageBrief});
			this.dgLoungePosts.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgLoungePosts_MouseDown);
			// 
			// dgtblstylMessageBrief
			// 
			this.dgtblstylMessageBrief.DataGrid = this.dgLoungePosts;
			this.dgtblstylMessageBrief.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																													this.dgtxtcolstylLoungePostURL,
																													this.dgtxtcolstylLoungePostSubject,
																													this.dgtxtcolstylLoungePostAuthor,
																													this.dgtxtcolstylLoungePostReplies});
			this.dgtblstylMessageBrief.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgtblstylMessageBrief.MappingName = "MessageBrief";
			this.dgtblstylMessageBrief.ReadOnly = true;
			this.dgtblstylMessageBrief.RowHeadersVisible = false;
			// 
			// dgtxtcolstylLoungePostURL
			// 
			this.dgtxtcolstylLoungePostURL.Format = "";
			this.dgtxtcolstylLoungePostURL.FormatInfo = null;
			this.dgtxtcolstylLoungePostURL.MappingName = "URL";
			this.dgtxtcolstylLoungePostURL.ReadOnly = true;
			this.dgtxtcolstylLoungePostURL.Width = 0;
			// 
			// dgtxtcolstylLoungePostSubject
			// 
			this.dgtxtcolstylLoungePostSubject.Format = "";
			this.dgtxtcolstylLoungePostSubject.FormatInfo = null;
			this.dgtxtcolstylLoungePostSubject.HeaderText = "Subject";
			this.dgtxtcolstylLoungePostSubject.MappingName = "Subject";
			this.dgtxtcolstylLoungePostSubject.Width = 180;
			// 
			// dgtxtcolstylLoungePostAuthor
			// 
			this.dgtxtcolstylLoungePostAuthor.Format = "";
			this.dgtxtcolstylLoungePostAuthor.FormatInfo = null;
			this.dgtxtcolstylLoungePostAuthor.HeaderText = "Author";
			this.dgtxtcolstylLoungePostAuthor.MappingName = "Author";
			this.dgtxtcolstylLoungePostAuthor.Width = 120;
			// 
			// dgtxtcolstylLoungePostReplies
			// 
			this.dgtxtcolstylLoungePostReplies.Format = "";
			this.dgtxtcolstylLoungePostReplies.FormatInfo = null;
			this.dgtxtcolstylLoungePostReplies.HeaderText = "Replies";
			this.dgtxtcolstylLoungePostReplies.MappingName = "MsgsInThread";
			this.dgtxtcolstylLoungePostReplies.Width = 50;
			// 
			// tabpgActivityLog
			// 
			this.tabpgActivityLog.Controls.AddRange(new System.Windows.Forms.Control[] {
																						   this.lstActivityLog});
			this.tabpgActivityLog.ImageIndex = 2;
			this.tabpgActivityLog.Location = new System.Drawing.Point(4, 26);
			this.tabpgActivityLog.Name = "tabpgActivityLog";
			this.tabpgActivityLog.Size = new System.Drawing.Size(520, 306);
			this.tabpgActivityLog.TabIndex = 2;
			this.tabpgActivityLog.Text = "Activity Log";
			// 
			// lstActivityLog
			// 
			this.lstActivityLog.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstActivityLog.Name = "lstActivityLog";
			this.lstActivityLog.Size = new System.Drawing.Size(520, 303);
			this.lstActivityLog.TabIndex = 0;
			// 
			// imglstIcons
			// 
			this.imglstIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imglstIcons.ImageSize = new System.Drawing.Size(16, 16);
			this.imglstIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglstIcons.ImageStream")));
			this.imglstIcons.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// tbarMain
			// 
			this.tbarMain.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.tbarMain.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						this.tbarcmdUpdateArticles,
																						this.tbarcmdUpdateLoungePosts,
																						this.tbarcmdSettings});
			this.tbarMain.Divider = false;
			this.tbarMain.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.tbarMain.DropDownArrows = true;
			this.tbarMain.ImageList = this.imglstIcons;
			this.tbarMain.Location = new System.Drawing.Point(0, 374);
			this.tbarMain.Name = "tbarMain";
			this.tbarMain.ShowToolTips = true;
			this.tbarMain.Size = new System.Drawing.Size(528, 23);
			this.tbarMain.TabIndex = 1;
			this.tbarMain.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
			this.tbarMain.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.tbarMain_ButtonClick);
			// 
			// tbarcmdUpdateArticles
			// 
			this.tbarcmdUpdateArticles.ImageIndex = 4;
			this.tbarcmdUpdateArticles.Text = "Update Articles";
			this.tbarcmdUpdateArticles.ToolTipText = "Force Update of Articles";
			// 
			// tbarcmdUpdateLoungePosts
			// 
			this.tbarcmdUpdateLoungePosts.ImageIndex = 1;
			this.tbarcmdUpdateLoungePosts.Text = "Update Lounge Posts";
			this.tbarcmdUpdateLoungePosts.ToolTipText = "Force Update of Lounge Posts";
			// 
			// tbarcmdSettings
			// 
			this.tbarcmdSettings.ImageIndex = 3;
			this.tbarcmdSettings.Text = "CP+ Settings";
			this.tbarcmdSettings.ToolTipText = "Set CP+ Settings";
			// 
			// timUpdateArticles
			// 
			this.timUpdateArticles.Interval = 5000;
			this.timUpdateArticles.Tick += new System.EventHandler(this.timUpdateArticles_Tick);
			// 
			// timUpdatePosts
			// 
			this.timUpdatePosts.Interval = 5000;
			this.timUpdatePosts.Tick += new System.EventHandler(this.timUpdatePosts_Tick);
			// 
			// CPPlusUC
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.tbarMain,
																		  this.tabMain});
			this.DockPadding.Bottom = 3;
			this.Name = "CPPlusUC";
			this.Size = new System.Drawing.Size(528, 400);
			this.Resize += new System.EventHandler(this.CPPlusUC_Resize);
			this.Load += new System.EventHandler(this.CPPlusUC_Load);
			this.tabMain.ResumeLayout(false);
			this.tabpgArticles.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgArticles)).EndInit();
			this.tabpgLoungePosts.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgLoungePosts)).EndInit();
			this.tabpgActivityLog.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		// Methods named do<whatever>, and AddLogEntry, are private.  They are not called by the organizer, only internally.
		private void CPPlusUC_Load(object sender, System.EventArgs e)
		{
			// Shows whatever the organizers already hold without going online, then starts the
			// timers so the first network fetch waits for a tick.
			doArticleDisplay();
			doLoungePostDisplay();
			this.timUpdateArticles.Enabled = true;
			this.timUpdatePosts.Enabled = true;
		}

		private void AddLogEntry(String EntryDescription)
		{
			// This just adds something to the activity log list.
			lstActivityLog.Items.Add(System.DateTime.Now + ": " + EntryDescription);
		}

		private void OpenInBrowser(String url)
		{
			// Only web addresses are handed to the shell.
			Uri uri;
			// Anything that does not parse as an absolute http or https address is only logged, so
			// the shell never runs a file path or other scheme taken from the data.
			if(Uri.TryCreate(url, UriKind.Absolute, out uri)
				&& (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
			{
				Process.Start(uri.AbsoluteUri);
			}
			else
			{
				AddLogEntry("Ignoring link that is not a web address: " + url);
			}
		}

		private bool doArticleUpdate()
		{
			// This method updates the data it requests from the internet.
			try
			{
				AddLogEntry("Updating Article List");
				// A failure here skips the display step in the callers, so the grid keeps showing
				// the last good list instead of being rebound.
				cpArticles.UpdateBriefs();
				AddLogEntry("Next Article Update @ " + cpArticles.getpropNextUpdate().ToString());
				return true;
			}
			catch(Exception e)
			{
				AddLogEntry("Error contacting Code Project, retry later: " + e.Message);
				return false;
			}
		}

		private bool doArticleDisplay()
		{
			// This method displays what is currently in the program's memory and does not contact the internet.
			try
			{
				AddLogEntry("Displaying Article List");
				// Rebinding replaces the grid's source each time; the member name must equal the
				// table style's MappingName or the column styles are not applied.
				dgArticles.SetDataBinding(cpArticles.ReturnBriefs(), "ArticleBrief");
				return true;
			}
			catch(Exception e)
			{
				AddLogEntry("Error displaying Articles, retry later: " + e.Message);
				return false;
			}
		}

		private bool doLoungePostUpdate()
		{
			try
			{
				AddLogEntry("Updating Lounge Post List");
				cpLoungePosts.UpdateBriefs();
				AddLogEntry("Next Lounge Post Update @ " + cpLoungePosts.getpropNextUpdate().ToString());
				return true;
			}
			catch(Exception e)
			{
				AddLogEntry("Error contacting Code Project, retry later: " + e.Message);
				return false;
			}
		}

		private bool doLoungePostDisplay()
		{
			// This method displays what is currently in the program's memory and does not contact the internet.
			try
			{
				AddLogEntry("Displaying Lounge Post List");
				this.dgLoungePosts.SetDataBinding(cpLoungePosts.ReturnBriefs(), "MessageBrief");
				return true;
			}
			catch(Exception e)
			{
				AddLogEntry("Error displaying Lounge Posts, retry later: " + e.Message);
				return false;
			}
		}

		private void dgArticles_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Find where the mouse was just clicked in the grid.
			DataGrid dg = (DataGrid)sender;
			// HitTest uses client coordinates, which MouseEventArgs already gives, so no
			// conversion is needed.
			DataGrid.HitTestInfo hit = dg.HitTest(e.X, e.Y);

			// Just make sure that what we clicked on was a data grid object and not a border or scrollbar.
			switch(hit.Type)
			{
				case DataGrid.HitTestType.Cell:
					// We don't want the user to edit this, so we mimic a single-click selection.
					dgArticles.CurrentCell = new DataGridCell(hit.Row, hit.Column);
					dgArticles.Select(hit.Row);

					// Column 1 is the title because column 0 is the hidden URL; reordering the
					// column styles would break both this test and the [row, 0] lookup.
					if(dgArticles.CurrentCell.ColumnNumber == 1)
					{
						// If the user clicked on the title, ship them off to the article.
						OpenInBrowser(this.dgArticles[hit.Row, 0].ToString());

					}
					// We don't show the URL as a column, but we keep it in the datagrid because it's a LOT easier
					// to reference its URL associated with its title.
					break;
			}
		}

		private void dgLoungePosts_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Find where the mouse was just clicked in the grid.
			DataGrid dg = (DataGrid)sender;
			DataGrid.HitTestInfo hit = dg.HitTest(e.X, e.Y);

			// Just make sure that what we clicked on was a data grid object and not a border or scrollbar.
			switch(hit.Type)
			{
				case DataGrid.HitTestType.Cell:
					// We don't want the user to edit this, so we mimic a single-click selection.
					dgLoungePosts.CurrentCell = new DataGridCell(hit.Row, hit.Column);
					dgLoungePosts.Select(hit.Row);

					// Same layout as the article grid: column 1 is the subject and column 0 the
					// hidden URL.
					if(dgLoungePosts.CurrentCell.ColumnNumber == 1)
					{
						// If the user clicked on the subject, ship them off to the post.
						Cursor.Current = System.Windows.Forms.Cursors.Hand;
						OpenInBrowser(this.dgLoungePosts[hit.Row, 0].ToString());

					}
					// We don't show the URL as a column, but we keep it in the datagrid because it's a LOT easier
					// to reference its URL associated with its title.
					break;
			}		
		}

		/// <summary>
		/// The timer only polls every 5 seconds; the organizer's ToUpdateOrNot decides whether a
		/// real fetch is due.
		/// </summary>
		private void timUpdateArticles_Tick(object sender, System.EventArgs e)
		{
			// Every time this timer is tripped off, we should check to see if the organizer thinks we should update.
			if(this.cpArticles.ToUpdateOrNot() == true)
			{
				// Lots going on here, not the least is refreshing data on the Management Console when the user
				// might be in the middle of altering preferences.  MUST DISABLE TIMER UNTIL PROCESSING IS COMPLETE.
				this.timUpdateArticles.Enabled = false;
				// The timer is off during the fetch and display so a slow request cannot overlap a
				// second tick; it is turned back on whether or not the update succeeded.
				if(doArticleUpdate() == true)
				{
					doArticleDisplay();
				}
				this.timUpdateArticles.Enabled = true;
			}
		}

		private void timUpdatePosts_Tick(object sender, System.EventArgs e)
		{
			// Every time this timer is tripped off, we should check to see if the organizer thinks we should update.
			if(this.cpLoungePosts.ToUpdateOrNot() == true)
			{
				// Lots going on here, not the least is refreshing data on the Management Console when the user
				// might be in the middle of altering preferences.  MUST DISABLE TIMER UNTIL PROCESSING IS COMPLETE.
				this.timUpdatePosts.Enabled = false;
				if(doLoungePostUpdate() == true)
				{
					doLoungePostDisplay();
				}
				this.timUpdatePosts.Enabled = true;
			}		
		}

		private void tbarMain_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{

			// There are 3 buttons on the menu that we care about.  Actually one, the settings button, is acted to immediately.  The other two, updating, have
			// to then wait to do something after they're done trying to re-acquire data.
			switch (tbarMain.Buttons.IndexOf(e.Button))
			{
				case 0:
					// The Update Articles button.  After it retrieves them, it displays them.
					if(doArticleUpdate() == true)
					{
						doArticleDisplay();
					}
					break;
				case 1:
					// The Update Posts button.  After it retrieves them, it displays them.
					if(doLoungePostUpdate() == true)
					{
						doLoungePostDisplay();
					}
					break;
				case 2:
					// The Settings button.
					Settings settings = new Settings();
					// Modal, so no toolbar command runs while the dialog is open; timer ticks can
					// still fire.
					settings.ShowDialog(this);
					settings.Dispose();
					break;
			}
		}

		private void CPPlusUC_Resize(object sender, System.EventArgs e)
		{
			// Ensure that the tab has the same heights as the entire usercontrol area.
			this.tabMain.Height = this.Height - this.tbarMain.Height;
		}
	}
}
