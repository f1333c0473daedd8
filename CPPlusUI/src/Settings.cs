using System;
using System.ComponentModel;
using System.Windows.Forms;
using CPPlus;

namespace CPPlusUI
{
	/// <summary>
	/// Summary description for Settings.
	/// </summary>
	public partial class Settings : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox grpboxAboutCPP;
		private System.Windows.Forms.Label labAbout3;
		private System.Windows.Forms.Label labAbout1;
		private System.Windows.Forms.Label labCPPVersion;
		private System.Windows.Forms.PictureBox picCPPLogo;
		private System.Windows.Forms.Label labAbout2;
		private System.Windows.Forms.GroupBox grpboxArticles;
		private System.Windows.Forms.Label labUpdateFrequencyArticles;
		private System.Windows.Forms.TextBox txtArticleUpdateFrequency;
		private System.Windows.Forms.TextBox txtNumArticles;
		private System.Windows.Forms.CheckBox chkSettingUpdateArticlesOnLoad;
		private System.Windows.Forms.Label labNumArticles;
		private System.Windows.Forms.GroupBox grpboxLoungePosts;
		private System.Windows.Forms.Label labNumPosts;
		private System.Windows.Forms.TextBox txtPostUpdateFrequency;
		private System.Windows.Forms.CheckBox chkSettingUpdateLoungePostsOnLoad;
		private System.Windows.Forms.Label labUpdateFrequencyPosts;
		private System.Windows.Forms.TextBox txtNumPosts;
		/// <summary>
		/// These are separate instances from the ones the panel holds; edits reach the panel only
		/// through SaveSettings and whatever the organizer reloads from them.
		/// </summary>
		private CPBrief cpArticles = new CPBrief("ArticleBrief");
		private CPBrief cpLoungePosts = new CPBrief("MessageBrief");
		private System.ComponentModel.Container components = null;

		public Settings()
		{
			//
			// Required for Windows Form Designer support
			//

			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void Settings_Load(object sender, System.EventArgs e)
		{
			// Load the settings from the organizer class.
			this.chkSettingUpdateArticlesOnLoad.Checked = cpArticles.UpdateOnLoad;
			this.chkSettingUpdateLoungePostsOnLoad.Checked = cpLoungePosts.UpdateOnLoad;
			// The whole span is shown in hours, so 1 day 2 hours displays as 26, and any minutes
			// are dropped.
			this.txtArticleUpdateFrequency.Text = ((int)cpArticles.UpdateFrequency.TotalHours).ToString();
			// The whole span is shown in minutes, so 1 hour 30 minutes displays as 90.
			this.txtPostUpdateFrequency.Text = ((int)cpLoungePosts.UpdateFrequency.TotalMinutes).ToString();
			this.txtNumArticles.Text = cpArticles.NumberOfBriefsToRetrieve.ToString();
			this.txtNumPosts.Text = cpLoungePosts.NumberOfBriefsToRetrieve.ToString();
		}

		private void Settings_Closed(object sender, System.EventArgs e)
		{
			// Settings are written once when the dialog closes, not on each field change.
			cpArticles.SaveSettings();
			cpLoungePosts.SaveSettings();
		}

		private void txtNumArticles_Leave(object sender, System.EventArgs e)
		{
		    // Empty or non-numeric text, or a value outside -32768 to 32767, keeps the value as it
		    // was and shows it again; the same holds for the other three fields.
		    short NumArticles;
		    if (Int16.TryParse(txtNumArticles.Text, out NumArticles))
		        cpArticles.NumberOfBriefsToRetrieve = NumArticles;
		    else
		        txtNumArticles.Text = cpArticles.NumberOfBriefsToRetrieve.ToString();
		}

		private void txtArticleUpdateFrequency_Leave(object sender, System.EventArgs e)
		{
			// I used the timespan here rather than convert.inthour because when I actually
			// set properties, I'm going to be using timespan objects, so I wanted to use it here.
			short Hours;
			if (Int16.TryParse(this.txtArticleUpdateFrequency.Text, out Hours))
				cpArticles.UpdateFrequency = new TimeSpan(0, Hours, 0, 0, 0);
			else
				this.txtArticleUpdateFrequency.Text = ((int)cpArticles.UpdateFrequency.TotalHours).ToString();
		}

		private void txtNumPosts_Leave(object sender, System.EventArgs e)
		{
			short NumPosts;
			if (Int16.TryParse(txtNumPosts.Text, out NumPosts))
				cpLoungePosts.NumberOfBriefsToRetrieve = NumPosts;
			else
				txtNumPosts.Text = cpLoungePosts.NumberOfBriefsToRetrieve.ToString();
		}

		private void txtPostUpdateFrequency_Leave(object sender, System.EventArgs e)
		{
			// I used the timespan here rather than convert.inthour because when I actually
			// set properties, I'm going to be using timespan objects, so I wanted to use it here.
			short Minutes;
			if (Int16.TryParse(this.txtPostUpdateFrequency.Text, out Minutes))
				cpLoungePosts.UpdateFrequency = new TimeSpan(0, 0, Minutes, 0, 0);
			else
				this.txtPostUpdateFrequency.Text = ((int)cpLoungePosts.UpdateFrequency.TotalMinutes).ToString();
		}

		private void chkSettingUpdateArticlesOnLoad_CheckedChanged(object sender, System.EventArgs e)
		{
			cpArticles.UpdateOnLoad = this.chkSettingUpdateArticlesOnLoad.Checked;	
		}

		private void chkSettingUpdateLoungePostsOnLoad_CheckedChanged(object sender, System.EventArgs e)
		{
			cpLoungePosts.UpdateOnLoad = this.chkSettingUpdateLoungePostsOnLoad.Checked;		
		}
	}
}
