/*
 * Runs the CPPlusUC panel in a real window against a local HTTP feed server on port 8765 and
 * checks what its grids, activity log, toolbar, settings dialog and link clicks do. The tests
 * drive controls by calling their protected On* handlers through reflection instead of sending
 * real input. xUnit builds a fresh instance per test, so the constructor and Dispose bracket each
 * test. Parallel runs are turned off because every instance binds the same port and shares the
 * same files.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CPPlus;
using CPPlusUI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CPPlusTests
{
	/// <summary>
	/// Each test shows the panel in a window as Main does, with the feed stand-in serving the
	/// settings file's addresses; the settings file is put back afterwards.
	/// </summary>
	public class PanelTests : IDisposable
	{
		/// <summary>
		/// TrimEnd then append guarantees exactly one trailing slash whether or not BaseDirectory
		/// ended with one.
		/// </summary>
		static readonly string AppPath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "/";
		/// <summary>
		/// Captured before any test calls SetFeed, so Dispose can write the untouched bytes back.
		/// </summary>
		readonly byte[] SavedSettings = File.ReadAllBytes(AppPath + "CPPlusSettings.xml");
		readonly HttpListener Feed = FeedServer.FeedServer.Start("http://localhost:8765/", AppPath + "Feed.xml");
		Form Window;

		public PanelTests()
		{
			// Removing both brief files makes every test start with nothing saved; File.Delete
			// does not throw when the file is absent.
			File.Delete(AppPath + "ArticleBrief.xml");
			File.Delete(AppPath + "MessageBrief.xml");
		}

		public void Dispose()
		{
			if (Window != null)
				Window.Dispose();
			// Tests may already have closed the listener to simulate the server being down.
			Feed.Close();
			File.WriteAllBytes(AppPath + "CPPlusSettings.xml", SavedSettings);
		}

		static void SetFeed(string BriefName, bool UpdateOnLoad, int Number, string Frequency = null)
		{
			CPBrief Brief = new CPBrief(BriefName);
			Brief.UpdateOnLoad = UpdateOnLoad;
			Brief.NumberOfBriefsToRetrieve = Number;
			if (Frequency != null)
				Brief.UpdateFrequency = TimeSpan.Parse(Frequency);
			Brief.SaveSettings();
		}

		/// <summary>
		/// Builds the window as Main does; the previous window is disposed first so only one panel
		/// is alive.
		/// </summary>
		CPPlusUC ShowPanel()
		{
			if (Window != null)
				Window.Dispose();
			Window = new Form();
			CPPlusUC Panel = new CPPlusUC();
			Window.ClientSize = Panel.Size;
			Panel.Dock = DockStyle.Fill;
			Window.Controls.Add(Panel);
			Window.Show();
			// Handles pending messages so the panel's startup work and layout are done before the
			// test inspects it.
			Application.DoEvents();
			return Panel;
		}

		static T Find<T>(Control Parent, string Name) where T : Control
		{
			// Controls.Find searches nested controls too; a missing name throws
			// IndexOutOfRangeException here rather than returning null.
			return (T)Parent.Controls.Find(Name, true)[0];
		}

		static string[] Log(CPPlusUC Panel)
		{
			return Find<ListBox>(Panel, "lstActivityLog").Items.Cast<object>().Select(Item => Item.ToString()).ToArray();
		}

		static int Rows(DataGrid Grid)
		{
			// Counts rows through the grid's CurrencyManager for its DataSource and DataMember,
			// giving 0 before anything is bound.
			return Grid.DataSource == null ? 0 : Grid.BindingContext[Grid.DataSource, Grid.DataMember].Count;
		}

		static void CallProtected(object Target, string Method, EventArgs Args)
		{
			Target.GetType().GetMethod(Method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Target, new object[] { Args });
		}

		/// <summary>
		/// Index 0 updates articles, 1 updates lounge posts and 2 opens the settings dialog, as the
		/// tests below rely on.
		/// </summary>
		static void ClickButton(CPPlusUC Panel, int Index)
		{
			ToolBar Bar = Find<ToolBar>(Panel, "tbarMain");
			CallProtected(Bar, "OnButtonClick", new ToolBarButtonClickEventArgs(Bar.Buttons[Index]));
		}

		static void Mouse(DataGrid Grid, string Method, int Row, int Column)
		{
			Rectangle Cell = Grid.GetCellBounds(Row, Column);
			// The +2 offset puts the point inside the cell, clear of its grid lines.
			CallProtected(Grid, Method, new MouseEventArgs(MouseButtons.Left, 1, Cell.X + 2, Cell.Y + 2, 0));
		}

		[Fact]
		public void StartLogsMissingBriefsThenShowsSavedOnes()
		{
			SetFeed("ArticleBrief", false, 4);
			SetFeed("MessageBrief", false, 2);
			CPPlusUC Panel = ShowPanel();
			Assert.Contains(Log(Panel), Entry => Entry.Contains("Error displaying Articles"));
			Assert.Contains(Log(Panel), Entry => Entry.Contains("Error displaying Lounge Posts"));

			// Fetch and save both feeds, then close the server so the second panel can only show
			// what was saved.
			new CPBrief("ArticleBrief").UpdateBriefs();
			new CPBrief("MessageBrief").UpdateBriefs();
			Feed.Close();
			Panel = ShowPanel();
			Assert.Equal(4, Rows(Find<DataGrid>(Panel, "dgArticles")));
			Assert.Equal(2, Rows(Find<DataGrid>(Panel, "dgLoungePosts")));
			Assert.DoesNotContain(Log(Panel), Entry => Entry.Contains("Error"));
		}

		[Fact]
		public void UpdateArticlesShowsTheNumberSetAndKeepsTheListWhenTheServerIsDown()
		{
			SetFeed("ArticleBrief", false, 3);
			CPPlusUC Panel = ShowPanel();
			DataGrid Grid = Find<DataGrid>(Panel, "dgArticles");
			ClickButton(Panel, 0);
			Assert.Equal(3, Rows(Grid));
			// Grid[row, column]: row 1 is the second article; columns are 0 link, 1 title, 2
			// description, 3 author.
			Assert.Equal("Reading XML into a DataSet", Grid[1, 1]);
			Assert.Equal("How ReadXml infers tables from elements.", Grid[1, 2]);
			Assert.Equal("Bo Berg", Grid[1, 3]);
			Assert.Equal("http://localhost:8765/articles/dataset-xml.html", Grid[1, 0]);
			Assert.Contains(Log(Panel), Entry => Entry.EndsWith("Updating Article List"));
			Assert.Contains(Log(Panel), Entry => Entry.Contains("Next Article Update @ "));

			Feed.Close();
			ClickButton(Panel, 0);
			// With the server closed the update fails and is logged, but the three rows already
			// bound stay.
			Assert.Contains("Error contacting", Log(Panel).Last());
			Assert.Equal(3, Rows(Grid));
		}

		[Fact]
		public void UpdateLoungePostsShowsSubjectsAuthorsAndReplies()
		{
			SetFeed("MessageBrief", false, 2);
			CPPlusUC Panel = ShowPanel();
			DataGrid Grid = Find<DataGrid>(Panel, "dgLoungePosts");
			ClickButton(Panel, 1);
			Assert.Equal(2, Rows(Grid));
			Assert.Equal("Tabs or spaces", Grid[1, 1]);
			Assert.Equal("Gil Gray", Grid[1, 2]);
			Assert.Equal("48", Grid[1, 3]);
			Assert.Contains(Log(Panel), Entry => Entry.Contains("Next Lounge Post Update @ "));
		}

		[Fact]
		public void TimerFetchesBothFeedsWhenUpdateOnLoadIsSet()
		{
			SetFeed("ArticleBrief", true, 4);
			SetFeed("MessageBrief", true, 3);
			CPPlusUC Panel = ShowPanel();
			DataGrid Articles = Find<DataGrid>(Panel, "dgArticles");
			DataGrid Posts = Find<DataGrid>(Panel, "dgLoungePosts");
			Stopwatch Waited = Stopwatch.StartNew();
			// Polls for up to 15 seconds, pumping messages so the panel's timer events are handled
			// on this thread.
			while ((Rows(Articles) == 0 || Rows(Posts) == 0) && Waited.Elapsed.TotalSeconds < 15)
			{
				Application.DoEvents();
				Thread.Sleep(50);
			}
			Assert.Equal(4, Rows(Articles));
			Assert.Equal(3, Rows(Posts));
		}

		[Fact]
		public void ScheduleFollowsUpdateOnLoadAndUpdateFrequency()
		{
			SetFeed("ArticleBrief", true, 2);
			CPBrief Due = new CPBrief("ArticleBrief");
			Assert.True(Due.ToUpdateOrNot());
			// A fetch, failed or not, puts the next one a full UpdateFrequency away.
			Feed.Close();
			Assert.ThrowsAny<Exception>(() => Due.UpdateBriefs());
			Assert.False(Due.ToUpdateOrNot());
			// With a one-minute margin, the next update must be between UpdateFrequency minus a
			// minute and UpdateFrequency from now.
			Assert.InRange(Due.getpropNextUpdate() - DateTime.Now, Due.UpdateFrequency.Subtract(TimeSpan.FromMinutes(1)), Due.UpdateFrequency);

			// With UpdateOnLoad off, a freshly loaded brief is not due and waits a full
			// UpdateFrequency.
			SetFeed("ArticleBrief", false, 2);
			CPBrief Waiting = new CPBrief("ArticleBrief");
			Assert.False(Waiting.ToUpdateOrNot());
			Assert.InRange(Waiting.getpropNextUpdate() - DateTime.Now, Waiting.UpdateFrequency.Subtract(TimeSpan.FromMinutes(1)), Waiting.UpdateFrequency);
		}

		[Fact]
		public void ClickOnTitleOrSubjectHandsItsUrlToTheBrowser()
		{
			// Mono runs a web address as a program path on PATH, where start.sh links the browser stand-in.
			string Repository = Path.GetFullPath(AppPath + "../../../../");
			string Links = Path.Combine(Path.GetTempPath(), "browser-links");
			string Visited = Repository + "stubs/browser/visited.txt";
			foreach (string Url in new[] { "http://localhost:8765/articles/grid-column.html", "http://localhost:8765/lounge/1001.html" })
			{
				Directory.CreateDirectory(Path.GetDirectoryName(Links + "/" + Url));
				File.Delete(Links + "/" + Url);
				// A symlink named after each URL points at stubs/browser/browser, so launching the
				// URL runs that program, which appends the address to visited.txt.
				Process.Start(new ProcessStartInfo("ln", "-s " + Repository + "stubs/browser/browser " + Links + "/" + Url) { UseShellExecute = false }).WaitForExit();
			}
			Environment.SetEnvironmentVariable("BROWSER_LINKS", Links);
			Environment.SetEnvironmentVariable("PATH", Links + ":" + Environment.GetEnvironmentVariable("PATH"));
			File.Delete(Visited);

			CPPlusUC Panel = ShowPanel();
			DataGrid Articles = Find<DataGrid>(Panel, "dgArticles");
			DataGrid Posts = Find<DataGrid>(Panel, "dgLoungePosts");
			ClickButton(Panel, 0);
			ClickButton(Panel, 1);
			Mouse(Articles, "OnMouseDown", 0, 1);
			// Column 2 is the description, which opens nothing; only two addresses are expected.
			Mouse(Articles, "OnMouseDown", 0, 2);
			// The posts grid sits on the second tab and must be shown and laid out before its cell
			// bounds mean anything.
			Find<TabControl>(Panel, "tabMain").SelectedIndex = 1;
			Application.DoEvents();
			Mouse(Posts, "OnMouseDown", 0, 1);
			// Process.Start returns before the browser stand-in has written the address.
			Stopwatch Waited = Stopwatch.StartNew();
			while ((!File.Exists(Visited) || File.ReadAllLines(Visited).Length < 2) && Waited.Elapsed.TotalSeconds < 5)
				Thread.Sleep(50);
			Assert.Equal(new[] { "http://localhost:8765/articles/grid-column.html", "http://localhost:8765/lounge/1001.html" }, File.ReadAllLines(Visited));
			// Opening a link still leaves the clicked row selected.
			Assert.Equal(0, Posts.CurrentRowIndex);

			Find<TabControl>(Panel, "tabMain").SelectedIndex = 0;
			Application.DoEvents();
			// Row 4 holds a file: URL; it is logged and not launched, yet the row still becomes
			// current.
			Mouse(Articles, "OnMouseDown", 4, 1);
			Assert.EndsWith("Ignoring link that is not a web address: file:///etc/hostname", Log(Panel).Last());
			Assert.Equal(4, Articles.CurrentRowIndex);

			Mouse(Articles, "OnMouseMove", 1, 1);
			// Hovering a title shows the hand cursor; the description column keeps the default.
			Assert.Equal(Cursors.Hand, Articles.Cursor);
			Mouse(Articles, "OnMouseMove", 1, 2);
			Assert.Equal(Cursors.Default, Articles.Cursor);

			// Dragging the Title header's right border widens the column.
			Rectangle Title = Articles.GetCellBounds(0, 1);
			// Y is 5 pixels above the first cell, inside the column header row.
			Action<string, int> Drag = (Method, X) => CallProtected(Articles, Method, new MouseEventArgs(MouseButtons.Left, 1, X, Title.Y - 5, 0));
			Drag("OnMouseDown", Title.Right - 2);
			// Moving 40 pixels right of the starting point should widen Title by exactly 40, e.g.
			// 150 becomes 190.
			Drag("OnMouseMove", Title.Right + 38);
			Drag("OnMouseUp", Title.Right + 38);
			Assert.Equal(Title.Width + 40, Articles.GetCellBounds(0, 1).Width);
		}

		[Fact]
		public void SettingsDialogShowsSavedValuesAndSavesWhatIsChanged()
		{
			SetFeed("ArticleBrief", false, 6, "1.02:00:00");
			SetFeed("MessageBrief", true, 2, "01:30:00");
			CPPlusUC Panel = ShowPanel();
			string Shown = null, Refused = null;
			EventHandler Edit = null;
			// Runs on Application.Idle because the dialog's own loop keeps ClickButton from
			// returning until it closes; it removes itself once the dialog is found so the edits
			// happen only once.
			Edit = (sender, e) =>
			{
				Form Dialog = Application.OpenForms.OfType<Settings>().FirstOrDefault();
				if (Dialog == null)
					return;
				Application.Idle -= Edit;
				// Expected "False 26 6 True 90 2": "1.02:00:00" is 26 hours and "01:30:00" is 90
				// minutes, matching the hour and minute labels.
				Shown = string.Join(" ", Find<CheckBox>(Dialog, "chkSettingUpdateArticlesOnLoad").Checked, Find<TextBox>(Dialog, "txtArticleUpdateFrequency").Text, Find<TextBox>(Dialog, "txtNumArticles").Text,
					Find<CheckBox>(Dialog, "chkSettingUpdateLoungePostsOnLoad").Checked, Find<TextBox>(Dialog, "txtPostUpdateFrequency").Text, Find<TextBox>(Dialog, "txtNumPosts").Text);
				TextBox Number = Find<TextBox>(Dialog, "txtNumArticles");
				Number.Focus();
				Number.Text = "7";
				// Text that is not a number is refused and the saved value shown again.
				TextBox NumPosts = Find<TextBox>(Dialog, "txtNumPosts");
				NumPosts.Focus();
				NumPosts.Text = "";
				// Moving focus fires the Leave handler of the box being left, which is when a
				// value is checked and saved; leaving txtNumArticles saved 7.
				Find<TextBox>(Dialog, "txtArticleUpdateFrequency").Focus();
				Refused = NumPosts.Text;
				// Leaving both frequency boxes without edits must keep 26 hours and 90 minutes.
				Find<TextBox>(Dialog, "txtPostUpdateFrequency").Focus();
				Number.Focus();
				Dialog.Close();
			};
			Application.Idle += Edit;
			ClickButton(Panel, 2);
			Assert.Equal("False 26 6 True 90 2", Shown);
			Assert.Equal("2", Refused);
			CPBrief Articles = new CPBrief("ArticleBrief");
			Assert.Equal(7, Articles.NumberOfBriefsToRetrieve);
			Assert.Equal(TimeSpan.FromHours(26), Articles.UpdateFrequency);
			CPBrief Posts = new CPBrief("MessageBrief");
			Assert.Equal(2, Posts.NumberOfBriefsToRetrieve);
			Assert.Equal(TimeSpan.FromMinutes(90), Posts.UpdateFrequency);
			// The unchanged checkbox must keep UpdateOnLoad on after the dialog closes.
			Assert.True(Posts.UpdateOnLoad);
		}
	}
}
