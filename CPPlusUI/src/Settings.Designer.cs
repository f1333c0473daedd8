namespace CPPlusUI
{
	public partial class Settings
	{
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.grpboxAboutCPP = new System.Windows.Forms.GroupBox();
			this.picCPPLogo = new System.Windows.Forms.PictureBox();
			this.labAbout1 = new System.Windows.Forms.Label();
			this.labAbout2 = new System.Windows.Forms.Label();
			this.labAbout3 = new System.Windows.Forms.Label();
			this.labCPPVersion = new System.Windows.Forms.Label();
			this.grpboxArticles = new System.Windows.Forms.GroupBox();
			this.chkSettingUpdateArticlesOnLoad = new System.Windows.Forms.CheckBox();
			this.labUpdateFrequencyArticles = new System.Windows.Forms.Label();
			this.txtArticleUpdateFrequency = new System.Windows.Forms.TextBox();
			this.labNumArticles = new System.Windows.Forms.Label();
			this.txtNumArticles = new System.Windows.Forms.TextBox();
			this.grpboxLoungePosts = new System.Windows.Forms.GroupBox();
			this.chkSettingUpdateLoungePostsOnLoad = new System.Windows.Forms.CheckBox();
			this.labUpdateFrequencyPosts = new System.Windows.Forms.Label();
			this.txtPostUpdateFrequency = new System.Windows.Forms.TextBox();
			this.labNumPosts = new System.Windows.Forms.Label();
			this.txtNumPosts = new System.Windows.Forms.TextBox();
			this.grpboxAboutCPP.SuspendLayout();
			this.grpboxArticles.SuspendLayout();
			this.grpboxLoungePosts.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpboxAboutCPP
			// 
			this.grpboxAboutCPP.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.picCPPLogo,
																						 this.labAbout1,
																						 this.labAbout2,
																						 this.labAbout3,
																						 this.labCPPVersion});
			this.grpboxAboutCPP.Location = new System.Drawing.Point(8, 8);
			this.grpboxAboutCPP.Name = "grpboxAboutCPP";
			this.grpboxAboutCPP.Size = new System.Drawing.Size(376, 104);
			this.grpboxAboutCPP.TabIndex = 0;
			this.grpboxAboutCPP.TabStop = false;
			this.grpboxAboutCPP.Text = "About CP+";
			// 
			// picCPPLogo
			// 
			this.picCPPLogo.Location = new System.Drawing.Point(8, 20);
			this.picCPPLogo.Name = "picCPPLogo";
			this.picCPPLogo.Size = new System.Drawing.Size(64, 64);
			this.picCPPLogo.TabIndex = 0;
			this.picCPPLogo.TabStop = false;
			// 
			// labAbout1
			// 
			this.labAbout1.Location = new System.Drawing.Point(80, 20);
			this.labAbout1.Name = "labAbout1";
			this.labAbout1.Size = new System.Drawing.Size(288, 16);
			this.labAbout1.TabIndex = 1;
			this.labAbout1.Text = "CP+ lists the newest articles and lounge posts.";
			// 
			// labAbout2
			// 
			this.labAbout2.Location = new System.Drawing.Point(80, 38);
			this.labAbout2.Name = "labAbout2";
			this.labAbout2.Size = new System.Drawing.Size(288, 16);
			this.labAbout2.TabIndex = 2;
			this.labAbout2.Text = "It updates them on demand or on a timer.";
			// 
			// labAbout3
			// 
			this.labAbout3.Location = new System.Drawing.Point(80, 56);
			this.labAbout3.Name = "labAbout3";
			this.labAbout3.Size = new System.Drawing.Size(288, 16);
			this.labAbout3.TabIndex = 3;
			this.labAbout3.Text = "Click a title or subject to open it in the browser.";
			// 
			// labCPPVersion
			// 
			this.labCPPVersion.Location = new System.Drawing.Point(80, 78);
			this.labCPPVersion.Name = "labCPPVersion";
			this.labCPPVersion.Size = new System.Drawing.Size(288, 16);
			this.labCPPVersion.TabIndex = 4;
			this.labCPPVersion.Text = "Version 1.0";
			// 
			// grpboxArticles
			// 
			this.grpboxArticles.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.chkSettingUpdateArticlesOnLoad,
																						 this.labUpdateFrequencyArticles,
																						 this.txtArticleUpdateFrequency,
																						 this.labNumArticles,
																						 this.txtNumArticles});
			this.grpboxArticles.Location = new System.Drawing.Point(8, 120);
			this.grpboxArticles.Name = "grpboxArticles";
			this.grpboxArticles.Size = new System.Drawing.Size(376, 96);
			this.grpboxArticles.TabIndex = 1;
			this.grpboxArticles.TabStop = false;
			this.grpboxArticles.Text = "Articles";
			// 
			// chkSettingUpdateArticlesOnLoad
			// 
			this.chkSettingUpdateArticlesOnLoad.Location = new System.Drawing.Point(8, 18);
			this.chkSettingUpdateArticlesOnLoad.Name = "chkSettingUpdateArticlesOnLoad";
			this.chkSettingUpdateArticlesOnLoad.Size = new System.Drawing.Size(200, 20);
			this.chkSettingUpdateArticlesOnLoad.TabIndex = 0;
			this.chkSettingUpdateArticlesOnLoad.Text = "Update on load";
			this.chkSettingUpdateArticlesOnLoad.CheckedChanged += new System.EventHandler(this.chkSettingUpdateArticlesOnLoad_CheckedChanged);
			// 
			// labUpdateFrequencyArticles
			// 
			this.labUpdateFrequencyArticles.Location = new System.Drawing.Point(8, 46);
			this.labUpdateFrequencyArticles.Name = "labUpdateFrequencyArticles";
			this.labUpdateFrequencyArticles.Size = new System.Drawing.Size(200, 16);
			this.labUpdateFrequencyArticles.TabIndex = 1;
			this.labUpdateFrequencyArticles.Text = "Update frequency (hours)";
			// 
			// txtArticleUpdateFrequency
			// 
			this.txtArticleUpdateFrequency.Location = new System.Drawing.Point(216, 44);
			this.txtArticleUpdateFrequency.Name = "txtArticleUpdateFrequency";
			this.txtArticleUpdateFrequency.Size = new System.Drawing.Size(64, 20);
			this.txtArticleUpdateFrequency.TabIndex = 2;
			this.txtArticleUpdateFrequency.Leave += new System.EventHandler(this.txtArticleUpdateFrequency_Leave);
			// 
			// labNumArticles
			// 
			this.labNumArticles.Location = new System.Drawing.Point(8, 70);
			this.labNumArticles.Name = "labNumArticles";
			this.labNumArticles.Size = new System.Drawing.Size(200, 16);
			this.labNumArticles.TabIndex = 3;
			this.labNumArticles.Text = "Number of articles to retrieve";
			// 
			// txtNumArticles
			// 
			this.txtNumArticles.Location = new System.Drawing.Point(216, 68);
			this.txtNumArticles.Name = "txtNumArticles";
			this.txtNumArticles.Size = new System.Drawing.Size(64, 20);
			this.txtNumArticles.TabIndex = 4;
			this.txtNumArticles.Leave += new System.EventHandler(this.txtNumArticles_Leave);
			// 
			// grpboxLoungePosts
			// 
			this.grpboxLoungePosts.Controls.AddRange(new System.Windows.Forms.Control[] {
																							this.chkSettingUpdateLoungePostsOnLoad,
																							this.labUpdateFrequencyPosts,
																							this.txtPostUpdateFrequency,
																							this.labNumPosts,
																							this.txtNumPosts});
			this.grpboxLoungePosts.Location = new System.Drawing.Point(8, 224);
			this.grpboxLoungePosts.Name = "grpboxLoungePosts";
			this.grpboxLoungePosts.Size = new System.Drawing.Size(376, 96);
			this.grpboxLoungePosts.TabIndex = 2;
			this.grpboxLoungePosts.TabStop = false;
			this.grpboxLoungePosts.Text = "Lounge Posts";
			// 
			// chkSettingUpdateLoungePostsOnLoad
			// 
			this.chkSettingUpdateLoungePostsOnLoad.Location = new System.Drawing.Point(8, 18);
			this.chkSettingUpdateLoungePostsOnLoad.Name = "chkSettingUpdateLoungePostsOnLoad";
			this.chkSettingUpdateLoungePostsOnLoad.Size = new System.Drawing.Size(200, 20);
			this.chkSettingUpdateLoungePostsOnLoad.TabIndex = 0;
			this.chkSettingUpdateLoungePostsOnLoad.Text = "Update on load";
			this.chkSettingUpdateLoungePostsOnLoad.CheckedChanged += new System.EventHandler(this.chkSettingUpdateLoungePostsOnLoad_CheckedChanged);
			// 
			// labUpdateFrequencyPosts
			// 
			this.labUpdateFrequencyPosts.Location = new System.Drawing.Point(8, 46);
			this.labUpdateFrequencyPosts.Name = "labUpdateFrequencyPosts";
			this.labUpdateFrequencyPosts.Size = new System.Drawing.Size(200, 16);
			this.labUpdateFrequencyPosts.TabIndex = 1;
			this.labUpdateFrequencyPosts.Text = "Update frequency (minutes)";
			// 
			// txtPostUpdateFrequency
			// 
			this.txtPostUpdateFrequency.Location = new System.Drawing.Point(216, 44);
			this.txtPostUpdateFrequency.Name = "txtPostUpdateFrequency";
			this.txtPostUpdateFrequency.Size = new System.Drawing.Size(64, 20);
			this.txtPostUpdateFrequency.TabIndex = 2;
			this.txtPostUpdateFrequency.Leave += new System.EventHandler(this.txtPostUpdateFrequency_Leave);
			// 
			// labNumPosts
			// 
			this.labNumPosts.Location = new System.Drawing.Point(8, 70);
			this.labNumPosts.Name = "labNumPosts";
			this.labNumPosts.Size = new System.Drawing.Size(200, 16);
			this.labNumPosts.TabIndex = 3;
			this.labNumPosts.Text = "Number of posts to retrieve";
			// 
			// txtNumPosts
			// 
			this.txtNumPosts.Location = new System.Drawing.Point(216, 68);
			this.txtNumPosts.Name = "txtNumPosts";
			this.txtNumPosts.Size = new System.Drawing.Size(64, 20);
			this.txtNumPosts.TabIndex = 4;
			this.txtNumPosts.Leave += new System.EventHandler(this.txtNumPosts_Leave);
			// 
			// Settings
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(392, 328);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.grpboxAboutCPP,
																		  this.grpboxArticles,
																		  this.grpboxLoungePosts});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Settings";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "CP+ Settings";
			this.Load += new System.EventHandler(this.Settings_Load);
			this.Closed += new System.EventHandler(this.Settings_Closed);
			this.grpboxAboutCPP.ResumeLayout(false);
			this.grpboxArticles.ResumeLayout(false);
			this.grpboxLoungePosts.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
